using System;
using System.Xml.Serialization;

namespace MutualAuthLib;

/// <summary>
/// Пакет данных, который посылает сервер клиенту на первом этапе
/// </summary>
[Serializable]
public class ServerStep1Data
{
	//=== Заголовок ======================================================================================================
	/// <summary>
	/// Версия формата пакета
	/// </summary>
	public byte PacketFormatVersion = 1;

	/// <summary>
	/// Номер шага
	/// </summary>
	public byte StepNumber = 2;

	/// <summary>
	/// Версия протокола
	/// </summary>
	public byte ProtocolVersion = 1;

	//=== Данные =========================================================================================================
	/// <summary>
	/// Идентификатор сертификата сервера
	/// </summary>
	public byte[] ServerCertID;

	/// <summary>
	/// Seed сервера
	/// </summary>
	public byte[] ServerSeed = new byte[32];

	/// <summary>
	/// Время сервера
	/// </summary>
	public DateTime ServerTime1;

	/// <summary>
	/// Соль пароля
	/// </summary>
	public byte[] PasswordSalt;

	/// <summary>
	/// Вызов авторизации
	/// </summary>
	public byte[] AuthChallenge;
	/// <summary>
	/// Подпись сервера
	/// </summary>
	public byte[] ServerSig;
}
