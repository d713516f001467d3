namespace SettingsLib.Controls
{
    partial class DataBaseSettingsControl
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataBaseSettingsControl));
            this.grboxCRMServer = new System.Windows.Forms.GroupBox();
            this.tblPanelCRMServer = new System.Windows.Forms.TableLayoutPanel();
            this.valEmail = new Validator.RequireFieldValidator();
            this.edtAuthEmail = new System.Windows.Forms.TextBox();
            this.labelAuthEmail = new System.Windows.Forms.Label();
            this.edtCRMServiceUrl = new System.Windows.Forms.TextBox();
            this.labelCRMServiceUrl = new System.Windows.Forms.Label();
            this.valUrl = new Validator.RequireFieldValidator();
            this.btnCertInfo = new System.Windows.Forms.Button();
            this.certStatusImageList = new System.Windows.Forms.ImageList(this.components);
            this.certToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.grboxCRMServer.SuspendLayout();
            this.tblPanelCRMServer.SuspendLayout();
            this.SuspendLayout();
            // 
            // grboxCRMServer
            // 
            this.grboxCRMServer.Controls.Add(this.tblPanelCRMServer);
            resources.ApplyResources(this.grboxCRMServer, "grboxCRMServer");
            this.grboxCRMServer.Name = "grboxCRMServer";
            this.grboxCRMServer.TabStop = false;
            // 
            // tblPanelCRMServer
            // 
            resources.ApplyResources(this.tblPanelCRMServer, "tblPanelCRMServer");
            this.tblPanelCRMServer.Controls.Add(this.valEmail, 1, 3);
            this.tblPanelCRMServer.Controls.Add(this.edtAuthEmail, 0, 3);
            this.tblPanelCRMServer.Controls.Add(this.labelAuthEmail, 0, 2);
            this.tblPanelCRMServer.Controls.Add(this.edtCRMServiceUrl, 0, 1);
            this.tblPanelCRMServer.Controls.Add(this.labelCRMServiceUrl, 0, 0);
            this.tblPanelCRMServer.Controls.Add(this.valUrl, 1, 1);
            this.tblPanelCRMServer.Controls.Add(this.btnCertInfo, 2, 1);
            this.tblPanelCRMServer.Name = "tblPanelCRMServer";
            // 
            // valEmail
            // 
            this.valEmail.ErrorMessage = null;
            resources.ApplyResources(this.valEmail, "valEmail");
            this.valEmail.MessageContainer = null;
            this.valEmail.Name = "valEmail";
            this.valEmail.Style = default(Validator.ValidatorStyle);
            this.valEmail.TabStop = false;
            this.valEmail.ValidateControl = null;
            // 
            // edtAuthEmail
            // 
            resources.ApplyResources(this.edtAuthEmail, "edtAuthEmail");
            this.edtAuthEmail.Name = "edtAuthEmail";
            this.edtAuthEmail.ReadOnly = true;
            // 
            // labelAuthEmail
            // 
            resources.ApplyResources(this.labelAuthEmail, "labelAuthEmail");
            this.tblPanelCRMServer.SetColumnSpan(this.labelAuthEmail, 2);
            this.labelAuthEmail.Name = "labelAuthEmail";
            // 
            // edtCRMServiceUrl
            // 
            resources.ApplyResources(this.edtCRMServiceUrl, "edtCRMServiceUrl");
            this.edtCRMServiceUrl.Name = "edtCRMServiceUrl";
            // 
            // labelCRMServiceUrl
            // 
            resources.ApplyResources(this.labelCRMServiceUrl, "labelCRMServiceUrl");
            this.tblPanelCRMServer.SetColumnSpan(this.labelCRMServiceUrl, 2);
            this.labelCRMServiceUrl.Name = "labelCRMServiceUrl";
            // 
            // valUrl
            // 
            this.valUrl.ErrorMessage = null;
            resources.ApplyResources(this.valUrl, "valUrl");
            this.valUrl.MessageContainer = null;
            this.valUrl.Name = "valUrl";
            this.valUrl.Style = default(Validator.ValidatorStyle);
            this.valUrl.TabStop = false;
            this.valUrl.ValidateControl = this.edtCRMServiceUrl;
            // 
            // btnCertInfo
            // 
            this.btnCertInfo.BackColor = System.Drawing.SystemColors.ControlLightLight;
            resources.ApplyResources(this.btnCertInfo, "btnCertInfo");
            this.btnCertInfo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCertInfo.FlatAppearance.BorderSize = 0;
            this.btnCertInfo.ImageList = this.certStatusImageList;
            this.btnCertInfo.Name = "btnCertInfo";
            this.btnCertInfo.UseVisualStyleBackColor = false;
            this.btnCertInfo.Click += new System.EventHandler(this.btnCertInfo_Click);
            // 
            // certStatusImageList
            // 
            this.certStatusImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.certStatusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("certStatusImageList.ImageStream")));
            this.certStatusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.certStatusImageList.Images.SetKeyName(0, "OK");
            this.certStatusImageList.Images.SetKeyName(1, "Error");
            this.certStatusImageList.Images.SetKeyName(2, "Warning");
            // 
            // DataBaseSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grboxCRMServer);
            this.Name = "DataBaseSettingsControl";
            this.grboxCRMServer.ResumeLayout(false);
            this.tblPanelCRMServer.ResumeLayout(false);
            this.tblPanelCRMServer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grboxCRMServer;
        private System.Windows.Forms.TableLayoutPanel tblPanelCRMServer;
        private Validator.RequireFieldValidator valEmail;
        private System.Windows.Forms.TextBox edtAuthEmail;
        private System.Windows.Forms.Label labelAuthEmail;
        private System.Windows.Forms.TextBox edtCRMServiceUrl;
        private System.Windows.Forms.Label labelCRMServiceUrl;
        private Validator.RequireFieldValidator valUrl;
        private System.Windows.Forms.Button btnCertInfo;
        private System.Windows.Forms.ImageList certStatusImageList;
        private System.Windows.Forms.ToolTip certToolTip;
    }
}
