/*
 * Drives dialogs of the signed-in client from end to end. Each test starts the program through
 * SignIn.RunProgram against the ServiceStandIn fixture, opens a dialog from FormMain's menu, and
 * checks the results both in the dialog's controls and directly on the service. RunMain routes
 * each window once: FormMain gets inMain posted and then closes, which ends the program; a TDialog
 * goes to onDialog; any other window is recorded as an error. Values seen in the callbacks are
 * captured in locals and asserted only after the program has returned, so no assert fires on the
 * UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BaseLib.ConfigOptionsEditor;
using BaseLib.DbMaintenance;
using BaseLib.RoleEditor;
using CRMClient2.Properties;
using ModelLayer;
using ProxyService;
using Xunit;
using static CRMClient2.Tests.SignIn;

namespace CRMClient2.Tests
{
    /// <summary>
    /// The Extension and Help dialogs, each opened through FormMain's menu in the signed-in program
    /// </summary>
    public class DialogsTests : IClassFixture<ServiceStandIn>
    {
        /// <summary>
        /// One service process serves every test of this class, so changes saved by one test remain
        /// for the next.
        /// </summary>
        private readonly ServiceStandIn _service;
        public DialogsTests(ServiceStandIn service) { _service = service; }

        /// <summary>
        /// Reads FormMain's private field of that name rather than searching the menu by text.
        /// </summary>
        private static ToolStripMenuItem MenuItem(Form main, string name) => Field<ToolStripMenuItem>(main, name);

        /// <summary>
        /// Runs the program signed in as <paramref name="login"/>; <paramref name="inMain"/> runs once
        /// in FormMain (its menu clicks open the dialogs) and then FormMain closes; each dialog of
        /// type TDialog goes once to <paramref name="onDialog"/> and is closed if still open. Any
        /// other window (an error) fails the test with its text.
        /// </summary>
        private void RunMain<TDialog>(string login, Action<Form> inMain, Action<TDialog> onDialog) where TDialog : Form
        {
            // no update check at start: under the test host it has no entry assembly
            bool updateOnStart = Settings.Default.UpdateOnAppStart;
            // The update check is switched off here and the previous value is written back after
            // the run.
            Settings.Default.UpdateOnAppStart = false;
            // RunUi hands every visible form over again every 300 ms, so seen stops a window that
            // stays open from being handled twice.
            var seen = new HashSet<Form>();
            var errors = new List<string>();
            RunProgram(_service.Url, form =>
            {
                if (!seen.Add(form))
                    return;
                // Posting inMain through BeginInvoke lets the timer tick return first. A menu
                // click that opens a modal dialog would otherwise block the tick, and that dialog
                // would never be handed over.
                if (form is FormMain)
                    form.BeginInvoke(new Action(() =>
                    {
                        try { inMain(form); }
                        catch (Exception ex) { errors.Add(ex.ToString()); }
                        // Closing FormMain after inMain ends Program.Main, which lets RunProgram
                        // return.
                        form.Close();
                    }));
                else
                {
                    try
                    {
                        // Any window that is not a TDialog is treated as an error report, and its
                        // title plus the text of any txtDetails control is recorded.
                        if (form is TDialog dialog) onDialog(dialog);
                        else errors.Add(form.Text + ": " + string.Join(" ", form.Controls.Find("txtDetails", true).Select(c => c.Text)));
                    }
                    catch (Exception ex) { errors.Add(ex.ToString()); }
                    // onDialog may already have closed the dialog by pressing OK or Cancel, so
                    // only a dialog that is still visible is closed.
                    if (form.Visible) form.Close();
                }
            }, login);
            Settings.Default.UpdateOnAppStart = updateOnStart;
            // Settings persist between runs, so the restored value is saved.
            Settings.Default.Save();
            // All errors gathered from the callbacks are joined into the failure message.
            Assert.True(errors.Count == 0, string.Join(Environment.NewLine, errors));
        }

        [Fact]
        public void RolesCredentials_ACredentialSwitchedOnAndOff_IsSeenByTheNextRead()
        {
            // These are nullable so that a callback which never ran fails Assert.True or
            // Assert.False instead of passing on a default value.
            bool? readOn = null, shownOn = null, readOff = null;
            RunMain<RoleCredentialForm>("supervisor", main => MenuItem(main, "menuExtensionRolesCredentials").PerformClick(), form =>
            {
                var roles = Find<ListBox>(form, "listRoles");
                var credentials = Find<CheckedListBox>(form, "listCredentials");
                // The test uses the last role and the first credential it lacks, so checking the
                // box is a real change. First throws if every credential is already checked.
                roles.SelectedIndex = roles.Items.Count - 1;
                var role = ((OfficialRole)roles.SelectedItem).OfficialRoleId;
                int index = Enumerable.Range(0, credentials.Items.Count).First(i => !credentials.GetItemChecked(i));
                int credential = ((Credential)credentials.Items[index]).CredentialId.Value;
                // Reads the role's credentials straight from the service session, bypassing the
                // dialog. A null answer counts as no credentials.
                Func<bool> read = () => (DataSetPager.Service.GetOfficialRoleCredentials(role).AsTask().Result ?? new int[0]).Contains(credential);

                // read() runs right after the check with no OK press, so the change must reach the
                // service as soon as the box is checked.
                credentials.SetItemChecked(index, true);
                readOn = read();
                // Selecting another role and then this one again reloads the checks, so shownOn
                // reflects what the dialog reads back rather than the click.
                roles.SelectedIndex = 0;
                roles.SelectedIndex = roles.Items.Count - 1;
                shownOn = credentials.GetItemChecked(index);
                // Unchecking returns the role to its starting state, and the final read must no
                // longer contain the credential.
                credentials.SetItemChecked(index, false);
                readOff = read();
            });

            Assert.True(readOn);
            Assert.True(shownOn);
            Assert.False(readOff);
        }

        [Fact]
        public void ConfigOptions_AChangeIsSavedOnOk_NotOnCancel()
        {
            List<byte> shown = new List<byte>(), read = new List<byte>();
            // The first opening of the dialog ends with Cancel and the second with OK.
            var buttons = new Queue<string>(new[] { "btnCancel", "btnOk" });
            RunMain<ConfigOptionsForm>("supervisor", main =>
            {
                // Each click opens the dialog modally, and the value is read from the service only
                // after it closes. Example: if 8 is shown, Cancel after raising it to 12 leaves
                // read[0] at 8; the second opening shows 8 again, and OK saves 12 into read[1].
                for (int i = 0; i < 2; i++)
                {
                    MenuItem(main, "configOptionsToolStripMenuItem").PerformClick();
                    read.Add(DataSetPager.Service.GetConfigOptions().AsTask().Result.MinPasswordLength);
                }
            }, form =>
            {
                var options = (ConfigOptions)Find<PropertyGrid>(form, "gridOptions").SelectedObject;
                shown.Add(options.MinPasswordLength);
                // The byte cast wraps any value above 251.
                options.MinPasswordLength = (byte)(options.MinPasswordLength + 4);
                Find<Button>(form, buttons.Dequeue()).PerformClick();
            });

            Assert.Equal(2, read.Count);
            Assert.Equal(shown[0], read[0]);
            // shown[1] equals read[0] only if Cancel saved nothing, so this checks the OK save
            // against the value shown.
            Assert.Equal(shown[1] + 4, read[1]);
        }

        [Fact]
        public void DbMaintenance_ASwitchedOffJobEnabledAndStarted_ShowsTheRunInItsLog()
        {
            string enabledBefore = null, enabledAfter = null, message = null;
            int logBefore = -1, logAfter = -1;
            RunMain<DbMaintenanceForm>("supervisor", main => MenuItem(main, "dBMaintenanceToolStripMenuItem").PerformClick(), form =>
            {
                // Tab 2 is selected as it stands; the tree and grids are found by name whatever
                // tab is shown.
                Find<TabControl>(form, "tabs").SelectedIndex = 2;
                var tree = Find<TreeView>(form, "treeJobs");
                var info = Find<DataGridView>(form, "gridJobInfo");
                var log = Find<DataGridView>(form, "gridJobLog");
                // Reads the value of the "Enabled" row of the info grid as text. Single throws if
                // that row is missing or appears twice.
                Func<string> enabled = () => info.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Enabled").Cells[1].Value.ToString();
                // Jobs sit one level below the tree's top nodes, each tagged with its
                // MaintenanceJobRegistry, and exactly one must be named CRM.Reindex.
                tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                    .Single(n => ((MaintenanceJobRegistry)n.Tag).JobName == "CRM.Reindex");
                enabledBefore = enabled();
                logBefore = log.Rows.Count;

                // After Enable the value must change from "0" to "1", and after Start the log must
                // grow by exactly one row.
                Find<Button>(form, "btnEnable").PerformClick();
                enabledAfter = enabled();
                Find<Button>(form, "btnStart").PerformClick();
                logAfter = log.Rows.Count;
                // The newest log entry is expected in row 0.
                message = ((MaintenanceJobLog)log.Rows[0].DataBoundItem).Message;
            });

            Assert.Equal("0", enabledBefore);
            Assert.Equal("1", enabledAfter);
            Assert.Equal(logBefore + 1, logAfter);
            Assert.Equal("Завдання виконано.", message);
        }

        [Theory]
        [InlineData("operator", false)]
        [InlineData("supervisor", true)]
        public void About_ShowsOperatorAndServiceVersions_MaintenanceOnlyForSupervisor(string login, bool maintenance)
        {
            bool? maintenanceShown = null;
            string operatorText = null;
            string[] versions = null;
            RunMain<AboutLib.AboutBox>(login, main =>
            {
                // Read before About is clicked: Available tells whether the maintenance item is
                // offered for this login.
                maintenanceShown = MenuItem(main, "dBMaintenanceToolStripMenuItem").Available;
                MenuItem(main, "menuHelpAbout").PerformClick();
            }, form =>
            {
                operatorText = Find<Label>(form, "labelOperator").Text;
                // Versions are matched by item text, and both the database and web versions must
                // appear.
                versions = Find<ListView>(form, "listVersions").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
            });

            Assert.Equal(maintenance, maintenanceShown);
            Assert.Equal("Оператор: " + login, operatorText);
            Assert.Contains("DBVersion", versions);
            Assert.Contains("WebVersion", versions);
        }
    }
}
