namespace TalroNix.Common.FEAccess.LoadCombination
{
    partial class FrmLoadCombinationSteel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoadCombinationSteel));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.StatusStrip2 = new System.Windows.Forms.StatusStrip();
            this.ToolStripProgBarUltimate = new System.Windows.Forms.ToolStripProgressBar();
            this.DgvLoadCombinationUltimateSet = new System.Windows.Forms.DataGridView();
            this.UltimateCaseNumberSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimateCaseNameSet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnAccept = new System.Windows.Forms.Button();
            this.BtnArrowToRightUltimate = new System.Windows.Forms.Button();
            this.BtnExtractCombinationUltimate = new System.Windows.Forms.Button();
            this.DgvLoadCombinationUltimate = new System.Windows.Forms.DataGridView();
            this.UltimateCaseNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UltimateCaseName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BtnArrowToLeftUltimate = new System.Windows.Forms.Button();
            this.TabPageUltimate = new System.Windows.Forms.TabPage();
            this.TabSetLoadCombination = new System.Windows.Forms.TabControl();
            this.StatusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvLoadCombinationUltimateSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvLoadCombinationUltimate)).BeginInit();
            this.TabPageUltimate.SuspendLayout();
            this.TabSetLoadCombination.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusStrip2
            // 
            this.StatusStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripProgBarUltimate});
            this.StatusStrip2.Location = new System.Drawing.Point(3, 591);
            this.StatusStrip2.Name = "StatusStrip2";
            this.StatusStrip2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.StatusStrip2.Size = new System.Drawing.Size(547, 24);
            this.StatusStrip2.TabIndex = 5;
            this.StatusStrip2.Text = "StatusStripService";
            // 
            // ToolStripProgBarUltimate
            // 
            this.ToolStripProgBarUltimate.Name = "ToolStripProgBarUltimate";
            this.ToolStripProgBarUltimate.Size = new System.Drawing.Size(200, 18);
            this.ToolStripProgBarUltimate.Step = 40;
            this.ToolStripProgBarUltimate.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // DgvLoadCombinationUltimateSet
            // 
            this.DgvLoadCombinationUltimateSet.AllowUserToAddRows = false;
            this.DgvLoadCombinationUltimateSet.AllowUserToDeleteRows = false;
            this.DgvLoadCombinationUltimateSet.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.DgvLoadCombinationUltimateSet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DgvLoadCombinationUltimateSet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DgvLoadCombinationUltimateSet.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.DgvLoadCombinationUltimateSet.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvLoadCombinationUltimateSet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.DgvLoadCombinationUltimateSet.ColumnHeadersHeight = 30;
            this.DgvLoadCombinationUltimateSet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvLoadCombinationUltimateSet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UltimateCaseNumberSet,
            this.UltimateCaseNameSet});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvLoadCombinationUltimateSet.DefaultCellStyle = dataGridViewCellStyle3;
            this.DgvLoadCombinationUltimateSet.Location = new System.Drawing.Point(298, 6);
            this.DgvLoadCombinationUltimateSet.Name = "DgvLoadCombinationUltimateSet";
            this.DgvLoadCombinationUltimateSet.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvLoadCombinationUltimateSet.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.DgvLoadCombinationUltimateSet.RowHeadersVisible = false;
            this.DgvLoadCombinationUltimateSet.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.DgvLoadCombinationUltimateSet.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.DgvLoadCombinationUltimateSet.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvLoadCombinationUltimateSet.Size = new System.Drawing.Size(250, 523);
            this.DgvLoadCombinationUltimateSet.TabIndex = 0;
            // 
            // UltimateCaseNumberSet
            // 
            this.UltimateCaseNumberSet.HeaderText = "Column3";
            this.UltimateCaseNumberSet.Name = "UltimateCaseNumberSet";
            this.UltimateCaseNumberSet.Visible = false;
            // 
            // UltimateCaseNameSet
            // 
            this.UltimateCaseNameSet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            this.UltimateCaseNameSet.DefaultCellStyle = dataGridViewCellStyle6;
            this.UltimateCaseNameSet.HeaderText = "Selected Load Combination";
            this.UltimateCaseNameSet.Name = "UltimateCaseNameSet";
            // 
            // BtnAccept
            // 
            this.BtnAccept.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.BtnAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnAccept.Font = new System.Drawing.Font("Open Sans", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnAccept.Image = ((System.Drawing.Image)(resources.GetObject("BtnAccept.Image")));
            this.BtnAccept.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.BtnAccept.Location = new System.Drawing.Point(503, 536);
            this.BtnAccept.Name = "BtnAccept";
            this.BtnAccept.Size = new System.Drawing.Size(45, 46);
            this.BtnAccept.TabIndex = 1;
            this.BtnAccept.Text = "Accept";
            this.BtnAccept.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.BtnAccept.UseVisualStyleBackColor = true;
            this.BtnAccept.Click += new System.EventHandler(this.BtnAccept_Click);
            // 
            // BtnArrowToRightUltimate
            // 
            this.BtnArrowToRightUltimate.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnArrowToRightUltimate.Image = ((System.Drawing.Image)(resources.GetObject("BtnArrowToRightUltimate.Image")));
            this.BtnArrowToRightUltimate.Location = new System.Drawing.Point(263, 120);
            this.BtnArrowToRightUltimate.Name = "BtnArrowToRightUltimate";
            this.BtnArrowToRightUltimate.Size = new System.Drawing.Size(30, 56);
            this.BtnArrowToRightUltimate.TabIndex = 1;
            this.BtnArrowToRightUltimate.UseVisualStyleBackColor = true;
            this.BtnArrowToRightUltimate.Click += new System.EventHandler(this.BtnArrowToRightUltimate_Click);
            // 
            // BtnExtractCombinationUltimate
            // 
            this.BtnExtractCombinationUltimate.BackColor = System.Drawing.Color.FromArgb(56, 161, 244);
            this.BtnExtractCombinationUltimate.FlatAppearance.BorderSize = 0;
            this.BtnExtractCombinationUltimate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.BtnExtractCombinationUltimate.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnExtractCombinationUltimate.ForeColor = System.Drawing.Color.White;
            this.BtnExtractCombinationUltimate.Location = new System.Drawing.Point(8, 536);
            this.BtnExtractCombinationUltimate.Name = "BtnExtractCombinationUltimate";
            this.BtnExtractCombinationUltimate.Size = new System.Drawing.Size(489, 46);
            this.BtnExtractCombinationUltimate.TabIndex = 1;
            this.BtnExtractCombinationUltimate.Text = "Extract Load Combination";
            this.BtnExtractCombinationUltimate.UseVisualStyleBackColor = false;
            this.BtnExtractCombinationUltimate.Click += new System.EventHandler(this.BtnExtractCombinationUltimate_Click);
            // 
            // DgvLoadCombinationUltimate
            // 
            this.DgvLoadCombinationUltimate.AllowUserToAddRows = false;
            this.DgvLoadCombinationUltimate.AllowUserToDeleteRows = false;
            this.DgvLoadCombinationUltimate.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.White;
            this.DgvLoadCombinationUltimate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.DgvLoadCombinationUltimate.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DgvLoadCombinationUltimate.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
            this.DgvLoadCombinationUltimate.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvLoadCombinationUltimate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.DgvLoadCombinationUltimate.ColumnHeadersHeight = 30;
            this.DgvLoadCombinationUltimate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DgvLoadCombinationUltimate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.UltimateCaseNumber,
            this.UltimateCaseName});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvLoadCombinationUltimate.DefaultCellStyle = dataGridViewCellStyle9;
            this.DgvLoadCombinationUltimate.Location = new System.Drawing.Point(7, 6);
            this.DgvLoadCombinationUltimate.Name = "DgvLoadCombinationUltimate";
            this.DgvLoadCombinationUltimate.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.DgvLoadCombinationUltimate.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.DgvLoadCombinationUltimate.RowHeadersVisible = false;
            this.DgvLoadCombinationUltimate.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.DgvLoadCombinationUltimate.RowsDefaultCellStyle = dataGridViewCellStyle11;
            this.DgvLoadCombinationUltimate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DgvLoadCombinationUltimate.Size = new System.Drawing.Size(250, 523);
            this.DgvLoadCombinationUltimate.TabIndex = 0;
            // 
            // UltimateCaseNumber
            // 
            this.UltimateCaseNumber.HeaderText = "UltimateCaseNumber";
            this.UltimateCaseNumber.Name = "UltimateCaseNumber";
            this.UltimateCaseNumber.Visible = false;
            // 
            // UltimateCaseName
            // 
            this.UltimateCaseName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Calibri", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UltimateCaseName.DefaultCellStyle = dataGridViewCellStyle12;
            this.UltimateCaseName.HeaderText = "Load Combination";
            this.UltimateCaseName.Name = "UltimateCaseName";
            // 
            // BtnArrowToLeftUltimate
            // 
            this.BtnArrowToLeftUltimate.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnArrowToLeftUltimate.Image = ((System.Drawing.Image)(resources.GetObject("BtnArrowToLeftUltimate.Image")));
            this.BtnArrowToLeftUltimate.Location = new System.Drawing.Point(263, 182);
            this.BtnArrowToLeftUltimate.Name = "BtnArrowToLeftUltimate";
            this.BtnArrowToLeftUltimate.Size = new System.Drawing.Size(30, 56);
            this.BtnArrowToLeftUltimate.TabIndex = 1;
            this.BtnArrowToLeftUltimate.UseVisualStyleBackColor = true;
            this.BtnArrowToLeftUltimate.Click += new System.EventHandler(this.BtnArrowToLeftUltimate_Click);
            // 
            // TabPageUltimate
            // 
            this.TabPageUltimate.BackColor = System.Drawing.Color.White;
            this.TabPageUltimate.Controls.Add(this.StatusStrip2);
            this.TabPageUltimate.Controls.Add(this.DgvLoadCombinationUltimateSet);
            this.TabPageUltimate.Controls.Add(this.BtnAccept);
            this.TabPageUltimate.Controls.Add(this.BtnArrowToRightUltimate);
            this.TabPageUltimate.Controls.Add(this.BtnExtractCombinationUltimate);
            this.TabPageUltimate.Controls.Add(this.DgvLoadCombinationUltimate);
            this.TabPageUltimate.Controls.Add(this.BtnArrowToLeftUltimate);
            this.TabPageUltimate.Location = new System.Drawing.Point(4, 24);
            this.TabPageUltimate.Name = "TabPageUltimate";
            this.TabPageUltimate.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageUltimate.Size = new System.Drawing.Size(553, 618);
            this.TabPageUltimate.TabIndex = 1;
            this.TabPageUltimate.Text = "Ultimate Load Combination";
            // 
            // TabSetLoadCombination
            // 
            this.TabSetLoadCombination.Controls.Add(this.TabPageUltimate);
            this.TabSetLoadCombination.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabSetLoadCombination.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TabSetLoadCombination.Location = new System.Drawing.Point(0, 0);
            this.TabSetLoadCombination.Name = "TabSetLoadCombination";
            this.TabSetLoadCombination.SelectedIndex = 0;
            this.TabSetLoadCombination.Size = new System.Drawing.Size(561, 646);
            this.TabSetLoadCombination.TabIndex = 9;
            // 
            // FrmLoadCombinationSteel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(561, 646);
            this.Controls.Add(this.TabSetLoadCombination);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FrmLoadCombinationSteel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Load Combination";
            this.Load += new System.EventHandler(this.FrmLoadCombinationSteel_Load);
            this.StatusStrip2.ResumeLayout(false);
            this.StatusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DgvLoadCombinationUltimateSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DgvLoadCombinationUltimate)).EndInit();
            this.TabPageUltimate.ResumeLayout(false);
            this.TabPageUltimate.PerformLayout();
            this.TabSetLoadCombination.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.StatusStrip StatusStrip2;
        internal System.Windows.Forms.ToolStripProgressBar ToolStripProgBarUltimate;
        internal System.Windows.Forms.DataGridView DgvLoadCombinationUltimateSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateCaseNumberSet;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateCaseNameSet;
        internal System.Windows.Forms.Button BtnAccept;
        internal System.Windows.Forms.Button BtnArrowToRightUltimate;
        internal System.Windows.Forms.Button BtnExtractCombinationUltimate;
        internal System.Windows.Forms.DataGridView DgvLoadCombinationUltimate;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateCaseNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn UltimateCaseName;
        internal System.Windows.Forms.Button BtnArrowToLeftUltimate;
        internal System.Windows.Forms.TabPage TabPageUltimate;
        internal System.Windows.Forms.TabControl TabSetLoadCombination;
    }
}
