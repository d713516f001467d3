using System;
using System.Xml.Serialization;

namespace MutualAuthLib;

/// <summary>
/// Пакет данных, который посылает клиент серверу на втором этапе
/// </summary>
[Serializable]
public class ClientStep2Data
{
	//=== Заголовок ======================================================================================================
	/// <summary>
	/// Версия формата пакета
	/// </summary>
	public byte PacketFormatVersion = 1;

	/// <summary>
	/// Номер шага
	/// </summary>
	public byte StepNumber = 3;

	/// <summary>
	/// Версия протокола
	/// </summary>
	public byte ProtocolVersion = 1;

	//=== Данные =========================================================================================================
	/// <summary>
	/// Соль аутентификации
	/// </summary>
	public byte[] ClientSalt = new byte[20];

	/// <summary>
	/// Время клиента
	/// </summary>
	public DateTime ClientTime2;
	/// <summary>
	/// Дайджест авторизации
	/// </summary>
	public byte[] AuthDigest;

	/// <summary>
	/// Подпись клиента
	/// </summary>
	public byte[] ClientSig;
}
