/*
 * Runs a two-tab dialog (ultimate and service) where the user picks which beam load combinations
 * to keep. On load, the right-hand grid of each tab is filled from its saved database table.
 * Extract fills the left-hand grid from the analysis program named in GraphicsStoredData.FEA_Use.
 * The arrow buttons move selected rows between the two grids, and Accept replaces the saved table
 * with the right-hand grid's rows. Both tabs run the same code on their own grids, table and
 * progress bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.Properties;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.HelperFunction;

namespace TalroNix.Common.FEAccess.LoadCombination;

internal class FrmLoadCombinationBeam : Form
{
	/// <summary>
	/// Holds the two pages, ultimate first and service second; their controls never reference each
	/// other.
	/// </summary>
	internal TabControl TabSetLoadCombination;

	internal TabPage TabPageUltimate;

	internal StatusStrip StatusStrip2;

	internal ToolStripProgressBar ToolStripProgBarUltimate;

	/// <summary>
	/// Right-hand list of chosen ultimate combinations: Load fills it from
	/// LoadCombination_Ultimate_Beam, and BtnAccept_Click writes it back there.
	/// </summary>
	internal DataGridView DgvLoadCombinationUltimateSet;

	internal Button BtnAccept;

	internal Button BtnArrowToRightUltimate;

	internal Button BtnExtractCombinationUltimate;

	/// <summary>
	/// Left-hand list of ultimate candidates, filled only by BtnExtractCombinationUltimate_Click.
	/// </summary>
	internal DataGridView DgvLoadCombinationUltimate;

	internal Button BtnArrowToLeftUltimate;

	private TabPage TabPageService;

	internal StatusStrip statusStrip1;

	internal ToolStripProgressBar ToolStripProgBarService;

	internal DataGridView DgvLoadCombinationServiceSet;

	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;

	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;

	internal Button BtnAcceptService;

	internal Button BtnArrowToRightServices;

	internal Button BtnExtractCombinationService;

	internal DataGridView DgvLoadCombinationService;

	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;

	private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;

	internal Button BtnArrowToLeftService;

	/// <summary>
	/// The first column of every grid is hidden and holds the case number, and the second column
	/// shows the name; MoveSelectedRows and the save loops rely on this cell order.
	/// </summary>
	private DataGridViewTextBoxColumn UltimateCaseNumberSet;

	private DataGridViewTextBoxColumn UltimateCaseNameSet;

	private DataGridViewTextBoxColumn UltimateCaseNumber;

	private DataGridViewTextBoxColumn UltimateCaseName;

	private IContainer components = null;

	public FrmLoadCombinationBeam()
	{
		InitializeComponent();
		// This runs after InitializeComponent set AutoScaleMode to Font, so the form scales by DPI
		// instead.
		AutoScaleMode = AutoScaleMode.Dpi;
	}

	private void FrmLoadCombinationBeam_Load(object sender, EventArgs e)
	{
		try
		{
			// saveLocation is the database passed to SQLCommandLibrary, and errorLocation is where
			// its errors are logged.
			string saveLocation = GlobalVariable.SaveLocation;
			string errorLocation = GlobalVariable.ErrorLocation;
			// Only the right-hand "Set" grids are restored here; the left-hand grids stay empty
			// until Extract is pressed.
			LoadDataToGrid(DgvLoadCombinationUltimateSet, new SQLCommandLibrary().GetDataTable(saveLocation, errorLocation, "SELECT * FROM LoadCombination_Ultimate_Beam", null));
			LoadDataToGrid(DgvLoadCombinationServiceSet, new SQLCommandLibrary().GetDataTable(saveLocation, errorLocation, "SELECT * FROM LoadCombination_Service_Beam", null));
		}
		catch (Exception ex)
		{
			// A failure on either query stops both loads, so the service grid may stay empty when
			// only the ultimate query failed.
			MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Rebuilds a grid from a table by position, not by column name. For example, with 2 grid
	/// columns, a 3-value row keeps its first two values, and a 1-value row leaves the second cell
	/// null.
	/// </summary>
	private void LoadDataToGrid(DataGridView grid, DataTable table)
	{
		// The clear comes before the null check, so a null table leaves the grid empty rather than
		// unchanged.
		grid.Rows.Clear();
		if (table == null)
		{
			return;
		}
		foreach (DataRow row in table.Rows)
		{
			object[] values = new object[grid.ColumnCount];
			int copied = Math.Min(grid.ColumnCount, row.ItemArray.Length);
			Array.Copy(row.ItemArray, values, copied);
			grid.Rows.Add(values);
		}
	}

	/// <summary>
	/// Moves every selected row to the end of target, copying only cells 0 and 1. Cell 2 is set
	/// only when setCol2Value is given and target has more than two columns.
	/// </summary>
	private void MoveSelectedRows(DataGridView source, DataGridView target, int? setCol2Value = null)
	{
		// The selection is copied to a list first, because removing rows from source changes
		// SelectedRows while it is being walked.
		List<DataGridViewRow> list = source.SelectedRows.Cast<DataGridViewRow>().ToList();
		foreach (DataGridViewRow item in list)
		{
			int index = target.Rows.Add();
			target.Rows[index].Cells[0].Value = item.Cells[0].Value;
			target.Rows[index].Cells[1].Value = item.Cells[1].Value;
			if (setCol2Value.HasValue && target.ColumnCount > 2)
			{
				target.Rows[index].Cells[2].Value = setCol2Value.Value;
			}
			source.Rows.Remove(item);
		}
	}

	private void BtnArrowToRightUltimate_Click(object sender, EventArgs e)
	{
		// Each arrow handler pairs one grid with its partner on the same tab; the right arrows add
		// to the chosen list and the left arrows return rows to the candidate list.
		MoveSelectedRows(DgvLoadCombinationUltimate, DgvLoadCombinationUltimateSet);
	}

	private void BtnArrowToLeftUltimate_Click(object sender, EventArgs e)
	{
		MoveSelectedRows(DgvLoadCombinationUltimateSet, DgvLoadCombinationUltimate);
	}

	private void BtnArrowToRightServices_Click(object sender, EventArgs e)
	{
		MoveSelectedRows(DgvLoadCombinationService, DgvLoadCombinationServiceSet);
	}

	private void BtnArrowToLeftService_Click(object sender, EventArgs e)
	{
		MoveSelectedRows(DgvLoadCombinationServiceSet, DgvLoadCombinationService);
	}

	private void BtnExtractCombinationUltimate_Click(object sender, EventArgs e)
	{
		try
		{
			string saveLocation = GlobalVariable.SaveLocation;
			string errorLocation = GlobalVariable.ErrorLocation;
			// Both grids are cleared before extraction, so the current selection is lost even when
			// extraction then fails or finds nothing.
			DgvLoadCombinationUltimate.Rows.Clear();
			DgvLoadCombinationUltimateSet.Rows.Clear();
			LoadCombinationData[] combinations = null;
			// The extractor is chosen by an exact, case-sensitive string match. Any other value
			// shows a message and leaves both grids empty.
			switch (GraphicsStoredData.FEA_Use)
			{
			case "STAAD":
				combinations = new ExtractSTAADResult().GetLoadCombinations(errorLocation);
				break;
			case "ETABS":
				combinations = new ExtractETABSResult().GetLoadCombinations(errorLocation);
				break;
			case "FRAMECE":
				combinations = new ExtractFRAMECeResult().GetFrameLoadCombinationBeam(errorLocation);
				break;
			case "MIDAS":
				combinations = new ExtractMIDASResult().GetFrameLoadCombinationBeam(errorLocation);
				break;
			default:
				MessageBox.Show("Unsupported FEA software type.", Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (combinations == null || combinations.Length == 0)
			{
				MessageBox.Show("No load combinations found.", Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			foreach (LoadCombinationData combination in combinations)
			{
				// Only the left grid is filled; the user must move rows right before Accept will
				// save them.
				DgvLoadCombinationUltimate.Rows.Add(combination.CaseNumber, combination.CaseTitle);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void BtnAccept_Click(object sender, EventArgs e)
	{
		try
		{
			string saveLocation = GlobalVariable.SaveLocation;
			string errorLocation = GlobalVariable.ErrorLocation;
			int count = DgvLoadCombinationUltimateSet.Rows.Count;
			// With no rows the table is not cleared, so the previously saved combinations stay in
			// the database.
			if (count == 0)
			{
				ToolStripProgBarUltimate.Value = 0;
				MessageBox.Show(Resources.WarningLoadCombNotSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				// Example: with 3 rows the step is 33.33, so the bar reads 33, 66 and then 100.
				// Math.Min keeps rounding from going past the bar's 100 maximum.
				double progressStep = 100.0 / count;
				ToolStripProgBarUltimate.Value = 0;
				// The whole saved set is replaced. A row that fails to insert is logged and
				// stops the save with an error, so the table keeps only the rows before it.
				new SQLCommandLibrary().ClearTable(saveLocation, errorLocation, "LoadCombination_Ultimate_Beam");
				for (int i = 0; i < count; i++)
				{
					DataGridViewRow row = DgvLoadCombinationUltimateSet.Rows[i];
					string comboNo = row.Cells[0].Value?.ToString();
					string comboName = row.Cells[1].Value?.ToString();
					if (string.IsNullOrWhiteSpace(comboNo) || string.IsNullOrWhiteSpace(comboName))
					{
						continue;
					}
					try
					{
						Dictionary<string, object> parameters = new Dictionary<string, object>
						{
							["@ComboNo"] = comboNo,
							["@ComboName"] = comboName
						};
						string actualQuery = "INSERT INTO \r\n                                                LoadCombination_Ultimate_Beam\r\n                                                    (ComboNo, ComboName) \r\n                                                VALUES (@ComboNo, @ComboName)";
						new SQLCommandLibrary().Execute_CRUD(saveLocation, errorLocation, actualQuery, parameters);
					}
					catch (Exception exception)
					{
						new HelperAPI().LogErrorToFile(exception, errorLocation);
						// Rethrowing sends the error to the outer catch, which shows it to the
						// user after it has been logged here.
						throw;
					}
					ToolStripProgBarUltimate.Value = Math.Min(100, (int)((i + 1) * progressStep));
					// DoEvents repaints the bar during the loop, but it also lets other clicks on
					// this form run before the save finishes.
					Application.DoEvents();
				}
				ToolStripProgBarUltimate.Value = 100;
				MessageBox.Show(Resources.WarningLoadCombiSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void BtnExtractCombinationService_Click(object sender, EventArgs e)
	{
		try
		{
			string saveLocation = GlobalVariable.SaveLocation;
			string errorLocation = GlobalVariable.ErrorLocation;
			// Mirrors the ultimate extraction but fills only the service grids; both tabs ask the
			// same extractor.
			DgvLoadCombinationService.Rows.Clear();
			DgvLoadCombinationServiceSet.Rows.Clear();
			LoadCombinationData[] combinations = null;
			switch (GraphicsStoredData.FEA_Use)
			{
			case "STAAD":
				combinations = new ExtractSTAADResult().GetLoadCombinations(errorLocation);
				break;
			case "ETABS":
				combinations = new ExtractETABSResult().GetLoadCombinations(errorLocation);
				break;
			case "FRAMECE":
				combinations = new ExtractFRAMECeResult().GetFrameLoadCombinationBeam(errorLocation);
				break;
			case "MIDAS":
				combinations = new ExtractMIDASResult().GetFrameLoadCombinationBeam(errorLocation);
				break;
			default:
				MessageBox.Show("Unsupported FEA software type.", Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (combinations == null || combinations.Length == 0)
			{
				MessageBox.Show("No load combinations found.", Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			foreach (LoadCombinationData combination in combinations)
			{
				DgvLoadCombinationService.Rows.Add(combination.CaseNumber, combination.CaseTitle);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	private void BtnAcceptService_Click(object sender, EventArgs e)
	{
		try
		{
			string saveLocation = GlobalVariable.SaveLocation;
			string errorLocation = GlobalVariable.ErrorLocation;
			int count = DgvLoadCombinationServiceSet.Rows.Count;
			if (count == 0)
			{
				ToolStripProgBarService.Value = 0;
				MessageBox.Show(Resources.WarningLoadCombNotSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				double progressStep = 100.0 / count;
				ToolStripProgBarService.Value = 0;
				// The service save follows the same clear-then-insert order as the ultimate save,
				// on LoadCombination_Service_Beam; a failed insert leaves only the rows written
				// before it.
				new SQLCommandLibrary().ClearTable(saveLocation, errorLocation, "LoadCombination_Service_Beam");
				for (int i = 0; i < count; i++)
				{
					DataGridViewRow row = DgvLoadCombinationServiceSet.Rows[i];
					string comboNo = row.Cells[0].Value?.ToString();
					string comboName = row.Cells[1].Value?.ToString();
					if (string.IsNullOrWhiteSpace(comboNo) || string.IsNullOrWhiteSpace(comboName))
					{
						continue;
					}
					try
					{
						Dictionary<string, object> parameters = new Dictionary<string, object>
						{
							["@ComboNo"] = comboNo,
							["@ComboName"] = comboName
						};
						string actualQuery = "INSERT INTO \r\n                                                LoadCombination_Service_Beam\r\n                                                    (ComboNo, ComboName) \r\n                                                VALUES (@ComboNo, @ComboName)";
						new SQLCommandLibrary().Execute_CRUD(saveLocation, errorLocation, actualQuery, parameters);
					}
					catch (Exception exception)
					{
						new HelperAPI().LogErrorToFile(exception, errorLocation);
						throw;
					}
					ToolStripProgBarService.Value = Math.Min(100, (int)((i + 1) * progressStep));
					Application.DoEvents();
				}
				ToolStripProgBarService.Value = 100;
				MessageBox.Show(Resources.WarningLoadCombiSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
		catch (Exception ex)
		{
			MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Disposes the designer's component container when it exists, then lets the base Form release
	/// the controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds both tabs with the same layout, gives each grid a hidden number column and a filling
	/// name column, and connects the button Click and form Load handlers.
	/// </summary>
	private void InitializeComponent()
	{
		DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
		DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmLoadCombinationBeam));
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
		TabSetLoadCombination = new TabControl();
		TabPageUltimate = new TabPage();
		StatusStrip2 = new StatusStrip();
		ToolStripProgBarUltimate = new ToolStripProgressBar();
		DgvLoadCombinationUltimateSet = new DataGridView();
		UltimateCaseNumberSet = new DataGridViewTextBoxColumn();
		UltimateCaseNameSet = new DataGridViewTextBoxColumn();
		BtnAccept = new Button();
		BtnArrowToRightUltimate = new Button();
		BtnExtractCombinationUltimate = new Button();
		DgvLoadCombinationUltimate = new DataGridView();
		UltimateCaseNumber = new DataGridViewTextBoxColumn();
		UltimateCaseName = new DataGridViewTextBoxColumn();
		BtnArrowToLeftUltimate = new Button();
		TabPageService = new TabPage();
		statusStrip1 = new StatusStrip();
		ToolStripProgBarService = new ToolStripProgressBar();
		DgvLoadCombinationServiceSet = new DataGridView();
		dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
		dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
		BtnAcceptService = new Button();
		BtnArrowToRightServices = new Button();
		BtnExtractCombinationService = new Button();
		DgvLoadCombinationService = new DataGridView();
		dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
		dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
		BtnArrowToLeftService = new Button();
		TabSetLoadCombination.SuspendLayout();
		TabPageUltimate.SuspendLayout();
		StatusStrip2.SuspendLayout();
		((ISupportInitialize)DgvLoadCombinationUltimateSet).BeginInit();
		((ISupportInitialize)DgvLoadCombinationUltimate).BeginInit();
		TabPageService.SuspendLayout();
		statusStrip1.SuspendLayout();
		((ISupportInitialize)DgvLoadCombinationServiceSet).BeginInit();
		((ISupportInitialize)DgvLoadCombinationService).BeginInit();
		SuspendLayout();
		TabSetLoadCombination.Controls.Add(TabPageUltimate);
		TabSetLoadCombination.Controls.Add(TabPageService);
		TabSetLoadCombination.Dock = DockStyle.Fill;
		TabSetLoadCombination.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		TabSetLoadCombination.Location = new Point(0, 0);
		TabSetLoadCombination.Name = "TabSetLoadCombination";
		TabSetLoadCombination.SelectedIndex = 0;
		TabSetLoadCombination.Size = new Size(561, 646);
		TabSetLoadCombination.TabIndex = 8;
		TabPageUltimate.BackColor = Color.White;
		TabPageUltimate.Controls.Add(StatusStrip2);
		TabPageUltimate.Controls.Add(DgvLoadCombinationUltimateSet);
		TabPageUltimate.Controls.Add(BtnAccept);
		TabPageUltimate.Controls.Add(BtnArrowToRightUltimate);
		TabPageUltimate.Controls.Add(BtnExtractCombinationUltimate);
		TabPageUltimate.Controls.Add(DgvLoadCombinationUltimate);
		TabPageUltimate.Controls.Add(BtnArrowToLeftUltimate);
		TabPageUltimate.Location = new Point(4, 24);
		TabPageUltimate.Name = "TabPageUltimate";
		TabPageUltimate.Padding = new Padding(3);
		TabPageUltimate.Size = new Size(553, 618);
		TabPageUltimate.TabIndex = 1;
		TabPageUltimate.Text = "Ultimate Load Combination";
		StatusStrip2.Items.AddRange(new ToolStripItem[] { ToolStripProgBarUltimate });
		StatusStrip2.Location = new Point(3, 591);
		StatusStrip2.Name = "StatusStrip2";
		StatusStrip2.RightToLeft = RightToLeft.Yes;
		StatusStrip2.Size = new Size(547, 24);
		StatusStrip2.TabIndex = 5;
		StatusStrip2.Text = "StatusStripService";
		ToolStripProgBarUltimate.Name = "ToolStripProgBarUltimate";
		ToolStripProgBarUltimate.Size = new Size(200, 18);
		ToolStripProgBarUltimate.Step = 40;
		ToolStripProgBarUltimate.Style = ProgressBarStyle.Continuous;
		DgvLoadCombinationUltimateSet.AllowUserToAddRows = false;
		DgvLoadCombinationUltimateSet.AllowUserToDeleteRows = false;
		DgvLoadCombinationUltimateSet.AllowUserToResizeRows = false;
		dataGridViewCellStyle1.BackColor = Color.White;
		DgvLoadCombinationUltimateSet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
		DgvLoadCombinationUltimateSet.BorderStyle = BorderStyle.Fixed3D;
		DgvLoadCombinationUltimateSet.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
		DgvLoadCombinationUltimateSet.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle2.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle2.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle2.ForeColor = SystemColors.Info;
		dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationUltimateSet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
		DgvLoadCombinationUltimateSet.ColumnHeadersHeight = 30;
		DgvLoadCombinationUltimateSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		DgvLoadCombinationUltimateSet.Columns.AddRange(new DataGridViewColumn[] { UltimateCaseNumberSet, UltimateCaseNameSet });
		dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle3.BackColor = Color.White;
		dataGridViewCellStyle3.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle3.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
		DgvLoadCombinationUltimateSet.DefaultCellStyle = dataGridViewCellStyle3;
		DgvLoadCombinationUltimateSet.Location = new Point(298, 6);
		DgvLoadCombinationUltimateSet.Name = "DgvLoadCombinationUltimateSet";
		DgvLoadCombinationUltimateSet.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
		dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle4.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle4.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle4.ForeColor = SystemColors.Info;
		dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationUltimateSet.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
		DgvLoadCombinationUltimateSet.RowHeadersVisible = false;
		DgvLoadCombinationUltimateSet.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		dataGridViewCellStyle5.BackColor = Color.FromArgb(238, 238, 238);
		DgvLoadCombinationUltimateSet.RowsDefaultCellStyle = dataGridViewCellStyle5;
		DgvLoadCombinationUltimateSet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		DgvLoadCombinationUltimateSet.Size = new Size(250, 523);
		DgvLoadCombinationUltimateSet.TabIndex = 0;
		UltimateCaseNumberSet.HeaderText = "Column3";
		UltimateCaseNumberSet.Name = "UltimateCaseNumberSet";
		UltimateCaseNumberSet.Visible = false;
		UltimateCaseNameSet.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle6.BackColor = Color.FromArgb(52, 52, 52);
		UltimateCaseNameSet.DefaultCellStyle = dataGridViewCellStyle6;
		UltimateCaseNameSet.HeaderText = "Selected Load Combination";
		UltimateCaseNameSet.Name = "UltimateCaseNameSet";
		BtnAccept.FlatAppearance.BorderColor = Color.Silver;
		BtnAccept.FlatStyle = FlatStyle.Flat;
		BtnAccept.Font = new Font("Open Sans", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		BtnAccept.Image = (Image)resources.GetObject("BtnAccept.Image");
		BtnAccept.ImageAlign = ContentAlignment.TopCenter;
		BtnAccept.Location = new Point(503, 536);
		BtnAccept.Name = "BtnAccept";
		BtnAccept.Size = new Size(45, 46);
		BtnAccept.TabIndex = 1;
		BtnAccept.Text = "Accept";
		BtnAccept.TextAlign = ContentAlignment.BottomCenter;
		BtnAccept.UseVisualStyleBackColor = true;
		BtnAccept.Click += BtnAccept_Click;
		BtnArrowToRightUltimate.Font = new Font("Calibri", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		BtnArrowToRightUltimate.Image = (Image)resources.GetObject("BtnArrowToRightUltimate.Image");
		BtnArrowToRightUltimate.Location = new Point(263, 120);
		BtnArrowToRightUltimate.Name = "BtnArrowToRightUltimate";
		BtnArrowToRightUltimate.Size = new Size(30, 56);
		BtnArrowToRightUltimate.TabIndex = 1;
		BtnArrowToRightUltimate.UseVisualStyleBackColor = true;
		BtnArrowToRightUltimate.Click += BtnArrowToRightUltimate_Click;
		BtnExtractCombinationUltimate.BackColor = Color.FromArgb(56, 161, 244);
		BtnExtractCombinationUltimate.FlatAppearance.BorderSize = 0;
		BtnExtractCombinationUltimate.FlatStyle = FlatStyle.Flat;
		BtnExtractCombinationUltimate.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		BtnExtractCombinationUltimate.ForeColor = Color.White;
		BtnExtractCombinationUltimate.Location = new Point(8, 536);
		BtnExtractCombinationUltimate.Name = "BtnExtractCombinationUltimate";
		BtnExtractCombinationUltimate.Size = new Size(489, 46);
		BtnExtractCombinationUltimate.TabIndex = 1;
		BtnExtractCombinationUltimate.Text = "Extract Load Combination";
		BtnExtractCombinationUltimate.UseVisualStyleBackColor = false;
		BtnExtractCombinationUltimate.Click += BtnExtractCombinationUltimate_Click;
		DgvLoadCombinationUltimate.AllowUserToAddRows = false;
		DgvLoadCombinationUltimate.AllowUserToDeleteRows = false;
		DgvLoadCombinationUltimate.AllowUserToResizeRows = false;
		dataGridViewCellStyle7.BackColor = Color.White;
		DgvLoadCombinationUltimate.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
		DgvLoadCombinationUltimate.BorderStyle = BorderStyle.Fixed3D;
		DgvLoadCombinationUltimate.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
		DgvLoadCombinationUltimate.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle8.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle8.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle8.ForeColor = SystemColors.Info;
		dataGridViewCellStyle8.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle8.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle8.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationUltimate.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
		DgvLoadCombinationUltimate.ColumnHeadersHeight = 30;
		DgvLoadCombinationUltimate.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		DgvLoadCombinationUltimate.Columns.AddRange(new DataGridViewColumn[] { UltimateCaseNumber, UltimateCaseName });
		dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle9.BackColor = Color.White;
		dataGridViewCellStyle9.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle9.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle9.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle9.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle9.WrapMode = DataGridViewTriState.False;
		DgvLoadCombinationUltimate.DefaultCellStyle = dataGridViewCellStyle9;
		DgvLoadCombinationUltimate.Location = new Point(7, 6);
		DgvLoadCombinationUltimate.Name = "DgvLoadCombinationUltimate";
		DgvLoadCombinationUltimate.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
		dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle10.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle10.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle10.ForeColor = SystemColors.Info;
		dataGridViewCellStyle10.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle10.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle10.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationUltimate.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
		DgvLoadCombinationUltimate.RowHeadersVisible = false;
		DgvLoadCombinationUltimate.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		dataGridViewCellStyle11.BackColor = Color.FromArgb(224, 224, 224);
		DgvLoadCombinationUltimate.RowsDefaultCellStyle = dataGridViewCellStyle11;
		DgvLoadCombinationUltimate.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		DgvLoadCombinationUltimate.Size = new Size(250, 523);
		DgvLoadCombinationUltimate.TabIndex = 0;
		UltimateCaseNumber.HeaderText = "UltimateCaseNumber";
		UltimateCaseNumber.Name = "UltimateCaseNumber";
		UltimateCaseNumber.Visible = false;
		UltimateCaseName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle12.Font = new Font("Calibri", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		UltimateCaseName.DefaultCellStyle = dataGridViewCellStyle12;
		UltimateCaseName.HeaderText = "Load Combination";
		UltimateCaseName.Name = "UltimateCaseName";
		BtnArrowToLeftUltimate.Font = new Font("Calibri", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		BtnArrowToLeftUltimate.Image = (Image)resources.GetObject("BtnArrowToLeftUltimate.Image");
		BtnArrowToLeftUltimate.Location = new Point(263, 182);
		BtnArrowToLeftUltimate.Name = "BtnArrowToLeftUltimate";
		BtnArrowToLeftUltimate.Size = new Size(30, 56);
		BtnArrowToLeftUltimate.TabIndex = 1;
		BtnArrowToLeftUltimate.UseVisualStyleBackColor = true;
		BtnArrowToLeftUltimate.Click += BtnArrowToLeftUltimate_Click;
		TabPageService.Controls.Add(statusStrip1);
		TabPageService.Controls.Add(DgvLoadCombinationServiceSet);
		TabPageService.Controls.Add(BtnAcceptService);
		TabPageService.Controls.Add(BtnArrowToRightServices);
		TabPageService.Controls.Add(BtnExtractCombinationService);
		TabPageService.Controls.Add(DgvLoadCombinationService);
		TabPageService.Controls.Add(BtnArrowToLeftService);
		TabPageService.Location = new Point(4, 24);
		TabPageService.Name = "TabPageService";
		TabPageService.Padding = new Padding(3);
		TabPageService.Size = new Size(553, 618);
		TabPageService.TabIndex = 2;
		TabPageService.Text = "Service Load Combination";
		TabPageService.UseVisualStyleBackColor = true;
		statusStrip1.Items.AddRange(new ToolStripItem[] { ToolStripProgBarService });
		statusStrip1.Location = new Point(3, 591);
		statusStrip1.Name = "statusStrip1";
		statusStrip1.RightToLeft = RightToLeft.Yes;
		statusStrip1.Size = new Size(547, 24);
		statusStrip1.TabIndex = 13;
		statusStrip1.Text = "StatusStripService";
		ToolStripProgBarService.Name = "ToolStripProgBarService";
		ToolStripProgBarService.Size = new Size(200, 18);
		ToolStripProgBarService.Step = 40;
		ToolStripProgBarService.Style = ProgressBarStyle.Continuous;
		DgvLoadCombinationServiceSet.AllowUserToAddRows = false;
		DgvLoadCombinationServiceSet.AllowUserToDeleteRows = false;
		DgvLoadCombinationServiceSet.AllowUserToResizeRows = false;
		dataGridViewCellStyle13.BackColor = Color.White;
		DgvLoadCombinationServiceSet.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
		DgvLoadCombinationServiceSet.BorderStyle = BorderStyle.Fixed3D;
		DgvLoadCombinationServiceSet.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
		DgvLoadCombinationServiceSet.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle14.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle14.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle14.ForeColor = SystemColors.Info;
		dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle14.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationServiceSet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
		DgvLoadCombinationServiceSet.ColumnHeadersHeight = 30;
		DgvLoadCombinationServiceSet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		DgvLoadCombinationServiceSet.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3 });
		dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle15.BackColor = Color.White;
		dataGridViewCellStyle15.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle15.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle15.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle15.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle15.WrapMode = DataGridViewTriState.False;
		DgvLoadCombinationServiceSet.DefaultCellStyle = dataGridViewCellStyle15;
		DgvLoadCombinationServiceSet.Location = new Point(298, 5);
		DgvLoadCombinationServiceSet.Name = "DgvLoadCombinationServiceSet";
		DgvLoadCombinationServiceSet.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
		dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle16.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle16.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle16.ForeColor = SystemColors.Info;
		dataGridViewCellStyle16.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle16.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle16.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationServiceSet.RowHeadersDefaultCellStyle = dataGridViewCellStyle16;
		DgvLoadCombinationServiceSet.RowHeadersVisible = false;
		DgvLoadCombinationServiceSet.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		dataGridViewCellStyle17.BackColor = Color.FromArgb(238, 238, 238);
		DgvLoadCombinationServiceSet.RowsDefaultCellStyle = dataGridViewCellStyle17;
		DgvLoadCombinationServiceSet.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		DgvLoadCombinationServiceSet.Size = new Size(250, 523);
		DgvLoadCombinationServiceSet.TabIndex = 6;
		dataGridViewTextBoxColumn2.HeaderText = "Column3";
		dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
		dataGridViewTextBoxColumn2.Visible = false;
		dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle18.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle18;
		dataGridViewTextBoxColumn3.HeaderText = "Selected Load Combination";
		dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
		BtnAcceptService.FlatAppearance.BorderColor = Color.Silver;
		BtnAcceptService.FlatStyle = FlatStyle.Flat;
		BtnAcceptService.Font = new Font("Open Sans", 6.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
		BtnAcceptService.Image = (Image)resources.GetObject("BtnAcceptService.Image");
		BtnAcceptService.ImageAlign = ContentAlignment.TopCenter;
		BtnAcceptService.Location = new Point(502, 535);
		BtnAcceptService.Name = "BtnAcceptService";
		BtnAcceptService.Size = new Size(45, 46);
		BtnAcceptService.TabIndex = 9;
		BtnAcceptService.Text = "Accept";
		BtnAcceptService.TextAlign = ContentAlignment.BottomCenter;
		BtnAcceptService.UseVisualStyleBackColor = true;
		BtnAcceptService.Click += BtnAcceptService_Click;
		BtnArrowToRightServices.Font = new Font("Calibri", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		BtnArrowToRightServices.Image = (Image)resources.GetObject("BtnArrowToRightServices.Image");
		BtnArrowToRightServices.Location = new Point(263, 119);
		BtnArrowToRightServices.Name = "BtnArrowToRightServices";
		BtnArrowToRightServices.Size = new Size(30, 56);
		BtnArrowToRightServices.TabIndex = 10;
		BtnArrowToRightServices.UseVisualStyleBackColor = true;
		BtnArrowToRightServices.Click += BtnArrowToRightServices_Click;
		BtnExtractCombinationService.BackColor = Color.FromArgb(56, 161, 244);
		BtnExtractCombinationService.FlatAppearance.BorderSize = 0;
		BtnExtractCombinationService.FlatStyle = FlatStyle.Flat;
		BtnExtractCombinationService.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		BtnExtractCombinationService.ForeColor = Color.White;
		BtnExtractCombinationService.Location = new Point(8, 535);
		BtnExtractCombinationService.Name = "BtnExtractCombinationService";
		BtnExtractCombinationService.Size = new Size(488, 46);
		BtnExtractCombinationService.TabIndex = 11;
		BtnExtractCombinationService.Text = "Extract Load Combination";
		BtnExtractCombinationService.UseVisualStyleBackColor = false;
		BtnExtractCombinationService.Click += BtnExtractCombinationService_Click;
		DgvLoadCombinationService.AllowUserToAddRows = false;
		DgvLoadCombinationService.AllowUserToDeleteRows = false;
		DgvLoadCombinationService.AllowUserToResizeRows = false;
		dataGridViewCellStyle19.BackColor = Color.White;
		DgvLoadCombinationService.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle19;
		DgvLoadCombinationService.BorderStyle = BorderStyle.Fixed3D;
		DgvLoadCombinationService.CellBorderStyle = DataGridViewCellBorderStyle.SingleVertical;
		DgvLoadCombinationService.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle20.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle20.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle20.ForeColor = SystemColors.Info;
		dataGridViewCellStyle20.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle20.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle20.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationService.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
		DgvLoadCombinationService.ColumnHeadersHeight = 30;
		DgvLoadCombinationService.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
		DgvLoadCombinationService.Columns.AddRange(new DataGridViewColumn[] { dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5 });
		dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle21.BackColor = Color.White;
		dataGridViewCellStyle21.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle21.ForeColor = SystemColors.ControlText;
		dataGridViewCellStyle21.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle21.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle21.WrapMode = DataGridViewTriState.False;
		DgvLoadCombinationService.DefaultCellStyle = dataGridViewCellStyle21;
		DgvLoadCombinationService.Location = new Point(7, 5);
		DgvLoadCombinationService.Name = "DgvLoadCombinationService";
		DgvLoadCombinationService.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
		dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle22.BackColor = Color.FromArgb(52, 52, 52);
		dataGridViewCellStyle22.Font = new Font("Open Sans", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewCellStyle22.ForeColor = SystemColors.Info;
		dataGridViewCellStyle22.SelectionBackColor = SystemColors.Highlight;
		dataGridViewCellStyle22.SelectionForeColor = SystemColors.HighlightText;
		dataGridViewCellStyle22.WrapMode = DataGridViewTriState.True;
		DgvLoadCombinationService.RowHeadersDefaultCellStyle = dataGridViewCellStyle22;
		DgvLoadCombinationService.RowHeadersVisible = false;
		DgvLoadCombinationService.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
		dataGridViewCellStyle23.BackColor = Color.FromArgb(224, 224, 224);
		DgvLoadCombinationService.RowsDefaultCellStyle = dataGridViewCellStyle23;
		DgvLoadCombinationService.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		DgvLoadCombinationService.Size = new Size(250, 523);
		DgvLoadCombinationService.TabIndex = 7;
		dataGridViewTextBoxColumn4.HeaderText = "Column2";
		dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
		dataGridViewTextBoxColumn4.Visible = false;
		dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
		dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleCenter;
		dataGridViewCellStyle24.Font = new Font("Calibri", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle24;
		dataGridViewTextBoxColumn5.HeaderText = "Load Combination";
		dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
		BtnArrowToLeftService.Font = new Font("Calibri", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
		BtnArrowToLeftService.Image = (Image)resources.GetObject("BtnArrowToLeftService.Image");
		BtnArrowToLeftService.Location = new Point(263, 181);
		BtnArrowToLeftService.Name = "BtnArrowToLeftService";
		BtnArrowToLeftService.Size = new Size(30, 56);
		BtnArrowToLeftService.TabIndex = 12;
		BtnArrowToLeftService.UseVisualStyleBackColor = true;
		BtnArrowToLeftService.Click += BtnArrowToLeftService_Click;
		AutoScaleDimensions = new SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(561, 646);
		Controls.Add(TabSetLoadCombination);
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		Name = "FrmLoadCombinationBeam";
		StartPosition = FormStartPosition.CenterScreen;
		Text = "Set Load Combination";
		Load += FrmLoadCombinationBeam_Load;
		TabSetLoadCombination.ResumeLayout(false);
		TabPageUltimate.ResumeLayout(false);
		TabPageUltimate.PerformLayout();
		StatusStrip2.ResumeLayout(false);
		StatusStrip2.PerformLayout();
		((ISupportInitialize)DgvLoadCombinationUltimateSet).EndInit();
		((ISupportInitialize)DgvLoadCombinationUltimate).EndInit();
		TabPageService.ResumeLayout(false);
		TabPageService.PerformLayout();
		statusStrip1.ResumeLayout(false);
		statusStrip1.PerformLayout();
		((ISupportInitialize)DgvLoadCombinationServiceSet).EndInit();
		((ISupportInitialize)DgvLoadCombinationService).EndInit();
		ResumeLayout(false);
	}
}
