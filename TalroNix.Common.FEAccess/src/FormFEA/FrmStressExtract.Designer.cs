namespace TalroNix.Common.FEAccess.FormFEA
{
    partial class FrmStressExtract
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

        private void InitializeComponent()
        {
            this.LblRemark = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.LblRemarkLoad = new System.Windows.Forms.Label();
            this.progressBar2 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // LblRemark
            // 
            this.LblRemark.BackColor = System.Drawing.Color.Transparent;
            this.LblRemark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LblRemark.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblRemark.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.LblRemark.Location = new System.Drawing.Point(175, 216);
            this.LblRemark.Name = "LblRemark";
            this.LblRemark.Size = new System.Drawing.Size(345, 17);
            this.LblRemark.TabIndex = 3;
            this.LblRemark.Text = "Remark";
            this.LblRemark.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.White;
            this.progressBar.Location = new System.Drawing.Point(9, 238);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(640, 25);
            this.progressBar.TabIndex = 2;
            // 
            // LblRemarkLoad
            // 
            this.LblRemarkLoad.BackColor = System.Drawing.Color.Transparent;
            this.LblRemarkLoad.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LblRemarkLoad.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblRemarkLoad.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.LblRemarkLoad.Location = new System.Drawing.Point(175, 270);
            this.LblRemarkLoad.Name = "LblRemarkLoad";
            this.LblRemarkLoad.Size = new System.Drawing.Size(345, 17);
            this.LblRemarkLoad.TabIndex = 5;
            this.LblRemarkLoad.Text = "Remark";
            this.LblRemarkLoad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar2
            // 
            this.progressBar2.BackColor = System.Drawing.Color.White;
            this.progressBar2.Location = new System.Drawing.Point(9, 291);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new System.Drawing.Size(640, 25);
            this.progressBar2.TabIndex = 4;
            // 
            // FrmStressExtract
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::TalroNix.Common.FEAccess.Properties.Resources.Slash_Screen_Load_Combination;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(657, 320);
            this.Controls.Add(this.LblRemarkLoad);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.LblRemark);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "STAADStressExtract";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "STAADStressExtract";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LblRemark;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label LblRemarkLoad;
        private System.Windows.Forms.ProgressBar progressBar2;
    }
}
