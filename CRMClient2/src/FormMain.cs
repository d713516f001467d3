/*
 * Main application window: it creates one tab for each view the logged-in operator's credentials
 * allow, and it passes key presses and refreshes to the view in the selected tab. The constructor
 * order matters: it lays out the controls, sets the title, fills the tab images, builds the
 * permitted tabs from the static credential table, sets up the supervisor menus and the audit
 * state, and only then wires the events and refreshes once. In audit mode, the combo box choice
 * and the actualOn time are combined into an AuditEntityViewFilter. The filter is kept in
 * VolatileStorage and sent to the server only when it differs from the stored one.
 */
using BaseLib;
using BaseLib.AppCredentials;
using BaseLib.ConfigOptionsEditor;
using BaseLib.DbMaintenance;
using BaseLib.EntityDialogs;
using BaseLib.History;
using BaseLib.Navigate;
using BaseLib.ReloginInitiator;
using BaseLib.RoleEditor;
using BaseLib.ViewControls;
using DataAccessLayer;
using MelnoLix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CRMClient2
{
    /// <summary>
    /// CloseMainForm is the public member through which other code can close this window.
    /// </summary>
    public class FormMain : Form, IMainForm
    {
        /// <summary>
        /// Pokud je požadován historický pohled v některé hodině (minutě, sekundě),
        /// pak je tato volatilní proměnná setována. Je-li null, časový posun neprobíhá.
        /// </summary>
        private DateTime? actualOn;

        private System.ComponentModel.IContainer components = null;
        private MenuStrip menuMajor;
        private ToolStripMenuItem menuFile;
        private ToolStripMenuItem menuFileOptions;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem menuFileExit;
        private ToolStripMenuItem menuHelp;
        private ToolStripMenuItem menuHelpAbout;
        private TabControl tabControlViews;
        private ToolStripMenuItem menuFileChangePwd;
        private ToolStripMenuItem menuFileLogout;
        private ToolStripMenuItem menuExtension;
        private ToolStripMenuItem menuExtensionRolesCredentials;
        private ToolStripMenuItem menuHelpUpdate;
        private ToolStripMenuItem menuFileChangeContainerPwd;
        private ToolStripMenuItem configOptionsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem dBMaintenanceToolStripMenuItem;
        private ToolStripMenuItem auditToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolStrip toolStripAudit;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox comboAuditViewDeleted;
        private ToolStripDropDownButton actualOnToolStripDropDownButton;
        private ToolStripMenuItem selectTimeToolStripMenuItem;
        private ToolStripMenuItem nowToolStripMenuItem;

        private void SetApplicationHeader()
        {
            var appAssembly = Assembly.GetExecutingAssembly();
            Text = string.Format("{0} - {1} ({2})",
                VolatileStorage.Instance.LoginContext.CurrentOperator.Login, Properties.Resources.MainWindowTitle,
                appAssembly.GetName().Version.ToString());
        }

        public FormMain()
        {
            InitializeComponent();

            SetApplicationHeader();

            // The image list is created and filled before FillGUI adds any tabs.
            tabControlViews.ImageList = new ImageList();
            ViewTabHelper.InitializeTabImageList(tabControlViews.ImageList);

            var isSuperVisor = VolatileStorage.Instance.LoginContext.CurrentOperator.Supervisor;
            // The credential flags depend on both the operator's role and the supervisor flag;
            // FillGUI uses them to decide which tabs exist.
            var rolesCred = AppCredentialsMapping.GetRolesCredential(VolatileStorage.Instance.LoginContext.CurrentOperatorRole, isSuperVisor);
            FillGUI(rolesCred, tabControlViews);

            //nastaveni systemovych menu pro superrole
            dBMaintenanceToolStripMenuItem.Visible = isSuperVisor;
            auditToolStripMenuItem.Visible = isSuperVisor;

            // This must come before the audit check below. Setting index 0 fires
            // comboAuditViewDeleted_SelectedIndexChanged, so the filter is built once here. It
            // also means a CheckedChanged raised below finds a valid index instead of the -1
            // that would reach the default branch.
            comboAuditViewDeleted.SelectedIndex = 0;

            // If storage says audit mode is on, setting Checked from its default false raises
            // CheckedChanged. That handler writes the same value back, shows the toolbar and
            // builds the filter. If audit mode is off, no event fires.
            var isInAuditMode = BaseLib.VolatileStorage.Instance.IsAuditMode;
            auditToolStripMenuItem.Checked = isInAuditMode;
            toolStripAudit.Visible = isInAuditMode;


            // The handlers are wired only after the tabs exist, so any selection changes while
            // FillGUI adds tabs cause no refresh. The single explicit refresh below covers the
            // first tab. KeyPreview lets the form see keys before the focused control does, so
            // hotkeys reach the view.
            this.FormClosing += new FormClosingEventHandler(FormMain_FormClosing);
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(FormMain_KeyDown);
            this.tabControlViews.SelectedIndexChanged += new EventHandler(tabControlViews_SelectedIndexChanged);

            RereshCurrentView();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Pairs one credential flag with the factory that adds the matching tab.
        /// </summary>
        private class CredentialViewRelation
        {
            public AppCredentials DependendCredential { get; private set; }
            public AddTabDelegate TabFactoryMethod { get; private set; }

            public CredentialViewRelation(AppCredentials dependedCred, AddTabDelegate factoryMethod)
            {
                this.DependendCredential = dependedCred;
                this.TabFactoryMethod = factoryMethod;
            }
        }
        /// <summary>
        /// Adds a tab to the given control and returns the ViewNavTable placed in it.
        /// </summary>
        private delegate ViewNavTable AddTabDelegate(TabControl control);
        /// <summary>
        /// Static table shared by all instances. FillGUI walks it in list order, so this order is
        /// the order in which tabs are added.
        /// </summary>
        static List<CredentialViewRelation> _guiViewCredRel = new List<CredentialViewRelation>()
                {
                    new CredentialViewRelation(AppCredentials.ViewPhysicalPerson, ViewTabHelper.AddTabPhysicalPerson),
                    new CredentialViewRelation(AppCredentials.ViewOfficialPerson, ViewTabHelper.AddTabOfficialPerson),
                    new CredentialViewRelation(AppCredentials.ViewOrgDecree, ViewTabHelper.AddTabOrgDecree),//ViewOrgDecree
                    new CredentialViewRelation(AppCredentials.ViewOrgPosition, ViewTabHelper.AddTabOrgPos),//ViewOrgPosition
                    new CredentialViewRelation(AppCredentials.ViewOrgUnit, ViewTabHelper.AddTabOrgUnit),//ViewOrgUnit
                    new CredentialViewRelation(AppCredentials.ViewOrgRole, ViewTabHelper.AddTabOrgRole),//ViewOrgRole
                    new CredentialViewRelation(AppCredentials.ViewOrg, ViewTabHelper.AddTabOrganization),
                    new CredentialViewRelation(AppCredentials.ViewPkiEndEntity, ViewTabHelper.AddTabPkiEndEntitty),//ViewPkiEndEntity
                    new CredentialViewRelation(AppCredentials.ViewKeysDev, ViewTabHelper.AddTabKeysDev),
                    new CredentialViewRelation(AppCredentials.ViewDeferredJob, ViewTabHelper.AddTabDeferredStaffJob),//ViewDeferredJob
                    new CredentialViewRelation(AppCredentials.ViewCertLink, ViewTabHelper.AddTabCertificateLink),
                    new CredentialViewRelation(AppCredentials.ViewCAActionHist, ViewTabHelper.AddTabCAActionsHistory), //ViewCAActionHist
                    new CredentialViewRelation(AppCredentials.ViewOperator, ViewTabHelper.AddTabOperator), //ViewOperator
                    new CredentialViewRelation(AppCredentials.ViewRA, ViewTabHelper.AddTabRAOffice) //ViewRA
                };

        /// <summary>
        /// Collects the views created by FillGUI, in the same order as their tabs.
        /// </summary>
        private List<ViewNavTable> _viewRegister = new List<ViewNavTable>();

        private void FillGUI(AppCredentials credentials, TabControl tabControl)
        {
            foreach (var credItem in _guiViewCredRel)
            {
                // HasFlag is true only when every bit of the required credential is present. For
                // example, credentials holding only ViewOrg and ViewOperator produce exactly those
                // two tabs.
                if (credentials.HasFlag(credItem.DependendCredential))
                {
                    var view = credItem.TabFactoryMethod(tabControl);
                    _viewRegister.Add(view);
                }
            }

        }


        /// <summary>
        /// Returns the first ViewNavTable among the direct child controls of the selected tab. It
        /// returns false when there are no tabs, no selection, or no such child; nested controls
        /// are not searched.
        /// </summary>
        private bool GetViewByTab(out ViewNavTable view)
        {
            if (tabControlViews.TabCount > 0 && tabControlViews.SelectedIndex >= 0)
            {
                var controls =
                    tabControlViews.SelectedTab.Controls
                    .Cast<Control>()
                    .Where(item => (item is ViewNavTable));
                if (controls.Count() > 0)
                {
                    view = controls.First() as ViewNavTable;
                    // After the `is` filter the cast cannot yield null, so this returns true.
                    return view != null;
                }
            }
            view = null;
            return false;
        }

        private void RereshCurrentView()
        {
            ViewNavTable view;
            if(GetViewByTab(out view))
            {
                // Reloads the data of the visible view only; other tabs are not refreshed until
                // they are selected.
                view.Navigator.Refresh();
            }
        }

        void tabControlViews_SelectedIndexChanged(object sender, EventArgs e)
        {
            RereshCurrentView();
        }

        /// <summary>
        /// Every key pressed anywhere in the form goes to the selected view, because KeyPreview is
        /// set in the constructor.
        /// </summary>
        void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            ViewNavTable view;
            if(GetViewByTab(out view))
            {
                view.ProcessHotKey(e);
            }
        }

        private void menuFileOptions_Click(object sender, EventArgs e)
        {
            Program.ShowAppConfig(sender, e);

            // The selected view is refreshed after ShowAppConfig returns, whatever the dialog's
            // outcome.
            RereshCurrentView();
        }

        private void menuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuHelpAbout_Click(object sender, EventArgs e)
        {
            using AboutLib.AboutBox box = new AboutLib.AboutBox(Assembly.GetExecutingAssembly(), VolatileStorage.Instance.LoginContext);
            box.ShowDialog(this);
        }

        private void menuFileChangePwd_Click(object sender, EventArgs e)
        {
            ChangeOperatorPwdForm.ChangeCurrentOperatorPassword();
        }

        private void menuFileLogout_Click(object sender, EventArgs e)
        {
            // Logging out is handled entirely by the relogin mechanism, with an Undefined reason.
            ReloginInitiator.InitiateRelogin(BaseLib.ReloginInitiator.ReloginReason.Undefined);
        }

        public void CloseMainForm()
        {
            Close();
        }

        private void menuExtensionRolesCredentials_Click(object sender, EventArgs e)
        {
            RoleCredentialHelper.EditRoleCredential();
        }

        private void menuHelpUpdate_Click(object sender, EventArgs e)
        {
            Program.RunUpdater(this, true);
        }

        private void menuFileChangeContainerPwd_Click(object sender, EventArgs e)
        {
            ChangeOperatorPwdForm.ChangeContainerPassword();
        }

        private void configOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigOptionsForm.EditConfigOptions();
        }

        private void dBMaintenanceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using var frmDbMaintenance = new DbMaintenanceForm();
            frmDbMaintenance.ShowDialog(this);
        }

        /// <summary>
        /// CheckOnClick toggles Checked before this runs. Storage must be updated first, because
        /// UpdateAuditEntityViewFilter reads IsAuditMode from VolatileStorage, not from this menu
        /// item.
        /// </summary>
        private void auditToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            var isInAuditMode = auditToolStripMenuItem.Checked;
            VolatileStorage.Instance.IsAuditMode = isInAuditMode;

            toolStripAudit.Visible = isInAuditMode;

            UpdateAuditEntityViewFilter();
        }

        private void comboAuditViewDeleted_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateAuditEntityViewFilter();
        }

        /// <summary>
        /// bere parametry z GUI synchronizuje filtr a refreshuje view
        /// </summary>
        private void UpdateAuditEntityViewFilter()
        {
            AuditEntityViewFilter newFilter;
            if (!VolatileStorage.Instance.IsAuditMode)
            {
                newFilter = null;
            }
            else
            {
                newFilter = new AuditEntityViewFilter();

                // This relies on the item order loaded from resources: 0 shows actual records
                // only, 1 shows deleted only (IncludeActual false, IncludeDeleted true), and 2
                // shows both. Any other index, including -1, throws.
                switch (comboAuditViewDeleted.SelectedIndex) 
                    {
                    case 0:
                        {
                            newFilter.IncludeActual = true;
                            newFilter.IncludeDeleted = false;
                            break;
                        }
                    case 1:
                        {
                            newFilter.IncludeActual = false;
                            newFilter.IncludeDeleted = true;
                            break;
                        }
                    case 2:
                        {
                            newFilter.IncludeActual = true;
                            newFilter.IncludeDeleted = true;
                            break;
                        }
                    default:
                        throw new NotImplementedException();
                }
                newFilter.ActualOn = actualOn;

                // Exactly one of Now and Select time is checked. The button shows the chosen time
                // as day.month.year and 24-hour time, or the Now item's text when no time is set.
                nowToolStripMenuItem.Checked = !actualOn.HasValue;
                selectTimeToolStripMenuItem.Checked = actualOn.HasValue;

                actualOnToolStripDropDownButton.Text = actualOn?.ToString("dd.MM.yyyy HH:mm:ss") ?? nowToolStripMenuItem.Text;
            }

            // Two nulls compare equal, so turning audit mode off twice does nothing. Any other
            // comparison uses AuditEntityViewFilter's Equals.
            var auditFilterChanged = !object.Equals(newFilter, VolatileStorage.Instance.AuditEntityViewFilter);
            if (auditFilterChanged)
            {
                //nastav na serveru
                AsyncOpLib.SimpleAsync.Execute(() =>
                    ProxyService.DataSetPager.Service.SetAuditEntityViewFilter(newFilter));

                // The local copy is replaced after the server call is handed to
                // SimpleAsync.Execute, so the next comparison is made against this filter.
                VolatileStorage.Instance.AuditEntityViewFilter = newFilter;
                RereshCurrentView();
            }
        }

        private void nowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the time returns the filter to the current state; the change is applied
            // only if the resulting filter differs from the stored one.
            actualOn = null;
            UpdateAuditEntityViewFilter();
        }

        private void selectTimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The picker starts at the previously chosen time, or at the local current time if
            // none is set. Cancelling leaves both the time and the filter unchanged.
            using var frm = new PickTimeForm() { Time = actualOn?? DateTime.Now };
            frm.StartPosition= FormStartPosition.Manual;
            //naviguj dialog tak, aby zobrazil nad místem, kde se nachází kurzor
            var mousePos = Cursor.Position;
            // Manual start position places the dialog's top-left corner at the cursor's screen
            // position.
            frm.Left = mousePos.X;
            frm.Top = mousePos.Y;

            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                actualOn = frm.Time;
                UpdateAuditEntityViewFilter();
            }
        }

        /// <summary>
        /// Disposes the designer component container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: texts, sizes and the three audit combo items come from the form's
        /// resources. The order of those combo items must match the switch in
        /// UpdateAuditEntityViewFilter. The audit menu item is set to CheckOnClick, which is what
        /// raises its CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuMajor = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileChangePwd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileChangeContainerPwd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileLogout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtension = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtensionRolesCredentials = new System.Windows.Forms.ToolStripMenuItem();
            this.configOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dBMaintenanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.auditToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuHelpUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControlViews = new System.Windows.Forms.TabControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.toolStripAudit = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.comboAuditViewDeleted = new System.Windows.Forms.ToolStripComboBox();
            this.actualOnToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.selectTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMajor.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.toolStripAudit.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMajor
            // 
            this.menuMajor.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.menuMajor, "menuMajor");
            this.menuMajor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuExtension,
            this.menuHelp});
            this.menuMajor.Name = "menuMajor";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileOptions,
            this.menuFileChangePwd,
            this.menuFileChangeContainerPwd,
            this.toolStripSeparator3,
            this.menuFileLogout,
            this.menuFileExit});
            this.menuFile.Name = "menuFile";
            resources.ApplyResources(this.menuFile, "menuFile");
            // 
            // menuFileOptions
            // 
            this.menuFileOptions.Image = global::CRMClient2.Properties.Resources.settings2;
            this.menuFileOptions.Name = "menuFileOptions";
            resources.ApplyResources(this.menuFileOptions, "menuFileOptions");
            this.menuFileOptions.Click += new System.EventHandler(this.menuFileOptions_Click);
            // 
            // menuFileChangePwd
            // 
            this.menuFileChangePwd.Image = global::CRMClient2.Properties.Resources.password;
            this.menuFileChangePwd.Name = "menuFileChangePwd";
            resources.ApplyResources(this.menuFileChangePwd, "menuFileChangePwd");
            this.menuFileChangePwd.Click += new System.EventHandler(this.menuFileChangePwd_Click);
            // 
            // menuFileChangeContainerPwd
            // 
            this.menuFileChangeContainerPwd.Image = global::CRMClient2.Properties.Resources.keypassword;
            this.menuFileChangeContainerPwd.Name = "menuFileChangeContainerPwd";
            resources.ApplyResources(this.menuFileChangeContainerPwd, "menuFileChangeContainerPwd");
            this.menuFileChangeContainerPwd.Click += new System.EventHandler(this.menuFileChangeContainerPwd_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // menuFileLogout
            // 
            this.menuFileLogout.Image = global::CRMClient2.Properties.Resources.logout;
            this.menuFileLogout.Name = "menuFileLogout";
            resources.ApplyResources(this.menuFileLogout, "menuFileLogout");
            this.menuFileLogout.Click += new System.EventHandler(this.menuFileLogout_Click);
            // 
            // menuFileExit
            // 
            this.menuFileExit.Image = global::CRMClient2.Properties.Resources.exit;
            this.menuFileExit.Name = "menuFileExit";
            resources.ApplyResources(this.menuFileExit, "menuFileExit");
            this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
            // 
            // menuExtension
            // 
            this.menuExtension.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuExtensionRolesCredentials,
            this.configOptionsToolStripMenuItem,
            this.dBMaintenanceToolStripMenuItem,
            this.auditToolStripMenuItem});
            this.menuExtension.Name = "menuExtension";
            resources.ApplyResources(this.menuExtension, "menuExtension");
            // 
            // menuExtensionRolesCredentials
            // 
            this.menuExtensionRolesCredentials.Image = global::CRMClient2.Properties.Resources.users;
            this.menuExtensionRolesCredentials.Name = "menuExtensionRolesCredentials";
            resources.ApplyResources(this.menuExtensionRolesCredentials, "menuExtensionRolesCredentials");
            this.menuExtensionRolesCredentials.Click += new System.EventHandler(this.menuExtensionRolesCredentials_Click);
            // 
            // configOptionsToolStripMenuItem
            // 
            this.configOptionsToolStripMenuItem.Image = global::CRMClient2.Properties.Resources.settings;
            this.configOptionsToolStripMenuItem.Name = "configOptionsToolStripMenuItem";
            resources.ApplyResources(this.configOptionsToolStripMenuItem, "configOptionsToolStripMenuItem");
            this.configOptionsToolStripMenuItem.Click += new System.EventHandler(this.configOptionsToolStripMenuItem_Click);
            // 
            // dBMaintenanceToolStripMenuItem
            // 
            this.dBMaintenanceToolStripMenuItem.Image = global::CRMClient2.Properties.Resources.DatabaseProperty_16x;
            this.dBMaintenanceToolStripMenuItem.Name = "dBMaintenanceToolStripMenuItem";
            resources.ApplyResources(this.dBMaintenanceToolStripMenuItem, "dBMaintenanceToolStripMenuItem");
            this.dBMaintenanceToolStripMenuItem.Click += new System.EventHandler(this.dBMaintenanceToolStripMenuItem_Click);
            // 
            // auditToolStripMenuItem
            // 
            this.auditToolStripMenuItem.CheckOnClick = true;
            this.auditToolStripMenuItem.Image = global::CRMClient2.Properties.Resources.DatabaseAuditSpecification_16x;
            this.auditToolStripMenuItem.Name = "auditToolStripMenuItem";
            resources.ApplyResources(this.auditToolStripMenuItem, "auditToolStripMenuItem");
            this.auditToolStripMenuItem.CheckedChanged += new System.EventHandler(this.auditToolStripMenuItem_CheckedChanged);
            // 
            // menuHelp
            // 
            this.menuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuHelpUpdate,
            this.toolStripSeparator1,
            this.menuHelpAbout});
            this.menuHelp.Name = "menuHelp";
            resources.ApplyResources(this.menuHelp, "menuHelp");
            // 
            // menuHelpUpdate
            // 
            this.menuHelpUpdate.Image = global::CRMClient2.Properties.Resources.updates;
            this.menuHelpUpdate.Name = "menuHelpUpdate";
            resources.ApplyResources(this.menuHelpUpdate, "menuHelpUpdate");
            this.menuHelpUpdate.Click += new System.EventHandler(this.menuHelpUpdate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // menuHelpAbout
            // 
            this.menuHelpAbout.Image = global::CRMClient2.Properties.Resources.help;
            this.menuHelpAbout.Name = "menuHelpAbout";
            resources.ApplyResources(this.menuHelpAbout, "menuHelpAbout");
            this.menuHelpAbout.Click += new System.EventHandler(this.menuHelpAbout_Click);
            // 
            // tabControlViews
            // 
            resources.ApplyResources(this.tabControlViews, "tabControlViews");
            this.tabControlViews.Multiline = true;
            this.tabControlViews.Name = "tabControlViews";
            this.tabControlViews.SelectedIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.menuMajor, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.toolStripAudit, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // toolStripAudit
            // 
            this.toolStripAudit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripAudit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.comboAuditViewDeleted,
            this.actualOnToolStripDropDownButton});
            resources.ApplyResources(this.toolStripAudit, "toolStripAudit");
            this.toolStripAudit.Name = "toolStripAudit";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // comboAuditViewDeleted
            // 
            resources.ApplyResources(this.comboAuditViewDeleted, "comboAuditViewDeleted");
            this.comboAuditViewDeleted.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboAuditViewDeleted.Items.AddRange(new object[] {
            resources.GetString("comboAuditViewDeleted.Items"),
            resources.GetString("comboAuditViewDeleted.Items1"),
            resources.GetString("comboAuditViewDeleted.Items2")});
            this.comboAuditViewDeleted.Name = "comboAuditViewDeleted";
            this.comboAuditViewDeleted.SelectedIndexChanged += new System.EventHandler(this.comboAuditViewDeleted_SelectedIndexChanged);
            // 
            // actualOnToolStripDropDownButton
            // 
            this.actualOnToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.selectTimeToolStripMenuItem,
            this.nowToolStripMenuItem});
            this.actualOnToolStripDropDownButton.Image = global::CRMClient2.Properties.Resources.DateTimePicker_16x;
            resources.ApplyResources(this.actualOnToolStripDropDownButton, "actualOnToolStripDropDownButton");
            this.actualOnToolStripDropDownButton.Name = "actualOnToolStripDropDownButton";
            // 
            // selectTimeToolStripMenuItem
            // 
            this.selectTimeToolStripMenuItem.Image = global::CRMClient2.Properties.Resources.TimePicker_16x;
            this.selectTimeToolStripMenuItem.Name = "selectTimeToolStripMenuItem";
            resources.ApplyResources(this.selectTimeToolStripMenuItem, "selectTimeToolStripMenuItem");
            this.selectTimeToolStripMenuItem.Click += new System.EventHandler(this.selectTimeToolStripMenuItem_Click);
            // 
            // nowToolStripMenuItem
            // 
            this.nowToolStripMenuItem.Name = "nowToolStripMenuItem";
            resources.ApplyResources(this.nowToolStripMenuItem, "nowToolStripMenuItem");
            this.nowToolStripMenuItem.Click += new System.EventHandler(this.nowToolStripMenuItem_Click);
            // 
            // FormMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlViews);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "FormMain";
            this.menuMajor.ResumeLayout(false);
            this.menuMajor.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.toolStripAudit.ResumeLayout(false);
            this.toolStripAudit.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
