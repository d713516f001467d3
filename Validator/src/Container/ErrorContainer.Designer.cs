using System.ComponentModel;
using System.Windows.Forms;

namespace Container
{
    partial class ErrorContainer
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private IContainer components = null;
        private Label labelText;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Необходимый метод для поддержки конструктора - не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            labelText = new Label();
            SuspendLayout();
            // 
            // labelText
            // 
            labelText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            labelText.BackColor = System.Drawing.Color.Transparent;
            labelText.ForeColor = System.Drawing.Color.Red;
            labelText.Location = new System.Drawing.Point(4, 4);
            labelText.Name = "labelText";
            labelText.Size = new System.Drawing.Size(143, 146);
            labelText.TabIndex = 0;
            // 
            // ErrorContainer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(labelText);
            Name = "ErrorContainer";
            ResumeLayout(false);
        }

        #endregion
    }
}
