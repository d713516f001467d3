/*
 * Signs and verifies a model object through a crypto-service REST client. Both paths turn the
 * model and optional extra data into bytes with SignBuffer.FromSerializableProperties and AddData,
 * then send those bytes to the client. Signing returns the raw signature bytes and turns every
 * failure into a SignException. Verification maps the client's result to ModelSignProvider's
 * SignVerifyResult, with a signer serial number and failure cause, and reports failures as an
 * Error result rather than throwing. Dispose releases the client that the constructor created.
 */
using CipherRestClient;
using CipherRestClient.DataTypes;
using ModelSignProvider;
using SignLib;
using SignVerifyResult = ModelSignProvider.SignVerifyResult;

namespace CipherSignProvider
{
    public class CipherSignProvider : IModelSignProvider, IDisposable
    {
        private readonly CryptoSessionOptions _cryptoSessionOptions;
        private readonly CipherCryptoServiceClient _cipherCryptoServiceClient;
        private readonly string _keyStorePath;
        public string KeyStorePassword { get; set; }
        private readonly string _appMetadata;

        public CipherSignProvider(CryptoSessionOptions cryptoSessionOptions, string keyStorePath, string keyStorePassword, long? certLinkId = null,  
                                  string? appMetadata = null, string? cryptoServiceBaseUrl = null, string? cryptoServiceAuthToken = null)
        {
            // With no base URL, a built-in default endpoint is used with no auth token, so any
            // supplied token is ignored in that case.
            _cipherCryptoServiceClient = cryptoServiceBaseUrl != null
                ? new CipherCryptoServiceClient(cryptoServiceBaseUrl, cryptoServiceAuthToken)
                : new CipherCryptoServiceClient("https://local.signagent.example:9090/api/v1", null);
            _appMetadata = appMetadata;
            _cryptoSessionOptions = cryptoSessionOptions;
            _keyStorePath = keyStorePath;
            KeyStorePassword = keyStorePassword;
            CertLinkId = certLinkId;
        }

        /// <summary>
        /// Raised from SignModel's finally block, so it fires after every signing attempt, whether
        /// it returned a signature or threw.
        /// </summary>
        public event Action? SigningFinished;

        public long? CertLinkId { get; private set; }


        public async Task<byte[]?> SignModel(object model, byte[]? extraData, long? entityId)
        {
            try
            {
                SignResult signResult;
                try
                {
                    SignBuffer signBuffer = SignBuffer.FromSerializableProperties(model, entityId);
                    signBuffer.AddData(extraData);

                    // Metadata is only sent when app metadata was configured; it becomes
                    // "appMetadata: bufferMetadata".
                    string? metadata = _appMetadata != null ? _appMetadata+": "+signBuffer.Metadata : null;
               
                    signResult = await _cipherCryptoServiceClient.SignData(signBuffer.ToArray(), 
                                        _cryptoSessionOptions, _keyStorePath, KeyStorePassword, metadata).ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // A CipherAuthServiceException that wraps a cancellation is treated as a
                    // timeout and gets its own message. Any other exception is wrapped with its
                    // message appended.
                    if (ex is CipherAuthServiceException && ex.InnerException is OperationCanceledException)
                    {
                        throw new SignException("Тайм-аут очікування відповіді від Агенту ЕСКО. Цифровий підпис НЕ створено! Будь ласка, зверніть увагу, що запит накладання підпису повинен бути підтверджений безпосередньо на GUI Агенту ЕСКО. Тому перевірте, що Агент виконується та відповідає на керування через його GUI.", ex);
                    }
                    throw new SignException("Помилка при створенні підпису: " + ex.Message, ex);
                }

                // The call can complete yet return an invalid result; its ToString text becomes
                // the exception message.
                if (!signResult.IsValid)
                {
                    throw new SignException(signResult.ToString());
                }

                return signResult.Signature;
            }
            finally
            {
                SigningFinished?.Invoke();
            }
        }

        /// <summary>
        /// Removes spaces, then turns each pair of hex digits into one byte. For example, "0A 1F"
        /// becomes "0A1F", length 4, giving two bytes {0x0A, 0x1F}. Null returns null, an odd
        /// length throws ArgumentException, and a non-hex pair makes Convert.ToByte throw.
        /// </summary>
        private static byte[]? HexStringToByteArray(string? hexString)
        {
            if(hexString == null) return null;
           
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length & 0x1) == 0x1)
                throw new ArgumentException("Hex string length is not even");

            int length = hexString.Length >> 1;
            byte[] byteArray = new byte[length];
            for (int iter = 0; iter < length; iter++)
                byteArray[iter] = Convert.ToByte(hexString.Substring(iter << 1, 2), 16);

            return byteArray;
        }
        /// <summary>
        /// Unlike SignModel, this method does not raise SigningFinished.
        /// </summary>
        public async Task<SignVerifyResult> CheckSignature(object model, byte[]? extraData, byte[] sign, long? entityId)
        {
            // serialize object and check signature
            SignBuffer signBuffer = SignBuffer.FromSerializableProperties(model, entityId);
            signBuffer.AddData(extraData);

            try
            {
                CipherRestClient.DataTypes.SignVerifyResult verifyResult = await _cipherCryptoServiceClient.VerifySignature(signBuffer.ToArray(),
                                                                        sign, _cryptoSessionOptions).ConfigureAwait(false);

                SignVerifyResultCode resultCode = verifyResult.IsValid
                    ? SignVerifyResultCode.Valid
                    : SignVerifyResultCode.Invalid;

                // With no entries the result is null, so the serial number is null and the cause
                // falls back to the top-level one. With more than one entry SingleOrDefault
                // throws, and the catch below reports that as Error.
                CipherRestClient.DataTypes.SignVerifyResult.VerifyResult? res = verifyResult.VerifyResults.SingleOrDefault();
                byte[]? signerSerialNumber = HexStringToByteArray(res?.SignerInfo?.certificateSerialNumber?.Value);
                string? failureCause = res?.FailureCause;
                // The per-signer cause is preferred; the overall cause is used only when it is
                // null or empty.
                if (string.IsNullOrEmpty(failureCause))
                    failureCause = verifyResult.FailureCause;

                return new SignVerifyResult(resultCode, signerSerialNumber, failureCause);
            }
            catch (Exception ex)
            {
               
                // Any exception, including transport errors, becomes an Error result carrying the
                // exception message and no serial number.
                return new SignVerifyResult(SignVerifyResultCode.Error, null, ex.Message);
            }
        }


        public void Dispose()
        {
            _cipherCryptoServiceClient.Dispose();
        }
    }
}
