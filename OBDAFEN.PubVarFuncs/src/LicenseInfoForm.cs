/*
 * Builds a fixed dialog whose label is filled once in the constructor, after InitializeComponent
 * creates it; its one button is both accept and cancel and returns DialogResult.OK.
 */
using System.Windows.Forms;

namespace OBDAFEN.ActivationControls
{
    /// <summary>
    /// 授权信息窗口: shows the licence it is handed, or that there is none.
    /// </summary>
    public class LicenseInfoForm : Form
    {
        /// <summary>
        /// license: the licence to show; null or empty for none.
        /// </summary>
        public LicenseInfoForm(string license)
        {
            InitializeComponent();
            // Null and "" both show the no-licence text.
            lbLicense.Text = string.IsNullOrEmpty(license) ? "无授权。" : "授权：" + license;
        }

        private void InitializeComponent()
        {
            this.lbLicense = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbLicense
            // 
            this.lbLicense.Location = new System.Drawing.Point(12, 15);
            this.lbLicense.Name = "lbLicense";
            this.lbLicense.Size = new System.Drawing.Size(260, 48);
            this.lbLicense.TabIndex = 0;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnClose.Location = new System.Drawing.Point(197, 72);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // LicenseInfoForm
            // 
            this.AcceptButton = this.btnClose;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(284, 107);
            this.Controls.Add(this.lbLicense);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicenseInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "授权信息";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbLicense;
        private System.Windows.Forms.Button btnClose;
    }
}
