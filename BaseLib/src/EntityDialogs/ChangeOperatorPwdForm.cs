using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using BelsaFen.PKI;
using Grpc.Core;
using MelnoLix;
using ProxyService;

namespace BaseLib.EntityDialogs
{
    /// <summary>
    /// Зміна пароля оператора та пароля ключового контейнера
    /// </summary>
    public partial class ChangeOperatorPwdForm : Form
    {
        /// <summary>
        /// Виконує зміну; повертає причину відмови (вікно лишається відкритим) або null
        /// </summary>
        private readonly Func<ChangeOperatorPwdForm, string> _accept;

        /// <summary>
        /// Помилка, з якою вікно закрилось
        /// </summary>
        private Exception _error;

        /// <param name="containerPath">контейнер, пароль якого змінюють; null — змінюють пароль оператора</param>
        private ChangeOperatorPwdForm(string title, string containerPath, Func<ChangeOperatorPwdForm, string> accept)
        {
            InitializeComponent();
            Text = title;
            _accept = accept;
            ActiveControl = edtOldPwd;
            if (containerPath != null)
            {
                edtContainer.Text = containerPath;
                return;
            }
            // Without a container its row goes and the rest move up
            var containerRow = new Control[] { labelContainer, edtContainer, btnBrowse };
            int rowHeight = labelOldPwd.Top - labelContainer.Top;
            foreach (Control control in Controls)
                if (Array.IndexOf(containerRow, control) < 0)
                    control.Top -= rowHeight;
            foreach (var control in containerRow)
                control.Visible = false;
            ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height - rowHeight);
        }

        /// <summary>
        /// Змінює пароль поточного оператора на сервісі. Повертає true, коли пароль змінено.
        /// </summary>
        public static bool ChangeCurrentOperatorPassword()
        {
            return Run(new ChangeOperatorPwdForm("Зміна пароля оператора", null, ChangeOperatorPassword));
        }

        /// <summary>
        /// Змінює пароль ключового контейнера (типово — того, яким оператор увійшов). Повертає
        /// true, коли пароль змінено.
        /// </summary>
        public static bool ChangeContainerPassword()
        {
            var context = VolatileStorage.Instance?.LoginContext;
            return Run(new ChangeOperatorPwdForm("Зміна пароля ключового контейнера", context?.ContainerPath ?? "", ChangeContainerPassword));
        }

        private static bool Run(ChangeOperatorPwdForm form)
        {
            using (form)
            {
                var result = form.ShowDialog();
                if (form._error != null)
                    ExceptionDispatchInfo.Capture(form._error).Throw();
                return result == DialogResult.OK;
            }
        }

        /// <summary>
        /// Новий пароль оператора на сервісі: GenMyNewPasswordUID дає мітку зміни, лічильник змін і
        /// сіль поточного пароля; ChangeUserPasswordEx несе нову сіль (ClientSeed), хеш нового
        /// пароля і CmdDigest — HMAC-SHA1 з ключем-хешем поточного пароля над PwdUpdateTS,
        /// PwdUpdatesCtr, ClientSeed і хешем нового пароля, що доводить поточний пароль.
        /// </summary>
        private static string ChangeOperatorPassword(ChangeOperatorPwdForm form)
        {
            string oldPassword = form.edtOldPwd.Text, newPassword = form.edtNewPwd.Text;
            try
            {
                // The calls run off the window's thread, so no await in them waits for this thread
                Task.Run(async () =>
                {
                    var service = DataSetPager.Service;
                    var uid = await service.GenMyNewPasswordUID().ConfigureAwait(false);
                    var clientSeed = new byte[16];
                    using (var rng = new RNGCryptoServiceProvider())
                        rng.GetBytes(clientSeed);
                    var newPwdHash = PasswordHash(newPassword, clientSeed);
                    byte[] cmdDigest;
                    using (var hmac = new HMACSHA1(PasswordHash(oldPassword, uid.PwdSaltForSign)))
                        cmdDigest = hmac.ComputeHash(BitConverter.GetBytes(uid.PwdUpdateTS)
                            .Concat(BitConverter.GetBytes(uid.PwdUpdatesCtr)).Concat(clientSeed).Concat(newPwdHash).ToArray());
                    await service.ChangeUserPasswordEx(
                        new IMelnoLix.ChangeUserPasswordExRequest(uid.PwdUpdateTS, clientSeed, newPwdHash, cmdDigest)).ConfigureAwait(false);
                }).GetAwaiter().GetResult();
                return null;
            }
            catch (RpcException ex) when (ex.StatusCode != StatusCode.Unavailable
                && WSErrorDecoder.ExtractCode(ex) == WSErrorCode.None)
            {
                // The service refused the change (a wrong current password): an expired session or
                // an unavailable service goes on to the program's handlers
                return ex.Status.Detail;
            }
        }

        /// <summary>
        /// SHA1(UTF-16LE(password) + salt), як у взаємній автентифікації
        /// </summary>
        private static byte[] PasswordHash(string password, byte[] salt)
        {
            using (var sha = new SHA1CryptoServiceProvider())
                return sha.ComputeHash(Encoding.Unicode.GetBytes(password).Concat(salt).ToArray());
        }

        /// <summary>
        /// Новий пароль ключового контейнера через CiX509 (BelsaFen): контейнер відкривається
        /// поточним паролем і переписується з новим
        /// </summary>
        private static string ChangeContainerPassword(ChangeOperatorPwdForm form)
        {
            using (var ctx = new CiXCtx())
            {
                var result = ctx.Load(form.edtContainer.Text, form.edtOldPwd.Text);
                if (result.IsSuccessful)
                    result = ctx.SetNewPassword(form.edtNewPwd.Text);
                return result.IsSuccessful ? null : CiXCtx.GetTextByCode((uint)result.ErrorCode) + ".";
            }
        }

        /// <summary>
        /// Вибір файлу ключового контейнера; без вибору залишається <paramref name="current"/>
        /// </summary>
        public static string BrowseContainer(IWin32Window owner, string current)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Title = "Ключовий контейнер";
                dlg.Filter = "Ключові контейнери (*.p12;*.pfx)|*.p12;*.pfx|Усі файли (*.*)|*.*";
                if (File.Exists(current))
                {
                    dlg.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(current));
                    dlg.FileName = Path.GetFileName(current);
                }
                return dlg.ShowDialog(owner) == DialogResult.OK ? dlg.FileName : current;
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            edtContainer.Text = BrowseContainer(this, edtContainer.Text);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string refusal;
            if (edtNewPwd.Text.Length == 0)
                refusal = "Введіть новий пароль.";
            else if (edtNewPwd.Text != edtConfirmPwd.Text)
                refusal = "Новий пароль і підтвердження не збігаються.";
            else
            {
                try
                {
                    refusal = _accept(this);
                }
                catch (Exception ex)
                {
                    // The error leaves the window and Run rethrows it to its caller
                    _error = ex;
                    DialogResult = DialogResult.Abort;
                    return;
                }
            }
            labelRefusal.Text = refusal;
            if (refusal == null)
                DialogResult = DialogResult.OK;
        }
    }
}
