/*
 * Starts the Windows Forms client: it installs global exception handlers, repairs a broken
 * per-user config file, upgrades and applies saved settings, and can check for software updates
 * before running the login loop. RunApp loads PKI settings from the data service, waits for a
 * local crypto agent to report that it is running, then logs the user in repeatedly and shows the
 * main form for each full login. Password-change-only logins are handled separately. Errors in a
 * login pass are either shown to the user or turned into relogin requests. The shared
 * VolatileStorage instance holds the current login context and the IsReloginRequired flag, which
 * decides whether another pass runs.
 */
using BaseLib;
using BaseLib.EntityDialogs;
using BaseLib.FindFilters;
using BaseLib.ImportWzrd;
using BaseLib.Navigate;
using BaseLib.ReloginInitiator;
using CustLib;
using CustLib.PKI;
using ErrorLib;
using ErrorLib.ErrorMsg;
using SoftwareUpdater;
using LogonLib;

using ProxyService;
using CipherRestClient;
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using CRMClient2.Properties;

namespace CRMClient2
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CatchException sends UI-thread exceptions to the ThreadException event instead of
            // the default dialog, and it must be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);

            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            try
            {
                // Opening the per-user configuration here makes a corrupt user.config fail now,
                // before Settings.Default reads it.
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (ConfigurationErrorsException ex)
            {
                // Walks down the chain of nested ConfigurationErrorsException objects until one
                // names the bad file, and stops at the first inner exception of another type.
                do
                {
                    if (ex.Filename != null) break;
                    var innerEx = ex.InnerException as ConfigurationErrorsException;
                    if (innerEx == null) break;
                    ex = innerEx;
                } while (true);

                if (ex.Filename != null)
                {
                    // Deleting the file discards that user's saved settings, so the second open
                    // reads defaults; if it still fails, the exception leaves Main.
                    File.Delete(ex.Filename);
                    ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
                }
                else
                {
                    // A bare throw rethrows the exception first caught, not the inner one that ex
                    // may now point to.
                    throw;
                }
            }

            CRMClient2.Properties.Settings settings = Settings.Default;
            // While UpdateSettings is true, Upgrade copies values from a previous application
            // version's settings; clearing and saving the flag makes this happen once.
            if (settings.UpdateSettings)
            {
                settings.Upgrade();
                settings.UpdateSettings = false;
                settings.Save();
            }


            // Registering this provider makes legacy code-page encodings available, since .NET
            // Core and later do not include them by default.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            // Set before any form exists so that resources load in the chosen language; for
            // example, LCID 1033 gives en-US.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.LanguageLCID);
            if (Settings.Default.UpdateOnAppStart)
                RunUpdater();

            RunApp();
        }

        /// <summary>
        /// A session-expired RPC error only starts a relogin and the app keeps running; any other
        /// exception is shown and the application exits.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (e.Exception is Grpc.Core.RpcException rpcEx)
            {
                var wsErrorCode = WSErrorDecoder.ExtractCode(rpcEx);
                if (wsErrorCode == WSErrorCode.SessionExpired)
                {
                    ReloginInitiator.InitiateRelogin(ReloginReason.Expiration);
                    return;
                }
            }

            ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.CRMClientUIThread, NorleRaErrorCode.UnhandledRuntimeExceptionDuringLogin, e.Exception);
            Application.Exit();
        }
        /// <summary>
        /// Handles exceptions from non-UI threads; ExceptionObject may not be an Exception, in
        /// which case the form receives null.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject is Grpc.Core.RpcException rpcEx)
            {
                var wsErrorCode = WSErrorDecoder.ExtractCode(rpcEx);
                if (wsErrorCode == WSErrorCode.SessionExpired)
                {
                    ReloginInitiator.InitiateRelogin(ReloginReason.Expiration);
                    return;
                }
            }
            ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.CRMClientAppDomain, NorleRaErrorCode.UnhandledRuntimeExceptionDuringLogin, e.ExceptionObject as Exception);
            Application.Exit();
        }

        /// <summary>
        /// A null or empty URL skips the check. Any failure is shown but not rethrown, so startup
        /// continues; startup uses the silent defaults.
        /// </summary>
        public static void RunUpdater(IWin32Window ownerWindow = null, bool showNoUpdatesMessage = false)
        {
            try
            {
                string updateLocation = Settings.Default.UpdateURL;
                if (string.IsNullOrEmpty(updateLocation)) return;
                SoftwareUpdater.SoftwareUpdater.CheckForUpdates(new string[] { updateLocation }, ownerWindow, showNoUpdatesMessage);
            }
            catch (Exception ex)
            {
                ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.CRMClient, NorleRaErrorCode.UnhandledRuntimeExceptionDuringLogin, ex);
            }
        }

        private static void RunApp()
        {
            // Settings.Default serves as all four settings sources. Initialization sits outside
            // the try, so Deinitialize in the finally runs only after it succeeded.
            VolatileStorage.InitializeAppVolatileStorage(Settings.Default, Settings.Default, Settings.Default, Settings.Default);
            try
            {
                // Saving the URL before the service call lets a changed URL from the service
                // trigger a second update check; for example, if the stored URL was empty, the
                // check in Main returned early and this one runs.
                string updateLocation = Settings.Default.UpdateURL;

                PkiCipherCfg.LoadSettingsFromService(Settings.Default.DataBaseServiceUrl, Settings.Default, Settings.Default);
                // Persists any values the service just delivered.
                Settings.Default.Save();
                if (Settings.Default.UpdateURL != updateLocation && Settings.Default.UpdateOnAppStart)
                    RunUpdater();

                using (var cAgent = new CipherCryptoServiceClient("https://local.cipher.kiev.ua:9090/api/v1"))
                {
                    bool repeatLogin = true;
                    // Each pass is one login attempt; whether another pass follows is decided in
                    // the finally from IsReloginRequired.
                    while (repeatLogin) try
                        {
                            // Blocks synchronously on the async status call; Cancel returns from
                            // RunApp, which still disposes the client and deinitializes storage.
                            while (!cAgent.GetServiceStatus().GetAwaiter().GetResult().IsRunning)
                                if (MessageBox.Show(CRMClientRes.WarningAgentNotRunning, CRMClientRes.Warning, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
                                    return;
                            var loginController = new LoginControllerPKI(Settings.Default, Settings.Default, Settings.Default);
                            // Lets the login dialog open the settings form.
                            loginController.OnApplicationConfigRequest += ShowAppConfig;

                            LoginContextPKI loginContext;
                            // Login returns null when the user abandons it, which ends the inner
                            // loop; each full login disposes the previous context before storing
                            // the new one.
                            while ((loginContext = loginController.Login()) != null)
                                if (!loginContext.PwdChangeOnly)
                                {
                                    VolatileStorage.Instance.LoginContext?.Dispose();
                                    VolatileStorage.Instance.LoginContext = loginContext;
                                    // Cleared before the main form runs so that an ordinary close
                                    // does not restart the loop unless something sets the flag
                                    // again during the session.
                                    VolatileStorage.Instance.IsReloginRequired = false;
                                    using (FormMain frmMain = new FormMain())
                                        frmMain.ShowDialog();
                                    // Logout failures are ignored so control returns to the login
                                    // prompt.
                                    try
                                    {
                                        loginController.Logout(loginContext);
                                    }
                                    catch { }
                                }
                                else
                                {
                                    // The message depends on whether the operator reset the
                                    // password or it expired. A successful change loops back to
                                    // Login so the user signs in with the new password; otherwise
                                    // the context is logged out and the inner loop ends.
                                    MessageBox.Show(loginContext.PwdWasReset ? CRMClientRes.WarningPasswordResetByOperator : CRMClientRes.WarningPasswordExpired, CRMClientRes.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    if (ChangeOperatorPwdForm.ChangeCurrentOperatorPassword())
                                        continue;
                                    try
                                    {
                                        loginController.Logout(loginContext);
                                    }
                                    catch { }
                                    break;
                                }
                            // This break leaves the outer while even though the finally still
                            // runs, so another pass happens only after a caught exception with
                            // IsReloginRequired true.
                            break;
                        }
                        catch (System.Net.WebException wex)
                        {
                            // A timeout is reported as a non-responding data service, while other
                            // web failures start a relogin.
                            if (wex.Status == System.Net.WebExceptionStatus.Timeout)
                                ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.None, NorleRaErrorCode.DataServiceIsNotResponded);
                            else
                                ReloginInitiator.InitiateRelogin(ReloginReason.WebServiceNotResponding);
                        }
                        catch (System.Net.Sockets.SocketException)
                        {
                            ReloginInitiator.InitiateRelogin(ReloginReason.WebServiceNotResponding);
                        }
                        catch (Grpc.Core.RpcException ex)
                        {
                            var wsErrorCode = WSErrorDecoder.ExtractCode(ex);
                            if (wsErrorCode == WSErrorCode.SessionExpired)
                            {
                                ReloginInitiator.InitiateRelogin(ReloginReason.Expiration);
                            }
                            else if (wsErrorCode == WSErrorCode.ServiceNotAvailable || ex.StatusCode == Grpc.Core.StatusCode.Unavailable)
                            {
                                ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.None, NorleRaErrorCode.DataServiceIsNotResponded);
                            }
                            else
                            {
                                ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.None, NorleRaErrorCode.ServiceErrorDuringLogin, ex);
                            }
                        }
                        catch (Exception ex)
                        {
                            ExceptionForm.Show(NorleRaSeverity.Error, NorleRaFacilityCode.None, NorleRaErrorCode.UnhandledRuntimeExceptionDuringLogin, ex);
                        }
                        finally
                        {
                            repeatLogin = VolatileStorage.Instance.IsReloginRequired;
                        }
                }
            }
            finally
            {
                // Runs on every exit path, including a cancelled agent check.
                VolatileStorage.Deinitialize();
            }
        }

        /// <summary>
        /// On OK, applies the new language, reloads PKI settings, and pushes the search defaults to
        /// FindOrderField; Cancel changes nothing here, and the new culture affects only forms
        /// created afterwards.
        /// </summary>
        public static void ShowAppConfig(object sender, EventArgs e)
        {

            using var configForm = new FormSettings(Settings.Default, Settings.Default, Settings.Default, Settings.Default);
            if (configForm.ShowDialog(sender as System.Windows.Forms.IWin32Window) == System.Windows.Forms.DialogResult.OK)
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.LanguageLCID);

                // Згоджуємся на PKI і «заповнюємо» відповідні поля з новоотриманих налаштувань для PKI
                PkiCipherCfg.LoadSettingsFromService(Settings.Default.DataBaseServiceUrl, Settings.Default, Settings.Default);

                FindOrderField.DefaultMatchingMode = Settings.Default.DefNamesMatchingMode;
                FindOrderField.ApplyPatternTrim = Settings.Default.ApplySearchPatternTrim;
            }
        }
    }
}
