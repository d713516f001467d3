using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace MutualAuthLib;

/// <summary>
/// Обёртка для расшифровки чувствительных данных на сервере
/// </summary>
public class SensitiveDataEncryptor: IDisposable
{
	/// <summary>
	/// Кодировка для получения массива байтов из входной и выходной строк
	/// </summary>
	private static readonly Encoding encoding = new UTF8Encoding();

	/// <summary>
	/// Алгоритм симметричного шифрования
	/// </summary>
	private readonly SymmetricAlgorithm symmetricAlgorithm;

	/// <summary>
	/// Конструктор
	/// </summary>
	/// <param name="key">Ключ шифрования данных</param>
	public SensitiveDataEncryptor(byte[] key)
	{
		symmetricAlgorithm = Aes.Create();
		// Setting KeySize resets the key, so it must come before Key. AES accepts only 16, 24 or
		// 32 bytes; GenerateKey yields 32, giving AES-256.
		symmetricAlgorithm.KeySize = key.Length * 8;
		symmetricAlgorithm.Key = key;
	}

	/// <summary>
	/// Вычислить ключ шифрования данных в столбцах таблиц базы данных и сообщениях от HTTP-сервера
	/// </summary>
	/// <param name="dbVersion">Версия схемы базы данных</param>
	/// <param name="webServiceVersion">Версия HTTP-сервера</param>
	/// <param name="operId">Первичный ключ таблицы Operator (oper_code)</param>
	/// <returns>Ключ шифрования данных</returns>
	public static byte[] GenerateKey(string dbVersion, string webServiceVersion, long operId)
	{
		using SHA256 sha256 = SHA256.Create();
		// For example, "3.1_2.0_42" always hashes to 32 bytes, so the same versions and operator
		// give the same key.
		return sha256.ComputeHash(encoding.GetBytes($"{dbVersion}_{webServiceVersion}_{operId}"));
	}

	/// <summary>
	/// Зашифровать строку
	/// </summary>
	/// <param name="str">Открытый текст</param>
	/// <returns>Шифртекст</returns>
	public byte[] EncryptString(string str)
	{
		if (str == null)
			return null;

		// A new random IV on every call; it is sent in clear ahead of the ciphertext.
		symmetricAlgorithm.GenerateIV();
		using ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateEncryptor();
		byte[] bytes = encoding.GetBytes(str);
		// Layout is IV (16 bytes) then padded blocks. A 5-byte string gives 16 + 16 = 32 bytes.
		return symmetricAlgorithm.IV.Concat(cryptoTransform.TransformFinalBlock(bytes, 0, bytes.Length)).ToArray();
	}

	/// <summary>
	/// Расшифровать данные
	/// </summary>
	/// <param name="data">Шифртекст</param>
	/// <returns>Открытый текст</returns>
	public string DecryptString(byte[] data)
	{
		if (data == null)
			return null;

		// Expects the EncryptString layout; a wrong key or bad length makes TransformFinalBlock
		// throw.
		byte[] initVector = data.Take(symmetricAlgorithm.IV.Length).ToArray();
		using ICryptoTransform cryptoTransform = symmetricAlgorithm.CreateDecryptor(symmetricAlgorithm.Key, initVector);
		byte[] decrypted = cryptoTransform.TransformFinalBlock(data, initVector.Length, data.Length - initVector.Length);
		return encoding.GetString(decrypted);
	}

	/// <summary>
	/// Освободить неуправляемые ресурсы
	/// </summary>
	public void Dispose()
	{
		symmetricAlgorithm.Dispose();
	}
}
