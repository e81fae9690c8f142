namespace RenlaNor
{
    /// <summary>
    /// The licence server's status codes, as SLIMS_GetLicenseStatus returns them in text. "1" is the
    /// only code that lets the product be used; the connection failure is the client's own.
    /// </summary>
    public enum slims_error_def
    {
        SLIMS_ERROR_CAN_ACTIVATE_VERIFY_NOW = 1,
        SLIMS_ERROR_LICENSE_TIMEOUT = 2,
        SLIMS_ERROR_CONNECTION_FAILURE = -1,
        SLIMS_ERROR_LSERVER_NOT_AUTHENTIC = -2,
        SLIMS_ERROR_LSERVER_CPUID_MISSED = -3,
        SLIMS_ERROR_DB_DOWN = -4,
        SLIMS_ERROR_NO_STORED_PROC = -5
    }
}
