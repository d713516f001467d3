/*
 * Runs the server side of a two-step mutual authentication exchange. Step1 reads the client's
 * first XML packet and checks clock skew. It looks up the client certificate by subject key ID and
 * asks the derived class, through CheckOperator, for the password salt and challenge. It then
 * signs a reply through the remote crypto service and returns it as XML. Step2 must follow Step1
 * on the same instance, because it rebuilds its signed data from the packets Step1 stored in
 * fields, so one object serves one exchange.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using BelsaFen.PKI;
using CipherRestClient;
using CipherRestClient.DataTypes;
using Newtonsoft.Json;

namespace MutualAuthLib;

public abstract class AuthServer : IDisposable
{
	/// <summary>
	/// Certificate database context, created in the constructor, opened and closed inside Step1 and
	/// released in Dispose.
	/// </summary>
	private CiXCtx              _ciCtx;
	/// <summary>
	/// Kept after Step1 because Step2 reuses its ClientCertID and ClientTime1; Step2 called before
	/// a successful Step1 finds it null.
	/// </summary>
	private ClientStep1Data _clientStep1Data;
	/// <summary>
	/// Built in Step1; Step2 reads its ServerTime1 and ServerSeed to rebuild the data the client
	/// signed.
	/// </summary>
	private ServerStep1Data _serverStep1Data;
	private ClientStep2Data _clientStep2Data;
	private InitializationParams _initializationParameters;
	/// <summary>
	/// Built from CAParams base address and access token; Step1 uses it for certificate info and
	/// signing, Step2 for signature verification.
	/// </summary>
	private readonly CipherCryptoServiceClient _cipherCryptoServiceClient;
	/// <summary>
	/// Carries only the CaId and is passed to both SignData and VerifySignature.
	/// </summary>
	private readonly CryptoSessionOptions      _cryptoSessionOptions;
	/// <summary>
	/// Read only through EncKey, whose getter throws while this is null.
	/// </summary>
	private byte[] _encKey;
	private byte[] _macKey;

	/// <summary>
	/// Get user's salt and the auth challenge for password check
	/// </summary>
	/// <returns>(Check result, Password salt, Auth challenge)</returns>
	protected abstract Task<(bool, byte[], byte[])> CheckOperator(string Email, string Passport, string CertSN);

	/// <summary>
	/// Error handling code, etc
	/// </summary>
	/// <exception cref="AuthException"></exception>
	public AuthServer(InitializationParams initializationParams)
	{
		// Any setup failure, including the static context initialization, reaches the caller as an
		// AuthException with the original as inner exception.
		try
		{
			// Static initialization runs before a context instance is created below.
			CiXCtx.Initialize();
			_ciCtx = new();
			_initializationParameters = initializationParams;
			_cipherCryptoServiceClient = new(initializationParams.CAParams.CipherCaaSBaseAddress, initializationParams.CAParams.CipherCaaSAccessToken);
			_cryptoSessionOptions = new()
			{
				CaId = initializationParams.CAParams.CaId
			};
		}
		catch (Exception exception)
		{
			throw new AuthException(exception.Message, exception);
		}
	}

	/// <summary>
	/// Releases the service client first, then the database context; if the client's Dispose
	/// throws, the context is not disposed and the error comes out as an AuthException.
	/// </summary>
	public void Dispose()
	{
		try
		{
			_cipherCryptoServiceClient.Dispose();
			_ciCtx.Dispose();
		}
		catch (Exception exception)
		{
			throw new AuthException(exception.Message, exception);
		}
	}

	private void OpenDatabase()
	{
		// Drops any ":port" suffix, so "dbhost:3050" becomes "dbhost"; a colon at index 0 fails
		// the > 0 test and is left in place.
		string certDBServerHost = _initializationParameters.CAParams.CertDBServer;
		if (certDBServerHost.IndexOf(':') > 0)
			certDBServerHost = certDBServerHost.Remove(certDBServerHost.IndexOf(':'));

		CiXResult result = _ciCtx.OpenDatabase(_initializationParameters.CAParams.CertDBPath,
		                                       certDBServerHost,
		                                       _initializationParameters.CAParams.DBLogin,
		                                       _initializationParameters.CAParams.DBPassword);
		// Only error severity throws here; warnings are ignored.
		if (result.SeverityLevel == CiXResult.TCiXSeverityLevel.sevError)
			throw new CiXException(result, "OpenDataBase");
	}
/// <summary>
	/// Перый шаг аутентификации сервера.
	/// </summary>
	/// <returns>сообщение для клиента или exception</returns>
	/// <exception cref="AuthException"></exception>
	/// <exception cref="TimeDisparityException"></exception>
	/// <exception cref="CiXException"></exception>
	/// <exception cref="ClientCertInvalidException"></exception>
	/// <exception cref="ClientCertRevokedException"></exception>
	/// <exception cref="ClientCertExpiredException"></exception>
	public async Task<byte[]> Step1(byte[] clientStep1Data)
	{
		try
		{
			/* открытие БД сертификатов и CRL */
			TCiXObjectRec                 FilterRecord;
			TCiXObjectRec[]               pObjectRecords = null;
			XmlSerializer                 xmlSerializerClientStep1 = new(typeof(ClientStep1Data));

			/* получение данных клиента: version и seed */
			using (MemoryStream ms = new(clientStep1Data))
				_clientStep1Data = (ClientStep1Data)xmlSerializerClientStep1.Deserialize(ms);

			/* отправить сервер подтверждение */
			_serverStep1Data = new()
			{
				ServerTime1 = DateTime.UtcNow - _initializationParameters.TimeCorrection
			};
			// Disparity is corrected server time minus the client's time. The client may be at
			// most 100 ms ahead and at most OneStepTimeout behind. Example: a client 70 ms ahead
			// gives -70 ms and passes; 150 ms ahead gives -150 ms and throws.
			TimeSpan serverClientStep1Disparity = _serverStep1Data.ServerTime1.Subtract(_clientStep1Data.ClientTime1);
			if (serverClientStep1Disparity.TotalMilliseconds < -100
				|| serverClientStep1Disparity > _initializationParameters.OneStepTimeout)
				throw new TimeDisparityException(serverClientStep1Disparity);

			/* читается сертификат и формируется строка для базы */
			OpenDatabase();
			// The database filter takes the key ID as uppercase hex with two digits per byte, so
			// {0x0A, 0xFF} becomes "0AFF".
			FilterRecord                = TCiXObjectRec.New(UsedField.OF_SUBJECT_KEY_ID);
			FilterRecord.SubjectKeyID   = "";
			for (int i = 0; i < _clientStep1Data.ClientCertID.Length; i++)
				FilterRecord.SubjectKeyID += $"{_clientStep1Data.ClientCertID[i]:X2}";

			FilterRecord.ObjectClass = CiXObjClass.ocCertificates;
			CiXResult result         = _ciCtx.EnumDBX509Objects(FilterRecord, out pObjectRecords);
			if (result.SeverityLevel == CiXResult.TCiXSeverityLevel.sevError)
				throw new CiXException(result, nameof(_ciCtx.EnumDBX509Objects));
			// The database is closed before the operator check; only the records already fetched
			// are used below.
			result = _ciCtx.CloseDatabase();

			// Only the first matching record is examined from here on.
			if (pObjectRecords.Length < 1)
				throw new ClientCertInvalidException($"Certificate not found: SubjectKeyID={FilterRecord.SubjectKeyID}");

			// Only the four listed certificate profiles are accepted; any other profile is
			// rejected.
			if (pObjectRecords[0].ObjectPofileID != CixProfile.CiX_PF_RRADM
				 && pObjectRecords[0].ObjectPofileID != CixProfile.CiX_PF_RADM
				 && pObjectRecords[0].ObjectPofileID != CixProfile.CiX_PF_OPR
				 && pObjectRecords[0].ObjectPofileID != CixProfile.CiX_PF_BANKAPP)
				throw new ClientCertInvalidException($"Profile is not valid: {pObjectRecords[0].ObjectPofileID}");

			(bool operatorMatches, _serverStep1Data.PasswordSalt, _serverStep1Data.AuthChallenge) =
				await CheckOperator(pObjectRecords[0].SubjectEMail, pObjectRecords[0].PSPNumber, pObjectRecords[0].SerialNumber).ConfigureAwait(false);
			// The operator check runs before the status checks, so a revoked or expired
			// certificate whose operator does not match reports the mismatch.
			if (!operatorMatches)
				throw new ClientCertInvalidException("Operator does not match");

			if (pObjectRecords[0].Status == TCiXObjectRec.TCiXCertStatus.items_cert_state_revoked)
				throw new ClientCertRevokedException();
			if (pObjectRecords[0].Status == TCiXObjectRec.TCiXCertStatus.items_cert_state_expired)
				throw new ClientCertExpiredException();
			if (pObjectRecords[0].Status != TCiXObjectRec.TCiXCertStatus.items_cert_state_valid)
				throw new ClientCertInvalidException($"Certificate status not actual: {pObjectRecords[0].Status}");

			// The length comes from ServerSeed's default of 32, so this yields 32 fresh random
			// bytes.
			_serverStep1Data.ServerSeed = RandomNumberGenerator.GetBytes(_serverStep1Data.ServerSeed.Length);

			// PKICtx is a file path; the raw file bytes and password are sent to the service for
			// both the info request and the signature.
			byte[] sslPkiCtxBin = File.ReadAllBytes(_initializationParameters.PKICtx);
			string certificateId =
			 (await _cipherCryptoServiceClient.GetCertificateInfo(sslPkiCtxBin, _initializationParameters.PKICtxPassword, KeyType.ALL).ConfigureAwait(false))
			.extensionsCertificateInfo.Value["subjectKeyId"].Value<string>("value");
			// The service reports subjectKeyId as a hex string, which is turned into the raw bytes
			// sent to the client.
			_serverStep1Data.ServerCertID = certificateId.HexStringToByteArray();

			/* подпись пакета и отправка клиенту */
			byte[] signArray = Util.Concat(_serverStep1Data.ServerCertID,
			                               BitConverter.GetBytes(_serverStep1Data.ServerTime1.ToBinary()),
			                               _serverStep1Data.ServerSeed,
			                               BitConverter.GetBytes(_clientStep1Data.ClientTime1.ToBinary()),
			                               _clientStep1Data.ClientSeed,
			                               _serverStep1Data.PasswordSalt,
			                               _serverStep1Data.AuthChallenge);
			// The signed buffer is, in order: ServerCertID, ServerTime1, ServerSeed, ClientTime1,
			// ClientSeed, PasswordSalt, AuthChallenge. Times are 8-byte ToBinary values in machine
			// byte order, and nothing separates the fields, so the client must rebuild the exact
			// same bytes to verify.
			SignResult signResult = await _cipherCryptoServiceClient.SignData(signArray,
			                                                                  _cryptoSessionOptions,
			                                                                  sslPkiCtxBin,
			                                                                  _initializationParameters.PKICtxPassword)
			                                                        .ConfigureAwait(false);
			if (!signResult.IsValid)
				throw new AuthException(signResult.ToString());
			_serverStep1Data.ServerSig = signResult.Signature;
			XmlSerializer xmlSerializerServerStep1 = new(typeof(ServerStep1Data));
			using MemoryStream msl = new();
			xmlSerializerServerStep1.Serialize(msl, _serverStep1Data);
			return msl.ToArray();
		}
		catch (Exception exception)
		{
			// AuthException instances propagate unchanged with their stack; anything else is
			// wrapped with the original as inner exception.
			if (exception is AuthException)
				throw;
			throw new AuthException(exception.Message, exception);
		}
	}

	public void Step2(byte[] clientStep2Data, out byte[] ClientSalt, out byte[] AuthDigest)
	{
		try
		{
			XmlSerializer xmlSerializerClientStep2 = new(typeof(ClientStep2Data));

			using (MemoryStream ms = new(clientStep2Data))
				_clientStep2Data = (ClientStep2Data)xmlSerializerClientStep2.Deserialize(ms);
			// Uses the same clock correction as Step1, so both steps compare on one time base.
			DateTime TimeNow = DateTime.UtcNow - _initializationParameters.TimeCorrection;
			TimeSpan serverClientDisparity = TimeNow.Subtract(_clientStep2Data.ClientTime2);
			// Rejects a client time later than corrected server time, a time older than
			// OneStepTimeout, and a ClientTime2 not strictly after the ClientTime1 received in
			// Step1.
			if (serverClientDisparity > _initializationParameters.OneStepTimeout
				 || serverClientDisparity.Ticks < 0
				 || _clientStep1Data.ClientTime1 >= _clientStep2Data.ClientTime2)
				throw new TimeDisparityException(serverClientDisparity);

			// The client's signature covers this session's ServerTime1 and ServerSeed from Step1,
			// so it only verifies against the reply this instance sent.
			byte[] signArray = Util.Concat(_clientStep1Data.ClientCertID,
			                               BitConverter.GetBytes(_clientStep1Data.ClientTime1.ToBinary()),
			                               BitConverter.GetBytes(_clientStep2Data.ClientTime2.ToBinary()),
			                               BitConverter.GetBytes(_serverStep1Data.ServerTime1.ToBinary()),
			                               _serverStep1Data.ServerSeed,
			                               _clientStep2Data.ClientSalt,
			                               _clientStep2Data.AuthDigest);
			// Blocks on the asynchronous verification because this method is synchronous.
			SignVerifyResult verifyResult = _cipherCryptoServiceClient.VerifySignature(signArray,
			                                                                           _clientStep2Data.ClientSig,
			                                                                           _cryptoSessionOptions)
			                                                         .GetAwaiter()
			                                                         .GetResult();
			if (!verifyResult.IsValid)
				throw new AuthException(
				                        $"Server signature is invalid: {verifyResult.FailureCause} {verifyResult.VerifyResults?.FirstOrDefault()?.FailureCause}");
			/* проверить сертификат клиента на его корректный ключ */
			byte[] extractedClientKeyID = verifyResult
			                             .VerifyResults.Single().SignerInfo.extensionsCertificateInfo.Value["subjectKeyId"].Value<string>("value")
			                             .HexStringToByteArray();
			// The key ID from the signer's certificate must equal the one the client named in
			// Step1, which is the one the database lookup and operator check used.
			if (!extractedClientKeyID.SequenceEqual(_clientStep1Data.ClientCertID))
				throw new ClientCertInvalidException(
				                                     $"Specified Client's key ID does not match to the one extracted from the signature.\n" +
				                                     $"Specified: {BitConverter.ToString(_clientStep1Data.ClientCertID).Replace("-", "")}\n" +
				                                     $"Extracted: {BitConverter.ToString(extractedClientKeyID).Replace("-", "")}");
			ClientSalt = _clientStep2Data.ClientSalt;
			AuthDigest = _clientStep2Data.AuthDigest;
		}
		catch (Exception exception)
		{
			if (exception is AuthException)
				throw;

			throw new AuthException(exception.Message, exception);
		}
	}

	/// <summary>
	/// Ключ шифрования
	/// </summary>
	/// <exception cref="InvalidOperationException"></exception>
	public byte[] EncKey
	{
		get
		{
			// Non-null is the only readiness condition the getter checks.
			if (_encKey == null)
			{
				throw new InvalidOperationException("Server Step2 should be successfully completed first.");
			}
			return _encKey;
		}
	}
	/// <summary>
	/// Ключ имитозащиты
	/// </summary>
	/// <exception cref="InvalidOperationException"></exception>
	public byte[] MacKey
	{
		get
		{
			if (_macKey == null)
			{
				throw new InvalidOperationException("Server Step2 should be successfully completed first.");
			}
			return _macKey;
		}
	}
}
