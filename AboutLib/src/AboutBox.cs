/*
 * Builds a fixed About dialog from an assembly's attributes, the login context and the service's
 * version list. All of it is read once in the constructor, which blocks until the service returns
 * the versions.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BaseLib;
using ProxyService;

namespace AboutLib
{
    /// <summary>
    /// Вікно "Про програму": назва і версія збірки програми, оператор, що увійшов, і версії
    /// складових сервісу
    /// </summary>
    public class AboutBox : Form
    {
        private Label labelProduct;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelDescription;
        private Label labelOperator;
        private ListView listVersions;
        private Button btnOk;

        public AboutBox(Assembly assembly, LoginContext loginContext)
        {
            InitializeComponent();

            // Falls back to the assembly's simple name when no product attribute is present; the
            // same value also feeds the window title.
            var product = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? assembly.GetName().Name;
            Text = "Про програму " + product;
            labelProduct.Text = product;
            labelVersion.Text = "Версія " + assembly.GetName().Version;
            labelCopyright.Text = assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? "";
            labelDescription.Text = assembly.GetCustomAttribute<AssemblyDescriptionAttribute>()?.Description ?? "";
            // A null context or a null operator leaves only the prefix in the label.
            labelOperator.Text = "Оператор: " + loginContext?.CurrentOperator?.Login;
            // Each returned version becomes one row whose two cells fill the component and version
            // columns in that order.
            foreach (var version in DataSetPager.Service.GetFullVersionInfo().AsTask().GetAwaiter().GetResult())
                listVersions.Items.Add(new ListViewItem(new[] { version.Name, version.Value }));
        }

        private void InitializeComponent()
        {
            labelProduct = new Label { Location = new Point(12, 12), Size = new Size(360, 20), Font = new Font(Font, FontStyle.Bold) };
            labelVersion = new Label { Location = new Point(12, 38), Size = new Size(360, 20) };
            labelCopyright = new Label { Location = new Point(12, 62), Size = new Size(360, 20) };
            labelDescription = new Label { Location = new Point(12, 86), Size = new Size(360, 40) };
            labelOperator = new Label { Name = "labelOperator", Location = new Point(12, 130), Size = new Size(360, 20) };
            listVersions = new ListView
            {
                Name = "listVersions", Location = new Point(12, 156), Size = new Size(360, 110), View = View.Details,
                FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.Nonclickable
            };
            listVersions.Columns.Add("Складова сервісу", 200);
            listVersions.Columns.Add("Версія", 150);
            btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(297, 276), Size = new Size(75, 25) };

            Controls.AddRange(new Control[] { labelProduct, labelVersion, labelCopyright, labelDescription, labelOperator, listVersions, btnOk });
            AcceptButton = btnOk;
            CancelButton = btnOk;
            ClientSize = new Size(384, 313);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
