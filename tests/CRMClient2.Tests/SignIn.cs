using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BaseLib;
using CRMClient2.Properties;
using CustLib.PKI;
using LogonLib;

namespace CRMClient2.Tests
{
    /// <summary>
    /// Sign-in for the tests, through the program's own sign-in window (LoginControllerPKI) on the
    /// service stand-in (see <see cref="ServiceStandIn"/>).
    /// <code>
    /// var context = SignIn.Session(service.Url, "supervisor");          // a signed-in session
    /// SignIn.RunProgram(service.Url, form => { ...; form.Close(); });   // Main, signed in: FormMain first
    /// </code>
    /// </summary>
    public static class SignIn
    {
        /// <summary>
        /// E-mail of the service's certificate (stubs/pki service.p12), the AuthCertEmail setting
        /// </summary>
        public const string ServiceEmail = "crm-service@crm.example";

        /// <summary>
        /// Operators of the stand-in: key container (in pki/ of the test output), its password, the
        /// operator's password on the service
        /// </summary>
        public static readonly Dictionary<string, (string Container, string ContainerPassword, string Password)> Operators =
            new Dictionary<string, (string, string, string)>
            {
                ["operator"] = ("operator.p12", "operator-pwd", "operator-pass"),
                ["supervisor"] = ("supervisor.p12", "supervisor-pwd", "supervisor-pass"),
            };

        public static string Pki(string file) => Path.Combine(AppContext.BaseDirectory, "pki", file);

        /// <summary>
        /// Settings of a run against <paramref name="serviceUrl"/> whose sign-in window offers the
        /// container of <paramref name="login"/> (or the container file given)
        /// </summary>
        public static void UseService(string serviceUrl, string login = "operator", string container = null)
        {
            var settings = Settings.Default;
            settings.DataBaseServiceUrl = serviceUrl;
            settings.LastLoginContainer = container ?? Pki(Operators[login].Container);
            settings.AuthCertEmail = ServiceEmail;
            settings.UpdateSettings = false;
            // The update check reads the version of the entry assembly, which is the test host's here
            settings.UpdateOnAppStart = false;
            settings.Save();
        }

        /// <summary>
        /// Fills the passwords of <paramref name="login"/> (or those given) into the sign-in window,
        /// which shows the last container, and presses "Увійти"
        /// </summary>
        public static void Fill(Form loginForm, string login = "operator", string operatorPassword = null, string containerPassword = null)
        {
            var op = Operators[login];
            Find<TextBox>(loginForm, "edtContainerPwd").Text = containerPassword ?? op.ContainerPassword;
            Find<TextBox>(loginForm, "edtOperatorPwd").Text = operatorPassword ?? op.Password;
            Find<Button>(loginForm, "btnOk").PerformClick();
        }

        /// <summary>
        /// Clicks a menu item (by its field name) of FormMain, e.g. "menuFileLogout", once the
        /// current handler has returned
        /// </summary>
        public static void Click(Form main, string menuItem)
        {
            main.BeginInvoke(new MethodInvoker(Field<ToolStripMenuItem>(main, menuItem).PerformClick));
        }

        /// <summary>
        /// A control of FormMain by its field name
        /// </summary>
        public static T Field<T>(Form main, string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Posts a key press (WM_KEYDOWN) to the form through Mono's message queue, as the keyboard
        /// does: the form's KeyDown runs from the message loop, and an error there goes to
        /// Application.ThreadException (Mono's SendKeys reaches no window under Xvfb)
        /// </summary>
        public static void PostKey(Form form, Keys key)
        {
            var xplatUI = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            var msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            xplatUI.GetMethod("PostMessage", BindingFlags.NonPublic | BindingFlags.Static, null,
                    new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { form.Handle, Enum.ToObject(msg, 0x0100), (IntPtr)(int)key, IntPtr.Zero });
        }

        /// <summary>
        /// Runs <paramref name="run"/> on its own thread (as the program's UI thread) and hands every
        /// visible form there to <paramref name="onForm"/> every 300 ms; after
        /// <paramref name="seconds"/> every open form is closed. An error of run is rethrown.
        /// Mono runs no tick while one runs: what opens a modal window or may fail goes through
        /// form.BeginInvoke (as <see cref="Click"/> does), not straight from onForm.
        /// </summary>
        public static void RunUi(Action run, Action<Form> onForm, int seconds = 60)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                var until = DateTime.Now.AddSeconds(seconds);
                var timer = new System.Windows.Forms.Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
                        if (DateTime.Now > until) form.Close(); else onForm(form);
                };
                timer.Start();
                try { run(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new AggregateException(error);
        }

        /// <summary>
        /// A signed-in session of <paramref name="login"/>: PKI settings from the service, then
        /// LoginControllerPKI.Login with its window filled. The context (null if refused) is
        /// VolatileStorage's, the session that of DataSetPager.Service.
        /// </summary>
        public static LoginContextPKI Session(string serviceUrl, string login = "operator", string operatorPassword = null)
        {
            UseService(serviceUrl, login);
            VolatileStorage.InitializeAppVolatileStorage(Settings.Default, Settings.Default, Settings.Default, Settings.Default);
            PkiCipherCfg.LoadSettingsFromService(serviceUrl, Settings.Default, Settings.Default);
            LoginContextPKI context = null;
            var filled = new HashSet<Form>();
            RunUi(() => context = new LoginControllerPKI(Settings.Default, Settings.Default, Settings.Default).Login(), form =>
            {
                if (form is LoginFormPKI && filled.Add(form)) Fill(form, login, operatorPassword); else form.Close();
            });
            VolatileStorage.Instance.LoginContext = context;
            return context;
        }

        /// <summary>
        /// Runs the program (Program.Main) against <paramref name="serviceUrl"/>: its first sign-in
        /// window is filled for <paramref name="login"/> (with the container given, or its own);
        /// every other form (FormMain, later sign-in windows) goes to <paramref name="onForm"/>.
        /// Closing FormMain (File > Exit) ends the program.
        /// </summary>
        public static void RunProgram(string serviceUrl, Action<Form> onForm, string login = "operator", string container = null, int seconds = 60)
        {
            UseService(serviceUrl, login, container);
            Form first = null;
            RunUi(() => typeof(FormMain).Assembly.GetType("CRMClient2.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] }),
                form =>
                {
                    if (first == null && form is LoginFormPKI)
                    {
                        first = form;
                        Fill(form, login);
                    }
                    else if (form != first)
                        onForm(form);
                }, seconds);
        }
    }
}
