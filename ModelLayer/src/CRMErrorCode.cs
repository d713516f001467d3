/*
 * Numeric error codes grouped by value range: 601xxx for the certificate link region, 602xxx for
 * authentication failures and 603xxx for virtual token ownership.
 */
namespace ModelLayer
{
    public enum CRMErrorCode : int
    {
        #region CERTLINK
        CERT_LINK_NOT_MATCH = 601001,
        NO_OPERATOR_CERT = 601002,
        INVALID_SIGNATURE = 601003,
        CERT_SERIAL_NOT_MATCH = 601004,
        SQL_SERVER_TIMEOUT = 601005,
        #endregion

        #region AuthException
        /// <summary>
        /// 602000 is the only code in its group that ends in 000, and it sits below the numbered
        /// cases that start at 602001.
        /// </summary>
        UNKNOWN_AUTH_EXCEPTION = 602000,
        AUTH_TIME_DISPARITY = 602001,
        AUTH_OPERATOR_CERT_REVOKED = 602002,
        AUTH_OPERATOR_CERT_EXPIRED = 602003,
        AUTH_OPERATOR_CERT_INVALID = 602004,
        AUTH_SIMPLE_PASSWORD_NOT_ALLOWED = 602005,
        #endregion

        #region VirtualTokenException
        VIR_TOKEN_OWNER_EXISTS = 603001,
        VIR_TOKEN_UNSUPPORTED_PKI_END_ENTITY = 603002,
        VIR_TOKEN_OWNER_DOES_NOT_EXIST = 603003
        #endregion
    }
}
