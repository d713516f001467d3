/*
 * Edits the database service URL of a SettingsDataBase and shows the state of a TLS certificate as
 * an icon on a button. ShowSettings loads the URL, and AcceptSettings writes it back and calls
 * Save. Any edit of the URL raises OnContentChanged and resets the icon to Warning, dropping any
 * certificate bytes stored earlier. SetCertStatus is called from outside with the certificate
 * bytes; clicking the button opens those bytes in the certificate dialog and then raises
 * CertInfoDisplayed.
 */
using System;
using System.Windows.Forms;

using SettingsLib.Properties;
using SettingsLib.Settings;
using Validator;
using System.Security.Cryptography.X509Certificates;

namespace SettingsLib.Controls
{
    public partial class DataBaseSettingsControl : UserControl, IValidator
    {
        public event EventHandler OnContentChanged;
        public event EventHandler CertInfoDisplayed;
        private SettingsDataBase _settings;
        byte[] certificateData;

        /// <summary>
        /// Resetting to the Warning state clears certificateData, because a certificate checked
        /// against an earlier URL no longer applies.
        /// </summary>
        private void OnChanged(object sender, EventArgs args)
        {
            OnContentChanged?.Invoke(this, EventArgs.Empty);
            // change status to a default
            SetCertStatus();
        }

        public DataBaseSettingsControl()
        {
            InitializeComponent();
            // The designer leaves this validator unbound, so it is bound to the read-only email
            // box here.
            valEmail.ValidateControl = edtAuthEmail;
            edtCRMServiceUrl.TextChanged += OnChanged;
            SetCertStatus();
        }

        public void ShowSettings(SettingsDataBase settings)
        {
            _settings = settings;
            // TextChanged fires when the new text differs from the old, so loading settings can
            // itself raise OnContentChanged and reset the certificate icon.
            this.edtCRMServiceUrl.Text = settings.DataBaseServiceUrl;
        }

        /// <summary>
        /// ShowSettings must be called first, because _settings is assigned only there.
        /// </summary>
        public void AcceptSettings()
        {
            _settings.DataBaseServiceUrl = edtCRMServiceUrl.Text;
            _settings.Save();
        }

        public string AuthEmail
        {
            get { return edtAuthEmail.Text; }
            set
            {
                edtAuthEmail.Text = value;
                // The result is discarded, so only the validator's own evaluation of the new text
                // takes place here.
                _ = valEmail.IsValid;
            }
        }
        /// <summary>
        /// A non-null certificate with isValid true gives OK, and with isValid false gives Error. A
        /// null certificate gives Warning even when isValid is true.
        /// </summary>
        public void SetCertStatus(byte[] certificate = null, bool isValid = false)
        {
            if (isValid && certificate != null)
            {
                btnCertInfo.ImageKey = "OK";
                certToolTip.SetToolTip(btnCertInfo, "TLS-сертифікат довірений");
            }
            else if (!isValid && certificate != null)
            {
                btnCertInfo.ImageKey = "Error";
                certToolTip.SetToolTip(btnCertInfo, "TLS-сертифікат недовірений");
            }
            else
            {
                btnCertInfo.ImageKey = "Warning";
                certToolTip.SetToolTip(btnCertInfo, "TLS-сертифікат невідомий");
            }
            certificateData = certificate;
        }

        private void btnCertInfo_Click(object sender, EventArgs e)
        {
            // A click does nothing while no certificate is stored, and CertInfoDisplayed is raised
            // only after the dialog call returns.
            if (certificateData != null)
            {
                using (var certificate = new X509Certificate2(certificateData))
                    X509Certificate2UI.DisplayCertificate(certificate, this.Handle);
                CertInfoDisplayed?.Invoke(this, EventArgs.Empty);
            }
        }

        #region IValidator Members

        public bool IsValid
        {
            // Only the URL is validated; the email validator does not affect this result.
            get { return valUrl.IsValid; }
        }

        #endregion
    }
}
