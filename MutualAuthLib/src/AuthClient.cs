/*
 * Runs the client side of a two-message mutual authentication exchange. Step1 draws a random
 * client seed, gets the client's signing key ID from the crypto service, stamps a corrected UTC
 * time and returns the data as XML. Step2 parses the server's XML reply, checks both clock gaps,
 * finds and vets the server certificate in the local CA database, and verifies the server's
 * signature. It then answers with a password-keyed HMAC and the client's own signature, again as
 * XML. The step objects kept in fields carry state from Step1 to Step2, so the calls must come in
 * that order. Failures in the constructor, the steps and Dispose leave as AuthException or a
 * subclass.
 */
using BelsaFen.PKI;
using CipherRestClient;
using CipherRestClient.DataTypes;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace MutualAuthLib;

public class AuthClient : IDisposable
{
    public AuthClient(InitializationParams initializationParams, string allowedServerEmail)
    {
        try
        {

            // The static Initialize runs before the context instance is created.
            CiXCtx.Initialize();
            _ciCtx = new CiXCtx();
            _initializationParameters = initializationParams;
            _allowedServerEmail = allowedServerEmail;
            // An empty base address selects a default service client with a null access token;
            // otherwise the configured address and token are used.
            _cipherCryptoServiceClient = string.IsNullOrEmpty(initializationParams.CAParams.CipherCaaSBaseAddress)
                ? new CipherCryptoServiceClient("https://caas-service.example:9090/api/v1", null)
                : new CipherCryptoServiceClient(initializationParams.CAParams.CipherCaaSBaseAddress,
                    initializationParams.CAParams.CipherCaaSAccessToken);
            _cryptoSessionOptions = new CryptoSessionOptions { CaId = initializationParams.CAParams.CaId };

        }
        catch (Exception e)
        {
            // Any setup failure reaches the caller as an AuthException carrying the original as
            // inner exception.
            throw new AuthException(e.Message, e);
        }
    }

    private void OpenDatabase()
    {
        // Drops everything from the first colon on, so "srv:3050" becomes "srv"; a colon at index
        // 0 or no colon leaves the value unchanged.
        var server = _initializationParameters.CAParams.CertDBServer;
        if (server.IndexOf(':') > 0)
            server = server.Remove(server.IndexOf(':'));

        var result = _ciCtx.OpenDatabase(
            _initializationParameters.CAParams.CertDBPath,
            server,
            _initializationParameters.CAParams.DBLogin,
            _initializationParameters.CAParams.DBPassword
        );
        // Only the error severity throws; warnings fall through as success.
        if (result.SeverityLevel == CiXResult.TCiXSeverityLevel.sevError)
            throw new CiXException(result, "OpenDataBase");
    }

    public async Task<byte[]> Step1()
    {
        try
        {
            _clientStep1Data = new ClientStep1Data();
            // GetBytes fills the ClientSeed array that ClientStep1Data already holds, so the seed
            // length comes from that type.
            using (var cryptoRng = new RNGCryptoServiceProvider())
                cryptoRng.GetBytes(_clientStep1Data.ClientSeed);

            var certInfo =
                (await _cipherCryptoServiceClient.GetCertificateInfo(
                    _initializationParameters.PKICtx,
                    _initializationParameters.PKICtxPassword, KeyType.Sign).ConfigureAwait(false));
            // The subjectKeyId extension holds a hex string, turned into bytes as the client
            // certificate ID.
            var subjectKeyId = certInfo
                .extensionsCertificateInfo.Value["subjectKeyId"]
                .Value<string>("value");

            _clientStep1Data.ClientCertID = Util.HexStringToByteArray(subjectKeyId);
            // TimeCorrection is subtracted so the stamp is comparable with the server clock.
            _clientStep1Data.ClientTime1 = DateTime.UtcNow - _initializationParameters.TimeCorrection;
            var serializer = new XmlSerializer(typeof(ClientStep1Data));
            using (var ms = new MemoryStream())
            {
                serializer.Serialize(ms, _clientStep1Data);
                return ms.ToArray();
            }
        }
        catch (Exception e)
        {
            // AuthException and its subclasses pass through unchanged; anything else is wrapped
            // once.
            if (e is AuthException)
                throw;
            throw new AuthException(e.Message, e);
        }
    }

    public async Task<byte[]> Step2(byte[] serverStep1Data, string userPassword)
    {
        try
        {
            // This InvalidOperationException is itself wrapped into an AuthException by the catch
            // below.
            if (_clientStep1Data == null)
                throw new InvalidOperationException("Client Step1 must be performed before calling Step2.");

            // 1. Server Response Acceptance
            var serializer = new XmlSerializer(typeof(ServerStep1Data));
            using (var ms = new MemoryStream(serverStep1Data))
                _serverStep1Data = (ServerStep1Data)serializer.Deserialize(ms);

            // The server time minus the first client time must lie between -100 ms and
            // OneStepTimeout: with a 30 s timeout, a gap of +50 ms passes and -200 ms throws.
            var disparity = _serverStep1Data.ServerTime1.Subtract(_clientStep1Data.ClientTime1);
            if (disparity > _initializationParameters.OneStepTimeout || disparity.TotalMilliseconds < -100.0)
                throw new TimeDisparityException(disparity);
            _clientStep2Data = new ClientStep2Data();
            _clientStep2Data.ClientTime2 = DateTime.UtcNow - _initializationParameters.TimeCorrection;
            disparity = _clientStep2Data.ClientTime2.Subtract(_serverStep1Data.ServerTime1);
            // Duration makes this check symmetric, so the second client time may be up to
            // OneStepTimeout before or after the server time.
            if (disparity.Duration() > _initializationParameters.OneStepTimeout)
                throw new TimeDisparityException(disparity);

            OpenDatabase();
            var objRec = TCiXObjectRec.New(
                UsedField.OF_SUBJECT_KEY_ID);   // Look for cert by its key ID
            objRec.SubjectKeyID = "";
            // Builds the database search key as uppercase two-digit hex per byte, so bytes 0x0A,
            // 0xFF give "0AFF".
            for (var i = 0; i < _serverStep1Data.ServerCertID.Length; i++)
            {
                objRec.SubjectKeyID +=
                    _serverStep1Data.ServerCertID[i].ToString("X2");
            }

            objRec.ObjectClass = CiXObjClass.ocCertificates;
            TCiXObjectRec[] recs = null;
            var result = _ciCtx.EnumDBX509Objects(objRec, out recs);
            if (result.SeverityLevel == CiXResult.TCiXSeverityLevel.sevError)
                throw new CiXException(result, "EnumDBX509Objects");
            result = _ciCtx.CloseDatabase();
            // If no such object - signal the main program - maybe it will load missing certs
            if (recs.Length < 1)
                throw new ServerCertNotFoundException();
            // Maybe we are looking at the wrong directory 
            if (recs[0].ObjectPofileID !=
                CixProfile.CiX_PF_OCSP)
                throw new ServerCertInvalidException("Certificate profile does not match");
            // Maybe it's not what we expect it to be
            if (recs[0].SubjectEMail != _allowedServerEmail)
                throw new ServerCertInvalidException($"E-mail does not match: {recs[0].SubjectEMail}");
            // Maybe there is another cert with the same key ID but with bad status
            if (recs[0].Status != TCiXObjectRec.TCiXCertStatus.items_cert_state_valid)
                throw new ServerCertInvalidException($"Certificate status not actual: {recs[0].Status}");


            // The order and encoding here, with times as the 8-byte ToBinary form, must match what
            // the server signed, or verification fails.
            var signedStuff = Util.Concat(
                _serverStep1Data.ServerCertID,
                BitConverter.GetBytes(_serverStep1Data.ServerTime1.ToBinary()),
                _serverStep1Data.ServerSeed,
                BitConverter.GetBytes(_clientStep1Data.ClientTime1.ToBinary()),
                _clientStep1Data.ClientSeed,
                _serverStep1Data.PasswordSalt,
                _serverStep1Data.AuthChallenge
            );
            var verifyResult = await _cipherCryptoServiceClient.VerifySignature(
                    signedStuff,
                    _serverStep1Data.ServerSig,
                    _cryptoSessionOptions)
                .ConfigureAwait(false);
            if (!verifyResult.IsValid)
                throw new AuthException("Server signature is invalid");

            // Single requires exactly one signer result; zero or several throw and are wrapped as
            // AuthException.
            var serverKeyId = Util.HexStringToByteArray(verifyResult.VerifyResults.Single().SignerInfo
                .extensionsCertificateInfo.Value["subjectKeyId"].Value<string>("value"));

            // Ties the signing key to the certificate found by ServerCertID, so a signature from
            // any other key is rejected.
            if (!serverKeyId!.SequenceEqual(_serverStep1Data.ServerCertID))
                throw new ServerCertInvalidException(
                    $"Specified Server's key ID does not match to the one extracted from the signature.\nSpecified: {BitConverter.ToString(_serverStep1Data.ServerCertID).Replace("-", "")}\nExtracted: {BitConverter.ToString(serverKeyId).Replace("-", "")}");
            // 2. Constructing the response
            using (var cryptoRng = new RNGCryptoServiceProvider())
                cryptoRng.GetBytes(_clientStep2Data.ClientSalt);

            // 2.1. HMAC calculation
            using (var sha = new SHA1CryptoServiceProvider())
            using (var hmac = new HMACSHA1(sha.ComputeHash(Encoding.Unicode.GetBytes(userPassword)
                       .Concat(_serverStep1Data.PasswordSalt).ToArray())))
            {
                // Message layout is two 0x01 bytes, the challenge, then the client salt; a 16-byte
                // challenge and an 8-byte salt give 26 bytes with the salt at offset 18.
                var buffer = new byte[2 + _serverStep1Data.AuthChallenge.Length + _clientStep2Data.ClientSalt.Length];
                buffer[0] = buffer[1] = 1;
                _serverStep1Data.AuthChallenge.CopyTo(buffer, 2);
                _clientStep2Data.ClientSalt.CopyTo(buffer, 2 + _serverStep1Data.AuthChallenge.Length);
                _clientStep2Data.AuthDigest = hmac.ComputeHash(buffer);
            }

            // The client signs both client times, the server time and seed, its fresh salt and the
            // digest, in this exact order.
            signedStuff = Util.Concat(
                _clientStep1Data.ClientCertID,
                BitConverter.GetBytes(_clientStep1Data.ClientTime1.ToBinary()),
                BitConverter.GetBytes(_clientStep2Data.ClientTime2.ToBinary()),
                BitConverter.GetBytes(_serverStep1Data.ServerTime1.ToBinary()),
                _serverStep1Data.ServerSeed,
                _clientStep2Data.ClientSalt,
                _clientStep2Data.AuthDigest
            );
            var signResult
                = await _cipherCryptoServiceClient.SignData(
                        signedStuff,
                        _cryptoSessionOptions,
                        _initializationParameters.PKICtx,
                        _initializationParameters.PKICtxPassword,
                        _initializationParameters.SignSessionMetadata)
                    .ConfigureAwait(false);
            if (!signResult.IsValid)
                throw new AuthException(signResult.ToString());
            // The signature is stored before serializing so it becomes part of the returned XML.
            _clientStep2Data.ClientSig = signResult.Signature;
            {
                var serializer2 = new XmlSerializer(typeof(ClientStep2Data));
                using var ms = new MemoryStream();
                serializer2.Serialize(ms, _clientStep2Data);
                return ms.ToArray();
            }
        }
        catch (Exception e)
        {
            // Same pass-through rule as Step1: typed authentication errors keep their type for the
            // caller.
            if (e is AuthException)
                throw;
            throw new AuthException(e.Message, e);
        }
    }

    public byte[] EncKey
    {
        get
        {
            // Throws InvalidOperationException, not AuthException, while the field is null.
            if (_encKey == null) throw new System.InvalidOperationException("Client Step2 should be successfully completed first.");
            return _encKey;
        }
    }

    public byte[] MacKey
    {
        get
        {
            // Same null check as EncKey: the getter throws until a value is present.
            if ((_macKey == null)) throw new System.InvalidOperationException("Client Step2 should be successfully completed first.");
            return _macKey;
        }
    }

    public void Dispose()
    {
        try
        {
            // The service client is disposed before the context; an error from either is wrapped
            // as AuthException.
            _cipherCryptoServiceClient.Dispose();
            _ciCtx.Dispose();
        }
        catch (Exception e)
        {
            throw new AuthException(e.Message, e);
        }
    }
    private CiXCtx _ciCtx;
    /// <summary>
    /// These step objects are the shared state between Step1 and Step2; a null _clientStep1Data
    /// makes Step2 refuse to run.
    /// </summary>
    private ClientStep1Data? _clientStep1Data;
    private ServerStep1Data? _serverStep1Data;
    private ClientStep2Data? _clientStep2Data;
    private InitializationParams _initializationParameters;
    private string _allowedServerEmail;
    private readonly CipherCryptoServiceClient _cipherCryptoServiceClient;
    private readonly CryptoSessionOptions _cryptoSessionOptions;
    private byte[] _encKey;
    private byte[] _macKey;
}
