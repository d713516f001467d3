namespace SettingsLib.Controls
{
    partial class ViewStyleSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewStyleSettingsControl));
            this.tblPanel = new System.Windows.Forms.TableLayoutPanel();
            this.comboLanguage = new System.Windows.Forms.ComboBox();
            this.labelLang = new System.Windows.Forms.Label();
            this.labelRecordPerPage = new System.Windows.Forms.Label();
            this.updnRecordPerPage = new System.Windows.Forms.NumericUpDown();
            this.chboxAutoUpdate = new System.Windows.Forms.CheckBox();
            this.grboxNamesMatchingMode = new System.Windows.Forms.GroupBox();
            this.chboxApplyPatternTrim = new System.Windows.Forms.CheckBox();
            this.rbtnStartsWith = new System.Windows.Forms.RadioButton();
            this.rbtnContains = new System.Windows.Forms.RadioButton();
            this.rbtnExactMatch = new System.Windows.Forms.RadioButton();
            this.tblPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnRecordPerPage)).BeginInit();
            this.grboxNamesMatchingMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblPanel
            // 
            resources.ApplyResources(this.tblPanel, "tblPanel");
            this.tblPanel.Controls.Add(this.comboLanguage, 1, 0);
            this.tblPanel.Controls.Add(this.labelLang, 0, 0);
            this.tblPanel.Controls.Add(this.labelRecordPerPage, 0, 1);
            this.tblPanel.Controls.Add(this.updnRecordPerPage, 1, 1);
            this.tblPanel.Controls.Add(this.chboxAutoUpdate, 0, 2);
            this.tblPanel.Controls.Add(this.grboxNamesMatchingMode, 0, 3);
            this.tblPanel.Name = "tblPanel";
            // 
            // comboLanguage
            // 
            resources.ApplyResources(this.comboLanguage, "comboLanguage");
            this.comboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLanguage.FormattingEnabled = true;
            this.comboLanguage.Name = "comboLanguage";
            // 
            // labelLang
            // 
            resources.ApplyResources(this.labelLang, "labelLang");
            this.labelLang.Name = "labelLang";
            // 
            // labelRecordPerPage
            // 
            resources.ApplyResources(this.labelRecordPerPage, "labelRecordPerPage");
            this.labelRecordPerPage.Name = "labelRecordPerPage";
            // 
            // updnRecordPerPage
            // 
            resources.ApplyResources(this.updnRecordPerPage, "updnRecordPerPage");
            this.updnRecordPerPage.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.updnRecordPerPage.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updnRecordPerPage.Name = "updnRecordPerPage";
            this.updnRecordPerPage.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // chboxAutoUpdate
            // 
            resources.ApplyResources(this.chboxAutoUpdate, "chboxAutoUpdate");
            this.tblPanel.SetColumnSpan(this.chboxAutoUpdate, 2);
            this.chboxAutoUpdate.Name = "chboxAutoUpdate";
            this.chboxAutoUpdate.UseVisualStyleBackColor = true;
            // 
            // grboxNamesMatchingMode
            // 
            resources.ApplyResources(this.grboxNamesMatchingMode, "grboxNamesMatchingMode");
            this.tblPanel.SetColumnSpan(this.grboxNamesMatchingMode, 2);
            this.grboxNamesMatchingMode.Controls.Add(this.chboxApplyPatternTrim);
            this.grboxNamesMatchingMode.Controls.Add(this.rbtnStartsWith);
            this.grboxNamesMatchingMode.Controls.Add(this.rbtnContains);
            this.grboxNamesMatchingMode.Controls.Add(this.rbtnExactMatch);
            this.grboxNamesMatchingMode.Name = "grboxNamesMatchingMode";
            this.grboxNamesMatchingMode.TabStop = false;
            // 
            // chboxApplyPatternTrim
            // 
            resources.ApplyResources(this.chboxApplyPatternTrim, "chboxApplyPatternTrim");
            this.chboxApplyPatternTrim.Checked = true;
            this.chboxApplyPatternTrim.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chboxApplyPatternTrim.Name = "chboxApplyPatternTrim";
            this.chboxApplyPatternTrim.UseVisualStyleBackColor = true;
            // 
            // rbtnStartsWith
            // 
            resources.ApplyResources(this.rbtnStartsWith, "rbtnStartsWith");
            this.rbtnStartsWith.Checked = true;
            this.rbtnStartsWith.Name = "rbtnStartsWith";
            this.rbtnStartsWith.TabStop = true;
            this.rbtnStartsWith.Tag = "";
            this.rbtnStartsWith.UseVisualStyleBackColor = true;
            this.rbtnStartsWith.CheckedChanged += new System.EventHandler(this.rbtnNamesMatchingMode_CheckedChanged);
            // 
            // rbtnContains
            // 
            resources.ApplyResources(this.rbtnContains, "rbtnContains");
            this.rbtnContains.Name = "rbtnContains";
            this.rbtnContains.Tag = "";
            this.rbtnContains.UseVisualStyleBackColor = true;
            this.rbtnContains.CheckedChanged += new System.EventHandler(this.rbtnNamesMatchingMode_CheckedChanged);
            // 
            // rbtnExactMatch
            // 
            resources.ApplyResources(this.rbtnExactMatch, "rbtnExactMatch");
            this.rbtnExactMatch.Name = "rbtnExactMatch";
            this.rbtnExactMatch.Tag = "";
            this.rbtnExactMatch.UseVisualStyleBackColor = true;
            this.rbtnExactMatch.CheckedChanged += new System.EventHandler(this.rbtnNamesMatchingMode_CheckedChanged);
            // 
            // ViewStyleSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblPanel);
            this.Name = "ViewStyleSettingsControl";
            this.tblPanel.ResumeLayout(false);
            this.tblPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updnRecordPerPage)).EndInit();
            this.grboxNamesMatchingMode.ResumeLayout(false);
            this.grboxNamesMatchingMode.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblPanel;
        private System.Windows.Forms.ComboBox comboLanguage;
        private System.Windows.Forms.Label labelLang;
        private System.Windows.Forms.Label labelRecordPerPage;
        private System.Windows.Forms.NumericUpDown updnRecordPerPage;
        private System.Windows.Forms.CheckBox chboxAutoUpdate;
        private System.Windows.Forms.GroupBox grboxNamesMatchingMode;
        private System.Windows.Forms.RadioButton rbtnExactMatch;
        private System.Windows.Forms.RadioButton rbtnContains;
        private System.Windows.Forms.RadioButton rbtnStartsWith;
        private System.Windows.Forms.CheckBox chboxApplyPatternTrim;
    }
}
