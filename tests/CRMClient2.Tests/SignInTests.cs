/*
 * Drives the desktop program against the ServiceStandIn fixture's URL and checks four sign-in
 * paths: a container password change followed by logout and a new sign-in, refused sign-ins that
 * keep the window open, a sign-in limited to changing an expired password, and a session that ends
 * on the service. Each test hands RunProgram (or RunUi) a handler that receives the program's
 * forms. The handler answers each form by its type and a local step counter or seen-set. The test
 * then asserts on what the handler recorded once the program returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using BaseLib;
using BaseLib.EntityDialogs;
using BelsaFen.PKI;
using CRMClient2.Properties;
using CustLib.PKI;
using LogonLib;
using ProxyService;
using Xunit;
using static CRMClient2.Tests.SignIn;

namespace CRMClient2.Tests
{
    /// <summary>
    /// xUnit's class fixture shares one ServiceStandIn instance among all tests of this class.
    /// </summary>
    public class SignInTests : IClassFixture<ServiceStandIn>
    {
        private readonly ServiceStandIn _service;
        public SignInTests(ServiceStandIn service) { _service = service; }

        /// <summary>
        /// Types the old password, puts the same new password into both the new and confirm boxes,
        /// and presses OK. The expired-password test calls it twice on one dialog and reads the
        /// refusal in between.
        /// </summary>
        private static void SetPasswords(Form dialog, string oldPassword, string newPassword)
        {
            Find<TextBox>(dialog, "edtOldPwd").Text = oldPassword;
            Find<TextBox>(dialog, "edtNewPwd").Text = Find<TextBox>(dialog, "edtConfirmPwd").Text = newPassword;
            Find<Button>(dialog, "btnOk").PerformClick();
        }

        /// <summary>
        /// Jobs 1, 6, 7: sign-in to the main window titled with the login; File > Change container
        /// password on the container signed in with; File > Logout and sign-in again, with the new
        /// container password; File > Exit ends the program.
        /// </summary>
        [Fact]
        public void Program_SignsIn_ChangesContainerPassword_LogoutSignsInAgain_ExitEnds()
        {
            // The test works on a fresh temp copy because the password change rewrites the
            // container it signed in with, as the assertion after the run shows. The finally block
            // deletes the copy.
            var container = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".p12");
            File.Copy(Pki("operator.p12"), container);
            var titles = new List<string>();
            // step orders the run: 0 is the first main window, 1 the change dialog, 2 the second
            // main window, 3 the sign-in window, 4 the third main window, and from 5 on nothing
            // acts.
            int step = 0;
            try
            {
                RunProgram(_service.Url, form =>
                {
                    // Only even steps below 6 act on a main window, so each one gets one menu
                    // command. step/2 picks 0, 1 or 2 from the names: change password at step 0,
                    // logout at step 2, exit at step 4.
                    if (form is FormMain && step % 2 == 0 && step < 6)
                    {
                        // The first main window is skipped, so titles holds the windows after the
                        // password change and after the second sign-in, hence the count of 2.
                        if (step > 0) titles.Add(form.Text);
                        Click(form, new[] { "menuFileChangeContainerPwd", "menuFileLogout", "menuFileExit" }[step / 2]);
                        step++;
                    }
                    else if (form is ChangeOperatorPwdForm && step == 1)
                    {
                        // The change dialog must offer the same container file the program signed
                        // in with.
                        Assert.Equal(container, Find<TextBox>(form, "edtContainer").Text);
                        SetPasswords(form, "operator-pwd", "new-container-pwd");
                        step++;
                    }
                    else if (form is LoginFormPKI && step == 3)
                    {
                        // After logout the sign-in window is given only the new container
                        // password.
                        Fill(form, containerPassword: "new-container-pwd");
                        step++;
                    }
                }, container: container);

                Assert.Equal(2, titles.Count);
                Assert.All(titles, title => Assert.StartsWith("operator - ", title));
                // After File > Exit no volatile storage instance is left.
                Assert.Null(VolatileStorage.Instance);
                // The old container password no longer opens the copy, which shows the change was
                // written to the file.
                using (var ctx = new CiXCtx())
                    Assert.False(ctx.Load(container, "operator-pwd").IsSuccessful);
            }
            finally
            {
                File.Delete(container);
            }
        }

        /// <summary>
        /// Job 2: a refused sign-in keeps the window open with the reason; Cancel gives null
        /// </summary>
        [Theory]
        [InlineData("operator.p12", "operator-pwd", "wrong-pass", "Невірний пароль оператора.")]
        [InlineData("revoked.p12", "revoked-pwd", "revoked-pass", "Сертифікат не належить оператору сервісу.")]
        [InlineData("operator.p12", "wrong-pwd", "operator-pass", "Ключовий контейнер не відкрито: перевірте файл контейнера та його пароль.")]
        public void RefusedSignIn_KeepsWindowWithReason_CancelGivesNull(string container, string containerPassword, string password, string reason)
        {
            // The three cases refuse a wrong operator password, a revoked certificate's container
            // and a wrong container password, each with its expected reason.
            UseService(_service.Url, container: Pki(container));
            // VolatileStorage is set up before the login controller runs and torn down in finally,
            // so the next test starts without it.
            VolatileStorage.InitializeAppVolatileStorage(Settings.Default, Settings.Default, Settings.Default, Settings.Default);
            try
            {
                PkiCipherCfg.LoadSettingsFromService(_service.Url, Settings.Default, Settings.Default);
                string shown = null;
                LoginContextPKI context = null;
                bool filled = false, returned = false;
                RunUi(() =>
                {
                    // context stays null unless Login returns one; returned shows that Login came
                    // back at all after Cancel.
                    context = new LoginControllerPKI(Settings.Default, Settings.Default, Settings.Default).Login();
                    returned = true;
                }, form =>
                {
                    // The handler is called again while the window stays open after the refusal.
                    // The first call fills in and submits the window; the second reads the refusal
                    // and cancels.
                    if (!filled)
                    {
                        filled = true;
                        Find<TextBox>(form, "edtContainerPwd").Text = containerPassword;
                        Find<TextBox>(form, "edtOperatorPwd").Text = password;
                        Find<Button>(form, "btnOk").PerformClick();
                        return;
                    }
                    shown = Find<Label>(form, "labelRefusal").Text;
                    Find<Button>(form, "btnCancel").PerformClick();
                });

                Assert.Equal(reason, shown);
                Assert.True(returned);
                // Cancel after a refusal makes Login return null.
                Assert.Null(context);
            }
            finally
            {
                VolatileStorage.Deinitialize();
            }
        }

        /// <summary>
        /// Job 2 and 5: an expired password signs in for the change only; the change (a wrong
        /// current password refused first) leads to sign-in with the new password
        /// </summary>
        [Fact]
        public void PwdChangeOnly_ChangesPassword_ThenSignsInWithTheNewOne()
        {
            // The supervisor's password is 60 days old: a 30-day limit expires it
            Session(_service.Url, "supervisor");
            // Task.Run keeps the service's async call off the calling thread while .Result blocks
            // for its answer.
            var options = Task.Run(() => DataSetPager.Service.GetConfigOptions().AsTask()).Result;
            // With a 30-day limit the supervisor's 60-day-old password counts as expired.
            options.PasswordTimeout = 30;
            Task.Run(() => DataSetPager.Service.SetConfigOptions(options).AsTask()).Wait();
            // The configuration session's storage is cleared here, so the program run below signs
            // in on its own.
            VolatileStorage.Deinitialize();

            string refusal = null, title = null;
            var handled = new HashSet<Form>();
            RunProgram(_service.Url, form =>
            {
                // A form already handled is ignored, so each window gets one answer.
                if (!handled.Add(form)) return;
                if (form is ChangeOperatorPwdForm)
                {
                    // A wrong current password is tried first and its refusal is read from the
                    // same dialog. The correct one then completes the change.
                    SetPasswords(form, "wrong-pass", "supervisor-new");
                    refusal = Find<Label>(form, "labelRefusal").Text;
                    SetPasswords(form, "supervisor-pass", "supervisor-new");
                }
                else if (form is LoginFormPKI)
                    Fill(form, "supervisor", "supervisor-new");
                else if (form is FormMain)
                {
                    // The main window is reached only after signing in with the new password; its
                    // title must begin with the login.
                    title = form.Text;
                    form.Close();
                }
                else
                    form.Close();   // the warning that the password has expired
            }, "supervisor");

            Assert.Equal("Невірний пароль оператора.", refusal);
            Assert.StartsWith("supervisor - ", title);
        }

        /// <summary>
        /// Job 13: a call on an expired session brings the sign-in window back; Cancel ends the program
        /// </summary>
        [Fact]
        public void ExpiredSession_BringsSignInBack()
        {
            int mainWindows = 0;
            bool signInAgain = false;
            var handled = new HashSet<Form>();
            // A main window triggers the expired-session path. Any other form is closed, which
            // cancels the renewed sign-in and ends the program.
            RunProgram(_service.Url, form =>
            {
                if (!handled.Add(form)) return;
                if (form is FormMain)
                {
                    // A count above 1 would mean the main window came back after the sign-in was
                    // cancelled.
                    mainWindows++;
                    // The session ends on the service; the refresh (F5) meets it
                    Task.Run(() => DataSetPager.Service.CloseUserSession().AsTask()).Wait();
                    // F5 makes the view call the service, where the ended session brings back the
                    // sign-in window.
                    PostKey(form, Keys.F5);
                }
                else
                {
                    // |= keeps the flag true once any handled form is the sign-in window.
                    signInAgain |= form is LoginFormPKI;
                    form.Close();
                }
            });

            Assert.Equal(1, mainWindows);
            Assert.True(signInAgain);
            // Cancelling the renewed sign-in ends the program with no volatile storage instance
            // left.
            Assert.Null(VolatileStorage.Instance);
        }
    }
}
