using System;
using System.Windows.Forms;
using CustLib;
using CustLib.PKISettings;
using SettingsLib.Settings;

namespace CRMClient2
{
    /// <summary>
    /// Вікно налаштувань програми: адреса сервісу та стиль відображення. OK зберігає налаштування
    /// лише тоді, коли обидві частини заповнено правильно.
    /// </summary>
    public partial class FormSettings : Form
    {
        public FormSettings(SettingsDataBase dataBaseSettings, SettingsPager pagerSettings, LoginSettings loginSettings, CipherPKICfg pkiSettings)
        {
            InitializeComponent();
            dataBaseSettingsControl.ShowSettings(dataBaseSettings);
            dataBaseSettingsControl.AuthEmail = loginSettings.AuthCertEmail;
            viewStyleSettingsControl.ShowSettings(pagerSettings);
            LayoutControls();
        }

        /// <summary>
        /// The two controls keep the sizes their resources give them; the window is fitted around
        /// them.
        /// </summary>
        private void LayoutControls()
        {
            viewStyleSettingsControl.Top = dataBaseSettingsControl.Bottom + 6;
            int width = Math.Max(dataBaseSettingsControl.Width, viewStyleSettingsControl.Width);
            btnCancel.Left = dataBaseSettingsControl.Left + width - btnCancel.Width;
            btnOk.Left = btnCancel.Left - btnOk.Width - 6;
            btnOk.Top = btnCancel.Top = viewStyleSettingsControl.Bottom + 9;
            ClientSize = new System.Drawing.Size(width + 24, btnOk.Bottom + 12);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!dataBaseSettingsControl.IsValid || !viewStyleSettingsControl.IsValid)
                return;
            dataBaseSettingsControl.AcceptSettings();
            viewStyleSettingsControl.AcceptSettings();
            DialogResult = DialogResult.OK;
        }
    }
}
