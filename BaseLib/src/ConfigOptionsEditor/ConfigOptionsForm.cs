/*
 * Loads the service configuration, lets the user edit it in a property grid and writes it back
 * only when the dialog closes with OK.
 */
using System.Drawing;
using System.Windows.Forms;
using ModelLayer;
using ProxyService;

namespace BaseLib.ConfigOptionsEditor
{
    /// <summary>
    /// Редактор параметрів конфігурації сервісу
    /// </summary>
    public class ConfigOptionsForm : Form
    {
        private PropertyGrid gridOptions;
        private Button btnOk;
        private Button btnCancel;

        public ConfigOptionsForm(ConfigOptions configOptions)
        {
            InitializeComponent();
            // The grid edits this instance in place, so EditConfigOptions sends the same object it
            // passed in. On Cancel the edits are simply dropped.
            gridOptions.SelectedObject = configOptions;
        }

        /// <summary>
        /// Читає параметри з сервісу, дає їх змінити і після OK зберігає на сервісі
        /// </summary>
        public static void EditConfigOptions()
        {
            var configOptions = DataSetPager.Service.GetConfigOptions().AsTask().GetAwaiter().GetResult();
            using (var form = new ConfigOptionsForm(configOptions))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    DataSetPager.Service.SetConfigOptions(configOptions).AsTask().GetAwaiter().GetResult();
            }
        }

        private void InitializeComponent()
        {
            // Розмір вікна до додавання елементів, прив'язаних до його країв
            ClientSize = new Size(444, 457);
            gridOptions = new PropertyGrid
            {
                Name = "gridOptions", Location = new Point(12, 12), Size = new Size(420, 400),
                PropertySort = PropertySort.Alphabetical, ToolbarVisible = false,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            btnOk = new Button
            {
                Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(276, 420), Size = new Size(75, 25),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };
            btnCancel = new Button
            {
                Name = "btnCancel", Text = "Скасувати", DialogResult = DialogResult.Cancel, Location = new Point(357, 420), Size = new Size(75, 25),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };

            Controls.AddRange(new Control[] { gridOptions, btnOk, btnCancel });
            CancelButton = btnCancel;
            MinimumSize = new Size(350, 300);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Параметри конфігурації сервісу";
        }
    }
}
