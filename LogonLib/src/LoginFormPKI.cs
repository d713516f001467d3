using System;
using System.IO;
using BaseLib.EntityDialogs;
using System.Windows.Forms;

namespace LogonLib
{
    /// <summary>
    /// Вікно входу: ключовий контейнер, його пароль і пароль оператора
    /// </summary>
    public partial class LoginFormPKI : Form
    {
        private readonly Func<string> _serviceUrl;
        private readonly Func<LoginFormPKI, LoginContextPKI> _accept;

        /// <summary>
        /// Кнопка "Налаштування"; sender — це вікно
        /// </summary>
        public event EventHandler ConfigRequest;

        public string ContainerPath { get { return edtContainer.Text; } }
        public string ContainerPassword { get { return edtContainerPwd.Text; } }
        public string OperatorPassword { get { return edtOperatorPwd.Text; } }

        /// <summary>
        /// Контекст після успішного входу; null, якщо вікно скасовано
        /// </summary>
        public LoginContextPKI LoginContext { get; private set; }

        /// <summary>
        /// Помилка входу, з якою вікно закрилось
        /// </summary>
        public Exception Error { get; private set; }

        /// <param name="accept">виконує вхід; null — вхід не відбувся, вікно лишається відкритим</param>
        public LoginFormPKI(string lastContainer, Func<string> serviceUrl, Func<LoginFormPKI, LoginContextPKI> accept)
        {
            InitializeComponent();
            _serviceUrl = serviceUrl;
            _accept = accept;
            edtContainer.Text = lastContainer;
            ShowServiceUrl();
        }

        /// <summary>
        /// Показує у вікні, чому вхід не відбувся; null прибирає попередню причину
        /// </summary>
        public void ShowRefusal(string reason)
        {
            labelRefusal.Text = reason;
            labelRefusal.Refresh();
        }

        private void ShowServiceUrl()
        {
            labelService.Text = "Сервіс: " + _serviceUrl();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (!string.IsNullOrEmpty(edtContainer.Text))
                edtContainerPwd.Focus();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            edtContainer.Text = ChangeOperatorPwdForm.BrowseContainer(this, edtContainer.Text);
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            ConfigRequest?.Invoke(this, EventArgs.Empty);
            ShowServiceUrl();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                LoginContext = _accept(this);
            }
            catch (Exception ex)
            {
                // The error leaves the window and Login rethrows it to its caller
                Error = ex;
                DialogResult = DialogResult.Abort;
                return;
            }
            if (LoginContext != null)
                DialogResult = DialogResult.OK;
        }
    }
}
