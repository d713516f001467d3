/*
 * Runs Program.Main and single dialogs on a separate STA UI thread through SignIn.RunUi, against
 * ServiceStandIn: a service process started with dotnet on a free loopback port and kept for one
 * test class. Tests write Settings.Default before a run and read it afterwards. Those settings and
 * the static VolatileStorage are shared across tests, which is why the assembly attribute turns
 * off parallel test runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CRMClient2.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CRMClient2.Tests
{
    /// <summary>
    /// The service stand-in on a free 127.0.0.1 port, for the tests of one class
    /// </summary>
    public sealed class ServiceStandIn : IDisposable
    {
        private readonly Process _process;
        public string Url { get; }

        public ServiceStandIn()
        {
            int port = FreePort();
            Url = "http://127.0.0.1:" + port;
            // TrimEnd drops the trailing separator so that DirectoryInfo names the folder itself
            // and Parent climbs from there.
            var bin = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            // Five parents lead from the test binaries to the repository root. Example:
            // root/tests/CRMClient2.Tests/bin/Debug/<framework> climbs through Debug, bin,
            // CRMClient2.Tests and tests to root. bin.Parent.Name then picks the service build of
            // the same configuration.
            var root = bin.Parent.Parent.Parent.Parent.Parent.FullName;
            var dll = Path.Combine(root, "stubs", "MelnoLixServer", "bin", bin.Parent.Name, "net10.0", "MelnoLixServer.dll");
            _process = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --urls " + Url)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = Path.GetDirectoryName(dll)
            });
            // Standard output is redirected, so an empty handler plus BeginOutputReadLine keeps
            // the pipe drained and the service cannot block on writing.
            _process.OutputDataReceived += (s, e) => { };
            _process.BeginOutputReadLine();
            var until = DateTime.Now.AddSeconds(60);
            // Polls every 250 ms until the port accepts a connection, 60 seconds pass, or the
            // process exits. It throws nothing on timeout, so a service that never starts shows up
            // only as failing tests.
            while (!Answers(port) && DateTime.Now < until && !_process.HasExited)
                Thread.Sleep(250);
        }

        public static int FreePort()
        {
            // Port 0 lets the OS choose an unused loopback port. The listener stops at once and
            // only the number is returned.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool Answers(int port)
        {
            // A successful connect means something is listening, and the client is disposed
            // immediately.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            if (!_process.HasExited) _process.Kill();
            _process.Dispose();
        }
    }

    public class ProgramTests : IClassFixture<ServiceStandIn>
    {
        private readonly ServiceStandIn _service;
        public ProgramTests(ServiceStandIn service) { _service = service; }

        /// <summary>
        /// Program is not public, so it is fetched by name and its non-public static Main is
        /// invoked through reflection.
        /// </summary>
        private static readonly Type ProgramType = typeof(FormMain).Assembly.GetType("CRMClient2.Program");

        private static void RunUi(Action run, Action<Form> onForm) => SignIn.RunUi(run, onForm);

        private static void RunMain(string serviceUrl)
        {
            Settings.Default.DataBaseServiceUrl = serviceUrl;
            Settings.Default.LastLoginContainer = "operator.p12";
            Settings.Default.UpdateSettings = false;
            Settings.Default.Save();
            ProgramType.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new string[0] });
        }

        private static T Find<T>(Control parent, string name) where T : Control => SignIn.Find<T>(parent, name);

        [Fact]
        public void Start_LoadsPkiSettingsFromService_AndShowsSignInWindow_CancelEndsProgram()
        {
            // Clearing the database path lets the assert below show that start-up loads it from
            // the service again.
            Settings.Default.CipherPKIPathDB = "";
            string title = null, container = null;
            RunUi(() => RunMain(_service.Url), form =>
            {
                if (form.GetType().Name == "LoginFormPKI")
                {
                    title = form.Text;
                    container = Find<TextBox>(form, "edtContainer").Text;
                }
                // Every form handed over gets Cancel, so the sign-in window is cancelled and the
                // program ends without a session.
                form.DialogResult = DialogResult.Cancel;
            });

            Assert.Equal("Вхід до програми", title);
            Assert.Equal("operator.p12", container);
            Assert.NotEqual("", Settings.Default.CipherPKIPathDB);
            // After a cancelled sign-in, no VolatileStorage instance is left.
            Assert.Null(BaseLib.VolatileStorage.Instance);
        }

        /// <summary>
        /// Job 13: with nothing at the service address the start still reaches the sign-in window,
        /// and signing in there reports the service as not answering
        /// </summary>
        [Fact]
        public void ServiceNotAnswering_IsReportedThroughExceptionForm()
        {
            string report = null;
            // The port comes from FreePort and nothing listens on it, so the service gets no
            // answer. RunProgram still fills the sign-in window, and the error window's txtMessage
            // text is captured.
            SignIn.RunProgram("http://127.0.0.1:" + ServiceStandIn.FreePort(), form =>
            {
                if (form.GetType().Name == "ExceptionForm")
                    report = string.Join("\n", form.Controls.Find("txtMessage", true).Select(c => c.Text));
                // Every window handed over is closed, which lets the program end.
                form.Close();
            });

            Assert.NotNull(report);
            Assert.Contains("Сервіс даних не відповідає", report);
        }

        [Theory]
        [InlineData("http://127.0.0.1:5999", DialogResult.OK, "http://127.0.0.1:5999")]
        [InlineData("", DialogResult.Cancel, "http://127.0.0.1:1")]
        public void SettingsDialog_SavesValidValues_RefusesEmptyAddress(string address, DialogResult expected, string saved)
        {
            // Known starting values let each case tell what the dialog saved. A valid address
            // saves itself and a page size of 20, while an empty one ends in Cancel and leaves the
            // address and page size of 50 unchanged.
            Settings.Default.DataBaseServiceUrl = "http://127.0.0.1:1";
            Settings.Default.PageSize = 50;
            DialogResult result = DialogResult.None;
            RunUi(() =>
            {
                // Settings.Default is passed for all four settings parameters.
                using (var form = new FormSettings(Settings.Default, Settings.Default, Settings.Default, Settings.Default))
                    result = form.ShowDialog();
            }, form =>
            {
                Find<TextBox>(form, "edtCRMServiceUrl").Text = address;
                Find<NumericUpDown>(form, "updnRecordPerPage").Value = 20;
                Find<Button>(form, "btnOk").PerformClick();
                // If OK is refused the form stays open, and closing it here makes ShowDialog
                // return Cancel.
                if (form.Visible) form.Close();
            });

            Assert.Equal(expected, result);
            Assert.Equal(saved, Settings.Default.DataBaseServiceUrl);
            Assert.Equal(expected == DialogResult.OK ? 20 : 50, Settings.Default.PageSize);
        }
        /// <summary>
        /// An IMainForm whose CloseMainForm just closes the window, so the relogin path can be
        /// tested without FormMain.
        /// </summary>
        private class MainWindow : Form, BaseLib.IMainForm
        {
            public void CloseMainForm() { Close(); }
        }

        [Fact]
        public void InitiateRelogin_MarksStorage_AndClosesTheOpenMainWindow()
        {
            // Relogin needs an initialized VolatileStorage. The finally block deinitializes it so
            // later tests start without an instance, which the cancel test relies on.
            BaseLib.VolatileStorage.InitializeAppVolatileStorage(Settings.Default, Settings.Default, Settings.Default, Settings.Default);
            try
            {
                bool closed = false;
                RunUi(() =>
                {
                    // A modal form closed with Close returns Cancel. The first tick calls
                    // InitiateRelogin, which is expected to close this window.
                    using (var main = new MainWindow())
                        closed = main.ShowDialog() == DialogResult.Cancel;
                }, form => BaseLib.ReloginInitiator.ReloginInitiator.InitiateRelogin(BaseLib.ReloginInitiator.ReloginReason.Undefined));

                Assert.True(closed);
                Assert.True(BaseLib.VolatileStorage.Instance.IsReloginRequired);
            }
            finally
            {
                BaseLib.VolatileStorage.Deinitialize();
            }
        }

        [Fact]
        public void SettingsUpgradeAndSave_KeepDefaults_AndColumnLayout()
        {
            // No settings file, as at the program's first start (Mono keeps it in
            // <local data>/<company>/<assembly>_<evidence>/user.config)
            foreach (var company in Directory.GetDirectories(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData)))
                foreach (var own in Directory.GetDirectories(company, typeof(ProgramTests).Assembly.GetName().Name + "_*"))
                    Directory.Delete(own, true);
            // With the settings files removed, Reload gives the defaults. The Upgrade and Save
            // followed by another Reload check that those defaults survive a write and read back.
            var settings = Settings.Default;
            settings.Reload();
            settings.Upgrade();
            settings.UpdateSettings = false;
            settings.Save();
            settings.Reload();

            Assert.Equal(".\\", settings.LastUsedPersonalDataDirectory);
            // The defaults are expected to hold 13 grid layouts with 121 columns in all.
            Assert.Equal(13, settings.ColSettings.Count);
            Assert.Equal(121, settings.ColSettings.Sum(grid => grid.Columns.Count));
        }
    }
}
