namespace CRMIFS.OperatorActivation;

/// <summary>
/// Arguments passed to the event handler that was attached to
/// <see cref="IOperatorActivation.ActivateRequestCallback"/> event occured during
/// activation process when names from LDAP certificate and portal database are different.
/// </summary>
public class ActivationNameMismatchEventArgs : ActivationEventArgs
{
    /// <summary>
    /// Name (common name) from operators certificate.
    /// </summary>
    public string CertificateName { get; private set; }
    
    /// <summary>
    /// Name (JIB), from operators portal database.
    /// </summary>
    public string DataBaseName { get; private set; }
    
    /// <summary>
    /// Passport number for operator loaded from database.
    /// </summary>
    public string PassportNumber { get; private set; }

    /// <summary>
    /// Define behavior of activation process.
    /// </summary>
    /// <value>
    /// {<b>true</b> - continue with activation } 
    /// {<b>false</b> - terminates activation process }
    /// </value>
    public bool Result { get; set; }

    /// <summary>
    /// Initializes the activation event.
    /// </summary>
    /// <param name="certName">
    /// Name (common name) from operators certificate.
    /// </param>
    /// <param name="dbName">
    /// Name (JIB), from operators portal database.
    /// </param>
    /// <param name="passportNumber">
    /// Passport number for operator loaded from database.
    /// </param>
    public ActivationNameMismatchEventArgs(string certName, string dbName, string passportNumber)
    {
        // The three names are stored only for display to the handler and cannot be changed
        // afterwards.
        CertificateName = certName;
        DataBaseName = dbName;
        PassportNumber = passportNumber;

        // Defaults to aborting, so activation stops unless a handler explicitly sets Result to
        // true; no handler attached also means termination.
        Result = false;
    }
}
