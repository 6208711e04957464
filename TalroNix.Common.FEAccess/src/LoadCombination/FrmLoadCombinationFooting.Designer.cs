using TalroNix.Common.FEAccess.Properties;
using System.Drawing;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.LoadCombination
{
    partial class FrmLoadCombinationFooting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLoadCombinationFooting));
            TabControl1 = new TabControl();
            TabPage1 = new TabPage();
            panel1 = new Panel();
            TxtFactored = new TextBox();
            StatusStrip2 = new StatusStrip();
            ToolStripProgBarUltimate = new ToolStripProgressBar();
            DgvLoadCombinationSizingSet = new DataGridView();
            Column3 = new DataGridViewTextBoxColumn();
            DataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            Factor = new DataGridViewTextBoxColumn();
            BtnExtractCombination = new Button();
            DgvLoadCombinationSizing = new DataGridView();
            Column2 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            tabPage2 = new TabPage();
            statusStrip1 = new StatusStrip();
            ToolStripProgBarService = new ToolStripProgressBar();
            DgvLoadCombinationThicknessSet = new DataGridView();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            BtnExtractLoadCombination_Serv = new Button();
            DgvLoadCombinationThickness = new DataGridView();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            BTNfactorAccept = new Button();
            BtnSizingAccept = new Button();
            BtnArrowToRightSizing = new Button();
            BtnArrowToLeftSizing = new Button();
            BtnDesignAccept = new Button();
            BtnArrowToRightThickness = new Button();
            BtnArrowToLeftThickness = new Button();
            TabControl1.SuspendLayout();
            TabPage1.SuspendLayout();
            panel1.SuspendLayout();
            StatusStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationSizingSet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationSizing).BeginInit();
            tabPage2.SuspendLayout();
            statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationThicknessSet).BeginInit();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationThickness).BeginInit();
            SuspendLayout();
            // 
            // TabControl1
            // 
            TabControl1.Controls.Add(TabPage1);
            TabControl1.Controls.Add(tabPage2);
            TabControl1.Dock = DockStyle.Fill;
            TabControl1.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TabControl1.Location = new Point(0, 0);
            TabControl1.Name = "TabControl1";
            TabControl1.SelectedIndex = 0;
            TabControl1.Size = new Size(565, 702);
            TabControl1.TabIndex = 9;
            // 
            // TabPage1
            // 
            TabPage1.BackColor = Color.White;
            TabPage1.Controls.Add(panel1);
            TabPage1.Controls.Add(StatusStrip2);
            TabPage1.Controls.Add(DgvLoadCombinationSizingSet);
            TabPage1.Controls.Add(BtnSizingAccept);
            TabPage1.Controls.Add(BtnArrowToRightSizing);
            TabPage1.Controls.Add(BtnExtractCombination);
            TabPage1.Controls.Add(DgvLoadCombinationSizing);
            TabPage1.Controls.Add(BtnArrowToLeftSizing);
            TabPage1.Location = new Point(4, 24);
            TabPage1.Name = "TabPage1";
            TabPage1.Padding = new Padding(3);
            TabPage1.Size = new Size(557, 674);
            TabPage1.TabIndex = 1;
            TabPage1.Text = "Sizing Combination";
            // 
            // panel1
            // 
            panel1.Controls.Add(TxtFactored);
            panel1.Controls.Add(BTNfactorAccept);
            panel1.Location = new Point(300, 564);
            panel1.Name = "panel1";
            panel1.Size = new Size(247, 23);
            panel1.TabIndex = 55;
            // 
            // TxtFactored
            // 
            TxtFactored.BorderStyle = BorderStyle.FixedSingle;
            TxtFactored.Dock = DockStyle.Fill;
            TxtFactored.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            TxtFactored.Location = new Point(0, 0);
            TxtFactored.Multiline = true;
            TxtFactored.Name = "TxtFactored";
            TxtFactored.Size = new Size(121, 23);
            TxtFactored.TabIndex = 45;
            TxtFactored.Text = "1.00";
            TxtFactored.TextAlign = HorizontalAlignment.Center;
            // 
            // StatusStrip2
            // 
            StatusStrip2.Items.AddRange(new ToolStripItem[] { ToolStripProgBarUltimate });
            StatusStrip2.Location = new Point(3, 647);
            StatusStrip2.Name = "StatusStrip2";
            StatusStrip2.RightToLeft = RightToLeft.Yes;
            StatusStrip2.Size = new Size(551, 24);
            StatusStrip2.TabIndex = 5;
            StatusStrip2.Text = "StatusStripService";
            // 
            // ToolStripProgBarUltimate
            // 
            ToolStripProgBarUltimate.Name = "ToolStripProgBarUltimate";
            ToolStripProgBarUltimate.Size = new Size(200, 18);
            ToolStripProgBarUltimate.Step = 40;
            ToolStripProgBarUltimate.Style = ProgressBarStyle.Continuous;
            // 
            // DgvLoadCombinationSizingSet
            // 
            DgvLoadCombinationSizingSet.AllowUserToAddRows = false;
            DgvLoadCombinationSizingSet.AllowUserToDeleteRows = false;
            DgvLoadCombinationSizingSet.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            DgvLoadCombinationSizingSet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            DgvLoadCombinationSizingSet.BorderStyle = BorderStyle.Fixed3D;
            DgvLoadCombinationSizingSet.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            DgvLoadCombinationSizingSet.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle2.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.Info;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationSizingSet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            DgvLoadCombinationSizingSet.ColumnHeadersHeight = 30;
            DgvLoadCombinationSizingSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DgvLoadCombinationSizingSet.Columns.AddRange(new DataGridViewColumn[] { Column3, DataGridViewTextBoxColumn1, Factor });
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            DgvLoadCombinationSizingSet.DefaultCellStyle = dataGridViewCellStyle3;
            DgvLoadCombinationSizingSet.Location = new Point(298, 6);
            DgvLoadCombinationSizingSet.Name = "DgvLoadCombinationSizingSet";
            DgvLoadCombinationSizingSet.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle4.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle4.ForeColor = SystemColors.Info;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationSizingSet.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            DgvLoadCombinationSizingSet.RowHeadersVisible = false;
            DgvLoadCombinationSizingSet.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.BackColor = Color.FromArgb(238, 238, 238);
            DgvLoadCombinationSizingSet.RowsDefaultCellStyle = dataGridViewCellStyle5;
            DgvLoadCombinationSizingSet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvLoadCombinationSizingSet.Size = new Size(250, 552);
            DgvLoadCombinationSizingSet.TabIndex = 0;
            // 
            // Column3
            // 
            Column3.FillWeight = 75F;
            Column3.HeaderText = "Column3";
            Column3.Name = "Column3";
            Column3.Visible = false;
            Column3.Width = 75;
            // 
            // DataGridViewTextBoxColumn1
            // 
            DataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = Color.FromArgb(52, 52, 52);
            DataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            DataGridViewTextBoxColumn1.HeaderText = "Selected Load Combination";
            DataGridViewTextBoxColumn1.Name = "DataGridViewTextBoxColumn1";
            // 
            // Factor
            // 
            Factor.FillWeight = 75F;
            Factor.HeaderText = "Factor";
            Factor.Name = "Factor";
            Factor.SortMode = DataGridViewColumnSortMode.NotSortable;
            Factor.Width = 75;
            // 
            // BtnExtractCombination
            // 
            BtnExtractCombination.BackColor = Color.FromArgb(56, 161, 244);
            BtnExtractCombination.FlatAppearance.BorderSize = 0;
            BtnExtractCombination.FlatStyle = FlatStyle.Flat;
            BtnExtractCombination.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BtnExtractCombination.ForeColor = Color.White;
            BtnExtractCombination.Location = new Point(7, 595);
            BtnExtractCombination.Name = "BtnExtractCombination";
            BtnExtractCombination.Size = new Size(458, 45);
            BtnExtractCombination.TabIndex = 1;
            BtnExtractCombination.Text = "Extract Load Combination";
            BtnExtractCombination.UseVisualStyleBackColor = false;
            BtnExtractCombination.Click += BtnExtractCombination_Click;
            // 
            // DgvLoadCombinationSizing
            // 
            DgvLoadCombinationSizing.AllowUserToAddRows = false;
            DgvLoadCombinationSizing.AllowUserToDeleteRows = false;
            DgvLoadCombinationSizing.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = Color.White;
            DgvLoadCombinationSizing.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            DgvLoadCombinationSizing.BorderStyle = BorderStyle.Fixed3D;
            DgvLoadCombinationSizing.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            DgvLoadCombinationSizing.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle8.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle8.ForeColor = SystemColors.Info;
            dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationSizing.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            DgvLoadCombinationSizing.ColumnHeadersHeight = 30;
            DgvLoadCombinationSizing.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DgvLoadCombinationSizing.Columns.AddRange(new DataGridViewColumn[] { Column2, Column1 });
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.BackColor = Color.White;
            dataGridViewCellStyle9.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle9.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = DataGridViewTriState.False;
            DgvLoadCombinationSizing.DefaultCellStyle = dataGridViewCellStyle9;
            DgvLoadCombinationSizing.Location = new Point(7, 6);
            DgvLoadCombinationSizing.Name = "DgvLoadCombinationSizing";
            DgvLoadCombinationSizing.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle10.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle10.ForeColor = SystemColors.Info;
            dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationSizing.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            DgvLoadCombinationSizing.RowHeadersVisible = false;
            DgvLoadCombinationSizing.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle11.BackColor = Color.FromArgb(224, 224, 224);
            DgvLoadCombinationSizing.RowsDefaultCellStyle = dataGridViewCellStyle11;
            DgvLoadCombinationSizing.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvLoadCombinationSizing.Size = new Size(250, 583);
            DgvLoadCombinationSizing.TabIndex = 0;
            // 
            // Column2
            // 
            Column2.HeaderText = "Column2";
            Column2.Name = "Column2";
            Column2.Visible = false;
            // 
            // Column1
            // 
            Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle12.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Column1.DefaultCellStyle = dataGridViewCellStyle12;
            Column1.HeaderText = "Load Combination";
            Column1.Name = "Column1";
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(statusStrip1);
            tabPage2.Controls.Add(DgvLoadCombinationThicknessSet);
            tabPage2.Controls.Add(BtnExtractLoadCombination_Serv);
            tabPage2.Controls.Add(DgvLoadCombinationThickness);
            tabPage2.Controls.Add(BtnDesignAccept);
            tabPage2.Controls.Add(BtnArrowToRightThickness);
            tabPage2.Controls.Add(BtnArrowToLeftThickness);
            tabPage2.Location = new Point(4, 24);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(3);
            tabPage2.Size = new Size(557, 674);
            tabPage2.TabIndex = 2;
            tabPage2.Text = "Thickness Combination";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] { ToolStripProgBarService });
            statusStrip1.Location = new Point(3, 647);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.RightToLeft = RightToLeft.Yes;
            statusStrip1.Size = new Size(551, 24);
            statusStrip1.TabIndex = 13;
            statusStrip1.Text = "StatusStripService";
            // 
            // ToolStripProgBarService
            // 
            ToolStripProgBarService.Name = "ToolStripProgBarService";
            ToolStripProgBarService.Size = new Size(200, 18);
            ToolStripProgBarService.Step = 40;
            ToolStripProgBarService.Style = ProgressBarStyle.Continuous;
            // 
            // DgvLoadCombinationThicknessSet
            // 
            DgvLoadCombinationThicknessSet.AllowUserToAddRows = false;
            DgvLoadCombinationThicknessSet.AllowUserToDeleteRows = false;
            DgvLoadCombinationThicknessSet.AllowUserToResizeRows = false;
            dataGridViewCellStyle13.BackColor = Color.White;
            DgvLoadCombinationThicknessSet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            DgvLoadCombinationThicknessSet.BorderStyle = BorderStyle.Fixed3D;
            DgvLoadCombinationThicknessSet.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            DgvLoadCombinationThicknessSet.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle14.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle14.ForeColor = SystemColors.Info;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationThicknessSet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            DgvLoadCombinationThicknessSet.ColumnHeadersHeight = 30;
            DgvLoadCombinationThicknessSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DgvLoadCombinationThicknessSet.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3 });
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.BackColor = Color.White;
            dataGridViewCellStyle15.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle15.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = DataGridViewTriState.False;
            DgvLoadCombinationThicknessSet.DefaultCellStyle = dataGridViewCellStyle15;
            DgvLoadCombinationThicknessSet.Location = new Point(298, 5);
            DgvLoadCombinationThicknessSet.Name = "DgvLoadCombinationThicknessSet";
            DgvLoadCombinationThicknessSet.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle16.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle16.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle16.ForeColor = SystemColors.Info;
            dataGridViewCellStyle16.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationThicknessSet.RowHeadersDefaultCellStyle = dataGridViewCellStyle16;
            DgvLoadCombinationThicknessSet.RowHeadersVisible = false;
            DgvLoadCombinationThicknessSet.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle17.BackColor = Color.FromArgb(238, 238, 238);
            DgvLoadCombinationThicknessSet.RowsDefaultCellStyle = dataGridViewCellStyle17;
            DgvLoadCombinationThicknessSet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvLoadCombinationThicknessSet.Size = new Size(250, 587);
            DgvLoadCombinationThicknessSet.TabIndex = 6;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Column3";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle18.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle18;
            dataGridViewTextBoxColumn3.HeaderText = "Selected Load Combination";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // BtnExtractLoadCombination_Serv
            // 
            BtnExtractLoadCombination_Serv.BackColor = Color.FromArgb(56, 161, 244);
            BtnExtractLoadCombination_Serv.FlatAppearance.BorderSize = 0;
            BtnExtractLoadCombination_Serv.FlatStyle = FlatStyle.Flat;
            BtnExtractLoadCombination_Serv.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BtnExtractLoadCombination_Serv.ForeColor = Color.White;
            BtnExtractLoadCombination_Serv.Location = new Point(9, 598);
            BtnExtractLoadCombination_Serv.Name = "BtnExtractLoadCombination_Serv";
            BtnExtractLoadCombination_Serv.Size = new Size(488, 46);
            BtnExtractLoadCombination_Serv.TabIndex = 11;
            BtnExtractLoadCombination_Serv.Text = "Extract Load Combination";
            BtnExtractLoadCombination_Serv.UseVisualStyleBackColor = false;
            BtnExtractLoadCombination_Serv.Click += BtnExtractLoadCombination_Serv_Click;
            // 
            // DgvLoadCombinationThickness
            // 
            DgvLoadCombinationThickness.AllowUserToAddRows = false;
            DgvLoadCombinationThickness.AllowUserToDeleteRows = false;
            DgvLoadCombinationThickness.AllowUserToResizeRows = false;
            dataGridViewCellStyle19.BackColor = Color.White;
            DgvLoadCombinationThickness.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle19;
            DgvLoadCombinationThickness.BorderStyle = BorderStyle.Fixed3D;
            DgvLoadCombinationThickness.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
            DgvLoadCombinationThickness.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle20.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle20.ForeColor = SystemColors.Info;
            dataGridViewCellStyle20.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationThickness.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
            DgvLoadCombinationThickness.ColumnHeadersHeight = 30;
            DgvLoadCombinationThickness.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            DgvLoadCombinationThickness.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5 });
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle21.BackColor = Color.White;
            dataGridViewCellStyle21.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle21.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle21.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle21.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle21.WrapMode = DataGridViewTriState.False;
            DgvLoadCombinationThickness.DefaultCellStyle = dataGridViewCellStyle21;
            DgvLoadCombinationThickness.Location = new Point(7, 5);
            DgvLoadCombinationThickness.Name = "DgvLoadCombinationThickness";
            DgvLoadCombinationThickness.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle22.BackColor = Color.FromArgb(52, 52, 52);
            dataGridViewCellStyle22.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle22.ForeColor = SystemColors.Info;
            dataGridViewCellStyle22.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle22.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle22.WrapMode = DataGridViewTriState.True;
            DgvLoadCombinationThickness.RowHeadersDefaultCellStyle = dataGridViewCellStyle22;
            DgvLoadCombinationThickness.RowHeadersVisible = false;
            DgvLoadCombinationThickness.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle23.BackColor = Color.FromArgb(224, 224, 224);
            DgvLoadCombinationThickness.RowsDefaultCellStyle = dataGridViewCellStyle23;
            DgvLoadCombinationThickness.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            DgvLoadCombinationThickness.Size = new Size(250, 587);
            DgvLoadCombinationThickness.TabIndex = 7;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.HeaderText = "Column2";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle24.Font = new Font("Calibri", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle24;
            dataGridViewTextBoxColumn5.HeaderText = "Load Combination";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // BTNfactorAccept
            // 
            BTNfactorAccept.Dock = DockStyle.Right;
            BTNfactorAccept.FlatStyle = FlatStyle.Flat;
            BTNfactorAccept.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BTNfactorAccept.Image = (Image)resources.GetObject("BTNfactorAccept.Image");
            BTNfactorAccept.ImageAlign = ContentAlignment.MiddleLeft;
            BTNfactorAccept.Location = new Point(121, 0);
            BTNfactorAccept.Name = "BTNfactorAccept";
            BTNfactorAccept.Padding = new Padding(5, 0, 0, 0);
            BTNfactorAccept.Size = new Size(126, 23);
            BTNfactorAccept.TabIndex = 44;
            BTNfactorAccept.Text = "Factor Update";
            BTNfactorAccept.UseVisualStyleBackColor = true;
            BTNfactorAccept.Click += BTNfactorAccept_Click;
            // 
            // BtnSizingAccept
            // 
            BtnSizingAccept.FlatAppearance.BorderColor = Color.Silver;
            BtnSizingAccept.FlatStyle = FlatStyle.Flat;
            BtnSizingAccept.Font = new Font("Open Sans", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BtnSizingAccept.Image = (Image)resources.GetObject("BtnSizingAccept.Image");
            BtnSizingAccept.ImageAlign = ContentAlignment.MiddleLeft;
            BtnSizingAccept.Location = new Point(471, 595);
            BtnSizingAccept.Name = "BtnSizingAccept";
            BtnSizingAccept.Size = new Size(77, 45);
            BtnSizingAccept.TabIndex = 1;
            BtnSizingAccept.Text = "Accept";
            BtnSizingAccept.UseVisualStyleBackColor = true;
            BtnSizingAccept.Click += BtnSizingAccept_Click;
            // 
            // BtnArrowToRightSizing
            // 
            BtnArrowToRightSizing.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BtnArrowToRightSizing.Image = (Image)resources.GetObject("BtnArrowToRightSizing.Image");
            BtnArrowToRightSizing.Location = new Point(263, 120);
            BtnArrowToRightSizing.Name = "BtnArrowToRightSizing";
            BtnArrowToRightSizing.Size = new Size(30, 56);
            BtnArrowToRightSizing.TabIndex = 1;
            BtnArrowToRightSizing.UseVisualStyleBackColor = true;
            BtnArrowToRightSizing.Click += BtnArrowToRightSizing_Click;
            // 
            // BtnArrowToLeftSizing
            // 
            BtnArrowToLeftSizing.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BtnArrowToLeftSizing.Image = (Image)resources.GetObject("BtnArrowToLeftSizing.Image");
            BtnArrowToLeftSizing.Location = new Point(263, 182);
            BtnArrowToLeftSizing.Name = "BtnArrowToLeftSizing";
            BtnArrowToLeftSizing.Size = new Size(30, 56);
            BtnArrowToLeftSizing.TabIndex = 1;
            BtnArrowToLeftSizing.UseVisualStyleBackColor = true;
            BtnArrowToLeftSizing.Click += BtnArrowToLeftSizing_Click;
            // 
            // BtnDesignAccept
            // 
            BtnDesignAccept.FlatAppearance.BorderColor = Color.Silver;
            BtnDesignAccept.FlatStyle = FlatStyle.Flat;
            BtnDesignAccept.Font = new Font("Open Sans", 6.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            BtnDesignAccept.Image = (Image)resources.GetObject("BtnDesignAccept.Image");
            BtnDesignAccept.ImageAlign = ContentAlignment.TopCenter;
            BtnDesignAccept.Location = new Point(503, 598);
            BtnDesignAccept.Name = "BtnDesignAccept";
            BtnDesignAccept.Size = new Size(45, 46);
            BtnDesignAccept.TabIndex = 9;
            BtnDesignAccept.Text = "Accept";
            BtnDesignAccept.TextAlign = ContentAlignment.BottomCenter;
            BtnDesignAccept.UseVisualStyleBackColor = true;
            BtnDesignAccept.Click += BtnDesignAccept_Click;
            // 
            // BtnArrowToRightThickness
            // 
            BtnArrowToRightThickness.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BtnArrowToRightThickness.Image = (Image)resources.GetObject("BtnArrowToRightThickness.Image");
            BtnArrowToRightThickness.Location = new Point(263, 119);
            BtnArrowToRightThickness.Name = "BtnArrowToRightThickness";
            BtnArrowToRightThickness.Size = new Size(30, 56);
            BtnArrowToRightThickness.TabIndex = 10;
            BtnArrowToRightThickness.UseVisualStyleBackColor = true;
            BtnArrowToRightThickness.Click += BtnArrowToRightThickness_Click;
            // 
            // BtnArrowToLeftThickness
            // 
            BtnArrowToLeftThickness.Font = new Font("Calibri", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            BtnArrowToLeftThickness.Image = (Image)resources.GetObject("BtnArrowToLeftThickness.Image");
            BtnArrowToLeftThickness.Location = new Point(263, 181);
            BtnArrowToLeftThickness.Name = "BtnArrowToLeftThickness";
            BtnArrowToLeftThickness.Size = new Size(30, 56);
            BtnArrowToLeftThickness.TabIndex = 12;
            BtnArrowToLeftThickness.UseVisualStyleBackColor = true;
            BtnArrowToLeftThickness.Click += BtnArrowToLeftThickness_Click;
            // 
            // FrmLoadCombinationFooting
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(565, 702);
            Controls.Add(TabControl1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FrmLoadCombinationFooting";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Set Load Combination";
            Load += FrmLoadCombinationFooting_Load;
            TabControl1.ResumeLayout(false);
            TabPage1.ResumeLayout(false);
            TabPage1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            StatusStrip2.ResumeLayout(false);
            StatusStrip2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationSizingSet).EndInit();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationSizing).EndInit();
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationThicknessSet).EndInit();
            ((System.ComponentModel.ISupportInitialize)DgvLoadCombinationThickness).EndInit();
            ResumeLayout(false);
        }
        #endregion

        internal TabControl TabControl1;
        internal TabPage TabPage1;
        internal StatusStrip StatusStrip2;
        internal ToolStripProgressBar ToolStripProgBarUltimate;
        internal DataGridView DgvLoadCombinationSizingSet;
        internal Button BtnSizingAccept;
        internal Button BtnArrowToRightSizing;
        internal Button BtnExtractCombination;
        internal DataGridView DgvLoadCombinationSizing;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        internal Button BtnArrowToLeftSizing;
        private TabPage tabPage2;
        internal StatusStrip statusStrip1;
        internal ToolStripProgressBar ToolStripProgBarService;
        internal DataGridView DgvLoadCombinationThicknessSet;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        internal Button BtnDesignAccept;
        internal Button BtnArrowToRightThickness;
        internal Button BtnExtractLoadCombination_Serv;
        internal DataGridView DgvLoadCombinationThickness;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        internal Button BtnArrowToLeftThickness;
        private Panel panel1;
        private TextBox TxtFactored;
        internal Button BTNfactorAccept;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn DataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn Factor;
    }
}
