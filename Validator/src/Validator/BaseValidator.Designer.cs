using System.ComponentModel;
using System.Windows.Forms;

namespace Validator
{
    partial class BaseValidator
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelSign;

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
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            labelSign = new Label();
            SuspendLayout();
            // 
            // labelSign
            // 
            labelSign.AutoSize = true;
            labelSign.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            labelSign.ForeColor = System.Drawing.Color.Black;
            labelSign.Location = new System.Drawing.Point(4, 2);
            labelSign.Margin = new Padding(10, 4, 8, 0);
            labelSign.Name = "labelSign";
            labelSign.Size = new System.Drawing.Size(12, 15);
            labelSign.TabIndex = 0;
            labelSign.Text = "*";
            // 
            // BaseValidator
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(labelSign);
            Margin = new Padding(4, 3, 4, 3);
            Name = "BaseValidator";
            Size = new System.Drawing.Size(21, 14);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
