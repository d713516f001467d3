using System.Drawing;
using System.Windows.Forms;

namespace LogonLib
{
    partial class LoginFormPKI
    {
        private Label labelContainer;
        private TextBox edtContainer;
        private Button btnBrowse;
        private Label labelContainerPwd;
        private TextBox edtContainerPwd;
        private Label labelOperatorPwd;
        private TextBox edtOperatorPwd;
        private Label labelService;
        private Label labelRefusal;
        private Button btnSettings;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            labelContainer = new Label();
            edtContainer = new TextBox();
            btnBrowse = new Button();
            labelContainerPwd = new Label();
            edtContainerPwd = new TextBox();
            labelOperatorPwd = new Label();
            edtOperatorPwd = new TextBox();
            labelService = new Label();
            labelRefusal = new Label();
            btnSettings = new Button();
            btnOk = new Button();
            btnCancel = new Button();
            SuspendLayout();
            // 
            // labelContainer
            // 
            labelContainer.Location = new Point(12, 15);
            labelContainer.Size = new Size(140, 20);
            labelContainer.Text = "Ключовий контейнер:";
            // 
            // edtContainer
            // 
            edtContainer.Location = new Point(155, 12);
            edtContainer.Name = "edtContainer";
            edtContainer.Size = new Size(236, 20);
            edtContainer.TabIndex = 0;
            // 
            // btnBrowse
            // 
            btnBrowse.Location = new Point(397, 11);
            btnBrowse.Name = "btnBrowse";
            btnBrowse.Size = new Size(35, 22);
            btnBrowse.TabIndex = 1;
            btnBrowse.Text = "...";
            btnBrowse.Click += btnBrowse_Click;
            // 
            // labelContainerPwd
            // 
            labelContainerPwd.Location = new Point(12, 44);
            labelContainerPwd.Size = new Size(140, 20);
            labelContainerPwd.Text = "Пароль контейнера:";
            // 
            // edtContainerPwd
            // 
            edtContainerPwd.Location = new Point(155, 41);
            edtContainerPwd.Name = "edtContainerPwd";
            edtContainerPwd.Size = new Size(277, 20);
            edtContainerPwd.TabIndex = 2;
            edtContainerPwd.UseSystemPasswordChar = true;
            // 
            // labelOperatorPwd
            // 
            labelOperatorPwd.Location = new Point(12, 73);
            labelOperatorPwd.Size = new Size(140, 20);
            labelOperatorPwd.Text = "Пароль оператора:";
            // 
            // edtOperatorPwd
            // 
            edtOperatorPwd.Location = new Point(155, 70);
            edtOperatorPwd.Name = "edtOperatorPwd";
            edtOperatorPwd.Size = new Size(277, 20);
            edtOperatorPwd.TabIndex = 3;
            edtOperatorPwd.UseSystemPasswordChar = true;
            // 
            // labelService
            // 
            labelService.AutoEllipsis = true;
            labelService.Location = new Point(12, 102);
            labelService.Name = "labelService";
            labelService.Size = new Size(420, 20);
            // 
            // labelRefusal
            // 
            labelRefusal.ForeColor = Color.DarkRed;
            labelRefusal.Location = new Point(12, 124);
            labelRefusal.Name = "labelRefusal";
            labelRefusal.Size = new Size(420, 40);
            // 
            // btnSettings
            // 
            btnSettings.Location = new Point(12, 172);
            btnSettings.Name = "btnSettings";
            btnSettings.Size = new Size(110, 25);
            btnSettings.TabIndex = 6;
            btnSettings.Text = "Налаштування...";
            btnSettings.Click += btnSettings_Click;
            // 
            // btnOk
            // 
            btnOk.Location = new Point(246, 172);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(90, 25);
            btnOk.TabIndex = 4;
            btnOk.Text = "Увійти";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(342, 172);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 25);
            btnCancel.TabIndex = 5;
            btnCancel.Text = "Скасувати";
            // 
            // LoginFormPKI
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(444, 209);
            Controls.AddRange(new Control[] { labelContainer, edtContainer, btnBrowse, labelContainerPwd, edtContainerPwd,
                labelOperatorPwd, edtOperatorPwd, labelService, labelRefusal, btnSettings, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginFormPKI";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Вхід до програми";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
