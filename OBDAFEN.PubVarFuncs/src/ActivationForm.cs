/*
 * Builds a fixed dialog whose submit button, or Enter through AcceptButton, sends the trimmed text
 * box content to vmLicenseVerification.Activate and puts a success message or the returned reason
 * into the result label.
 */
using System;
using System.Windows.Forms;

namespace OBDAFEN.ActivationControls
{
    /// <summary>
    /// 激活窗口: enter an activation code and submit it; the result is shown in lbResult.
    /// </summary>
    public class ActivationForm : Form
    {
        public ActivationForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Submits the code to vmLicenseVerification and shows its answer.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            string reason;
            // Trimming means a code pasted with surrounding spaces, such as " AB12 ", is submitted
            // as "AB12".
            if (vmLicenseVerification.Activate(tbCode.Text.Trim(), out reason))
                lbResult.Text = "激活成功。";
            else
                lbResult.Text = "激活失败：" + reason;
        }

        private void InitializeComponent()
        {
            this.lbCode = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lbResult = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbCode
            // 
            this.lbCode.AutoSize = true;
            this.lbCode.Location = new System.Drawing.Point(12, 15);
            this.lbCode.Name = "lbCode";
            this.lbCode.Size = new System.Drawing.Size(89, 12);
            this.lbCode.TabIndex = 0;
            this.lbCode.Text = "激活码：";
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(12, 33);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(260, 21);
            this.tbCode.TabIndex = 1;
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(197, 62);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "提交";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lbResult
            // 
            this.lbResult.Location = new System.Drawing.Point(12, 94);
            this.lbResult.Name = "lbResult";
            this.lbResult.Size = new System.Drawing.Size(260, 36);
            this.lbResult.TabIndex = 3;
            this.lbResult.Text = "";
            // 
            // ActivationForm
            // 
            this.AcceptButton = this.btnSubmit;
            this.ClientSize = new System.Drawing.Size(284, 141);
            this.Controls.Add(this.lbCode);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.lbResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActivationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "激活";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbCode;
        private System.Windows.Forms.TextBox tbCode;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Label lbResult;
    }
}
