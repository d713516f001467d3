/*
 * Shows database maintenance data for a supervisor. Server sizes, space use, index fragmentation
 * and the common log are loaded once when the form is built. A job tree drives a second set of
 * tabs: each selection calls ShowSelectedJob, which clears the job details, reloads them from the
 * service for a real job and toggles the job buttons. The enable, disable, start and refresh
 * actions each end by calling ShowSelectedJob again. Every service call blocks the window thread
 * until it returns.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using MelnoLix;
using ModelLayer;
using ProxyService;

namespace BaseLib.DbMaintenance
{
    /// <summary>
    /// Обслуговування бази даних (для супервізора): розміри бази і зайняте місце, стан індексів,
    /// завдання обслуговування з їхніми відомостями, журналом і розкладом
    /// </summary>
    public class DbMaintenanceForm : Form
    {
        private TabControl tabs;
        private DataGridView gridServerSizes;
        private DataGridView gridSpaceUsed;
        private DataGridView gridIndexes;
        private DataGridView gridCommonLog;
        private TreeView treeJobs;
        private Button btnEnable;
        private Button btnDisable;
        private Button btnStart;
        private Button btnRefresh;
        private TabControl tabsJob;
        private DataGridView gridJobInfo;
        private DataGridView gridJobLog;
        private DataGridView gridJobSchedule;
        private Button btnClose;

        public DbMaintenanceForm()
        {
            InitializeComponent();

            var service = DataSetPager.Service;
            gridServerSizes.DataSource = service.srvGetDbServerSizes().AsTask().GetAwaiter().GetResult();
            gridSpaceUsed.DataSource = service.srvGetDbSpaceUsed().AsTask().GetAwaiter().GetResult();
            gridIndexes.DataSource = service.srvGetIndexesFragmentation().AsTask().GetAwaiter().GetResult();
            gridCommonLog.DataSource = service.srvGetCommonMaintenanceLog().AsTask().GetAwaiter().GetResult();
            // A null job list is treated as empty, which leaves the tree blank. ShowSelectedJob
            // then runs with nothing selected, so the buttons start disabled.
            FillJobTree(service.srvGetVisibleMaintenanceJobs().AsTask().GetAwaiter().GetResult() ?? new MaintenanceJobRegistry[0]);
            ShowSelectedJob();
        }

        /// <summary>
        /// Групи завдань (код із нульовим молодшим байтом) — вузли першого рівня, завдання
        /// групи — під ними
        /// </summary>
        private void FillJobTree(MaintenanceJobRegistry[] jobs)
        {
            // Groups are added first so that each job's lookup by group name can find them.
            foreach (var job in jobs.Where(j => j.IsRootNode))
                treeJobs.Nodes.Add(new TreeNode(job.ToString()) { Tag = job, Name = job.JobCode.ToString() });
            foreach (var job in jobs.Where(j => !j.IsRootNode))
            {
                // Example: code 0x0203 masks to 0x0200, decimal 512, which matches the group node
                // named "512". A job whose group is missing is added at top level.
                var group = treeJobs.Nodes.Find((job.JobCode & 0xff00).ToString(), false);
                var nodes = group.Length > 0 ? group[0].Nodes : treeJobs.Nodes;
                nodes.Add(new TreeNode(job.ToString()) { Tag = job, ToolTipText = job.FullDisplayName });
            }
            treeJobs.ExpandAll();
        }

        /// <summary>
        /// Вибране завдання; null, коли вибрано групу або нічого
        /// </summary>
        private MaintenanceJobRegistry SelectedJob
        {
            get
            {
                var job = treeJobs.SelectedNode?.Tag as MaintenanceJobRegistry;
                // Group nodes also carry root-job registries in Tag, so they are excluded here.
                return job != null && !job.IsRootNode ? job : null;
            }
        }

        private void ShowSelectedJob()
        {
            var job = SelectedJob;
            // The buttons stay disabled while no job is selected, which is what lets the click
            // handlers read SelectedJob.JobCode without a null check.
            btnEnable.Enabled = btnDisable.Enabled = btnStart.Enabled = btnRefresh.Enabled = job != null;
            // Old details are cleared before the early return, so a previous job's data does not
            // stay visible once a group is selected.
            gridJobInfo.Rows.Clear();
            gridJobLog.DataSource = null;
            gridJobSchedule.DataSource = null;
            if (job == null)
                return;

            var service = DataSetPager.Service;
            var jobId = new IMelnoLix.JobId(job.JobCode);
            // Each info object adds one row per DataMember property of MaintenanceJobInfo, so two
            // info objects give two runs of the same property names. A null result adds nothing.
            foreach (var info in service.srvGetMaintenanceJobInfo(jobId).AsTask().GetAwaiter().GetResult() ?? new MaintenanceJobInfo[0])
                foreach (var property in typeof(MaintenanceJobInfo).GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute), true)))
                    gridJobInfo.Rows.Add(property.Name, property.GetValue(info, null));
            gridJobLog.DataSource = service.srvGetMaintenanceJobLog(jobId).AsTask().GetAwaiter().GetResult();
            gridJobSchedule.DataSource = service.srvGetMaintenanceJobSchedule(jobId).AsTask().GetAwaiter().GetResult();
        }

        private void treeJobs_AfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelectedJob();
        }

        private void EnableJob(bool enabled)
        {
            var request = new IMelnoLix.srvEnableMaintenanceJobRequest(enabled, new IMelnoLix.JobId(SelectedJob.JobCode));
            // A false Value from the service shows a warning; the details are reloaded either way.
            if (!DataSetPager.Service.srvEnableMaintenanceJob(request).AsTask().GetAwaiter().GetResult().Value)
                MessageBox.Show(this, enabled ? "Завдання не вдалося увімкнути." : "Завдання не вдалося вимкнути.", Text,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ShowSelectedJob();
        }

        private void btnEnable_Click(object sender, EventArgs e)
        {
            EnableJob(true);
        }

        private void btnDisable_Click(object sender, EventArgs e)
        {
            EnableJob(false);
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            var service = DataSetPager.Service;
            if (!service.srvStartMaintenanceJob(new IMelnoLix.JobId(SelectedJob.JobCode)).AsTask().GetAwaiter().GetResult().Value)
                MessageBox.Show(this, "Завдання не запущено: його вимкнено або не знайдено.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ShowSelectedJob();
            // The common log is reloaded here as well, because otherwise it is filled only in the
            // constructor.
            gridCommonLog.DataSource = service.srvGetCommonMaintenanceLog().AsTask().GetAwaiter().GetResult();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            ShowSelectedJob();
        }

        /// <summary>
        /// Таблиця лише для читання; колонки — властивості рядків, без службових властивостей Model
        /// </summary>
        private static DataGridView NewGrid(string name)
        {
            var grid = new DataGridView
            {
                Name = name, Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            // Mono міряє колонки лише видимої таблиці: таблицю іншої вкладки міряємо, коли її показано
            grid.VisibleChanged += (sender, e) =>
            {
                if (grid.Visible)
                    grid.AutoResizeColumns();
            };
            grid.DataBindingComplete += (sender, e) =>
            {
                // Runs after every rebinding, since the grid regenerates its columns from the new
                // source and would show these two columns again.
                foreach (var column in new[] { "NavigatorIndex", "EntityId" })
                    if (grid.Columns.Contains(column))
                        grid.Columns[column].Visible = false;
            };
            return grid;
        }

        /// <summary>
        /// Wraps a control in a new tab page; the grids dock Fill, so they take the whole page.
        /// </summary>
        private static TabPage NewPage(string text, Control content)
        {
            var page = new TabPage(text);
            page.Controls.Add(content);
            return page;
        }

        /// <summary>
        /// Each Fill control is added before the Top or Bottom control beside it. WinForms docks
        /// later-added controls first, so the label, button strip or bottom panel takes its edge
        /// and the Fill control gets the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            gridServerSizes = NewGrid("gridServerSizes");
            gridSpaceUsed = NewGrid("gridSpaceUsed");
            gridIndexes = NewGrid("gridIndexes");
            gridCommonLog = NewGrid("gridCommonLog");
            gridJobLog = NewGrid("gridJobLog");
            gridJobSchedule = NewGrid("gridJobSchedule");
            gridJobInfo = NewGrid("gridJobInfo");
            gridJobInfo.Columns.Add("Name", "Параметр");
            gridJobInfo.Columns.Add("Value", "Значення");

            var sizes = new SplitContainer { Orientation = Orientation.Horizontal, Size = new Size(800, 440), SplitterDistance = 180, Dock = DockStyle.Fill };
            sizes.Panel1.Controls.Add(gridServerSizes);
            sizes.Panel1.Controls.Add(new Label { Text = "Розміри баз даних сервера:", Dock = DockStyle.Top, Height = 18 });
            sizes.Panel2.Controls.Add(gridSpaceUsed);
            sizes.Panel2.Controls.Add(new Label { Text = "Використання місця:", Dock = DockStyle.Top, Height = 18 });

            treeJobs = new TreeView { Name = "treeJobs", Dock = DockStyle.Fill, HideSelection = false, ShowNodeToolTips = true };
            treeJobs.AfterSelect += treeJobs_AfterSelect;
            btnEnable = new Button { Name = "btnEnable", Text = "Увімкнути", AutoSize = true };
            btnEnable.Click += btnEnable_Click;
            btnDisable = new Button { Name = "btnDisable", Text = "Вимкнути", AutoSize = true };
            btnDisable.Click += btnDisable_Click;
            btnStart = new Button { Name = "btnStart", Text = "Запустити", AutoSize = true };
            btnStart.Click += btnStart_Click;
            btnRefresh = new Button { Name = "btnRefresh", Text = "Оновити", AutoSize = true };
            btnRefresh.Click += btnRefresh_Click;
            var jobButtons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            jobButtons.Controls.AddRange(new Control[] { btnEnable, btnDisable, btnStart, btnRefresh });
            tabsJob = new TabControl { Name = "tabsJob", Dock = DockStyle.Fill };
            tabsJob.TabPages.Add(NewPage("Відомості", gridJobInfo));
            tabsJob.TabPages.Add(NewPage("Журнал", gridJobLog));
            tabsJob.TabPages.Add(NewPage("Розклад", gridJobSchedule));
            var jobs = new SplitContainer { Size = new Size(800, 440), SplitterDistance = 220, FixedPanel = FixedPanel.Panel1, Dock = DockStyle.Fill };
            jobs.Panel1.Controls.Add(treeJobs);
            jobs.Panel2.Controls.Add(tabsJob);
            jobs.Panel2.Controls.Add(jobButtons);

            tabs = new TabControl { Name = "tabs", Dock = DockStyle.Fill };
            tabs.TabPages.Add(NewPage("Розмір бази даних", sizes));
            tabs.TabPages.Add(NewPage("Індекси", gridIndexes));
            tabs.TabPages.Add(NewPage("Завдання обслуговування", jobs));
            tabs.TabPages.Add(NewPage("Журнал обслуговування", gridCommonLog));

            btnClose = new Button { Name = "btnClose", Text = "Закрити", DialogResult = DialogResult.Cancel, Size = new Size(75, 25) };
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 37 };
            btnClose.Location = new Point(bottom.Width - btnClose.Width - 12, 6);
            btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            bottom.Controls.Add(btnClose);

            Controls.Add(tabs);
            Controls.Add(bottom);
            CancelButton = btnClose;
            ClientSize = new Size(820, 520);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Обслуговування бази даних";
        }
    }
}
