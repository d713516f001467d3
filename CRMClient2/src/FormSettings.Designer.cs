using System.Drawing;
using System.Windows.Forms;

namespace CRMClient2
{
    partial class FormSettings
    {
        private SettingsLib.Controls.DataBaseSettingsControl dataBaseSettingsControl;
        private SettingsLib.Controls.ViewStyleSettingsControl viewStyleSettingsControl;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            dataBaseSettingsControl = new SettingsLib.Controls.DataBaseSettingsControl();
            viewStyleSettingsControl = new SettingsLib.Controls.ViewStyleSettingsControl();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // dataBaseSettingsControl
            // 
            dataBaseSettingsControl.Location = new Point(12, 12);
            dataBaseSettingsControl.Name = "dataBaseSettingsControl";
            dataBaseSettingsControl.TabIndex = 0;
            // 
            // viewStyleSettingsControl
            // 
            viewStyleSettingsControl.Left = 12;
            viewStyleSettingsControl.Name = "viewStyleSettingsControl";
            viewStyleSettingsControl.TabIndex = 1;
            // 
            // btnOk
            // 
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(90, 25);
            btnOk.TabIndex = 2;
            btnOk.Text = "OK";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 25);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Скасувати";
            // 
            // FormSettings
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { dataBaseSettingsControl, viewStyleSettingsControl, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormSettings";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Налаштування";
            ResumeLayout(false);
        }
    }
}
