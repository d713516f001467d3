using System;
using System.Xml.Serialization;

namespace MutualAuthLib;

/// <summary>
/// Пакет данных, который посылает клиент серверу на первом этапе
/// </summary>
[Serializable]
public class ClientStep1Data
{
	//=== Заголовок ======================================================================================================
	/// <summary>
	/// Версия формата пакета
	/// </summary>
	public byte PacketFormatVersion = 1;

	/// <summary>
	/// Номер шага
	/// </summary>
	public byte StepNumber = 1;

	/// <summary>
	/// Версия протокола
	/// </summary>
	public byte ProtocolVersion = 1;

	//=== Данные =========================================================================================================
	/// <summary>
	/// Идентификатор сертификата клиента
	/// </summary>
	public byte[] ClientCertID;

	/// <summary>
	/// Seed клиента
	/// </summary>
	public byte[] ClientSeed = new byte[32];

	/// <summary>
	/// Время клиента
	/// </summary>
	public DateTime ClientTime1;
}
