using System.Drawing;
using System.Windows.Forms;

namespace BaseLib.EntityDialogs
{
    partial class ChangeOperatorPwdForm
    {
        private Label labelContainer;
        private TextBox edtContainer;
        private Button btnBrowse;
        private Label labelOldPwd;
        private TextBox edtOldPwd;
        private Label labelNewPwd;
        private TextBox edtNewPwd;
        private Label labelConfirmPwd;
        private TextBox edtConfirmPwd;
        private Label labelRefusal;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            labelContainer = new Label();
            edtContainer = new TextBox();
            btnBrowse = new Button();
            labelOldPwd = new Label();
            edtOldPwd = new TextBox();
            labelNewPwd = new Label();
            edtNewPwd = new TextBox();
            labelConfirmPwd = new Label();
            edtConfirmPwd = new TextBox();
            labelRefusal = new Label();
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
            // labelOldPwd
            // 
            labelOldPwd.Location = new Point(12, 44);
            labelOldPwd.Size = new Size(140, 20);
            labelOldPwd.Text = "Поточний пароль:";
            // 
            // edtOldPwd
            // 
            edtOldPwd.Location = new Point(155, 41);
            edtOldPwd.Name = "edtOldPwd";
            edtOldPwd.Size = new Size(277, 20);
            edtOldPwd.TabIndex = 2;
            edtOldPwd.UseSystemPasswordChar = true;
            // 
            // labelNewPwd
            // 
            labelNewPwd.Location = new Point(12, 73);
            labelNewPwd.Size = new Size(140, 20);
            labelNewPwd.Text = "Новий пароль:";
            // 
            // edtNewPwd
            // 
            edtNewPwd.Location = new Point(155, 70);
            edtNewPwd.Name = "edtNewPwd";
            edtNewPwd.Size = new Size(277, 20);
            edtNewPwd.TabIndex = 3;
            edtNewPwd.UseSystemPasswordChar = true;
            // 
            // labelConfirmPwd
            // 
            labelConfirmPwd.Location = new Point(12, 102);
            labelConfirmPwd.Size = new Size(140, 20);
            labelConfirmPwd.Text = "Підтвердження:";
            // 
            // edtConfirmPwd
            // 
            edtConfirmPwd.Location = new Point(155, 99);
            edtConfirmPwd.Name = "edtConfirmPwd";
            edtConfirmPwd.Size = new Size(277, 20);
            edtConfirmPwd.TabIndex = 4;
            edtConfirmPwd.UseSystemPasswordChar = true;
            // 
            // labelRefusal
            // 
            labelRefusal.ForeColor = Color.DarkRed;
            labelRefusal.Location = new Point(12, 128);
            labelRefusal.Name = "labelRefusal";
            labelRefusal.Size = new Size(420, 34);
            // 
            // btnOk
            // 
            btnOk.Location = new Point(246, 168);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(90, 25);
            btnOk.TabIndex = 5;
            btnOk.Text = "Змінити";
            btnOk.Click += btnOk_Click;
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(342, 168);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(90, 25);
            btnCancel.TabIndex = 6;
            btnCancel.Text = "Скасувати";
            // 
            // ChangeOperatorPwdForm
            // 
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(444, 205);
            Controls.AddRange(new Control[] { labelContainer, edtContainer, btnBrowse, labelOldPwd, edtOldPwd,
                labelNewPwd, edtNewPwd, labelConfirmPwd, edtConfirmPwd, labelRefusal, btnOk, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChangeOperatorPwdForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
