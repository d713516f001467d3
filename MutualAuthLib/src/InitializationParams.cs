using System;
using BelsaFen.PKI;

namespace MutualAuthLib;

/// <summary>
/// Initialization parameters
/// </summary>
public class InitializationParams
{
	/// <summary>
	/// Сертификат сервера
	/// </summary>
	public string PKICtx {get;set;}

	/// <summary>
	/// Пароль сертификата сервера
	/// </summary>
	public string PKICtxPassword {get;set;}

	/// <summary>
	/// Параметры доступа к серверу
	/// </summary>
	public CAConnectionParams CAParams;

	/// <summary>
	/// Поправка к времени сервера
	/// </summary>
	public TimeSpan TimeCorrection {get; set;}

	/// <summary>
	/// Допустимая разница времени отправки и получения последнего пакета от удаленной стороны
	/// </summary>
	public TimeSpan OneStepTimeout {get;set;}

	/// <summary>
	/// Метаданные для сессий подписывания
	/// </summary>
	public string SignSessionMetadata { get; set; }
}

/// <summary>
/// Параметры подключения к базе сертификатов CipherUCA
/// </summary>
public struct CAConnectionParams
{
	/// <summary>
	/// Being a struct, this is copied on assignment. InitializationParams holds it in a field
	/// rather than a property, so its members can be set in place there.
	/// </summary>
	public string CertDBPath {get;set;}
	public string CertDBServer {get;set;}
	public string DBLogin{get;set;}
	public string DBPassword {
		get;
		set;
	}
	public string CaId { get; set; }
	public string CipherCaaSAccessToken { get; set; }
	public string CipherCaaSBaseAddress { get; set; }
}
