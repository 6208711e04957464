/*
 * Lets the user pick load combinations taken from the FE program in use and saves the picks to the
 * LoadCombination_Ultimate_Column table. On load, the saved picks fill the right grid. Extract
 * clears both grids and fills the left grid from the extractor that GraphicsStoredData.FEA_Use
 * selects. The arrow buttons move selected rows between the two grids, and Accept writes the right
 * grid back to the table while advancing a progress bar. Both grids hold the case number in a
 * hidden first column and the name in the second, and the copy helpers rely on that order.
 */
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.GraphicsData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.Properties;
using TalroNix.Common.HelperFunction;


namespace TalroNix.Common.FEAccess.LoadCombination
{
    public partial class FrmLoadCombinationColumn : Form
    {
        public FrmLoadCombinationColumn()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces the Font scaling mode that
            // InitializeComponent assigns.
            this.AutoScaleMode = AutoScaleMode.Dpi;
        }



        private void FrmLoadCombinationColumn_Load(object sender, System.EventArgs e)
        {
            try
            {
                string dbPath = GlobalVariable.SaveLocation;
                string errorPath = GlobalVariable.ErrorLocation;                    
                // A failing query is only reported, so the form still opens with an empty
                // selection grid.
                LoadDataToGrid(DgvLoadCombinationUltimateSet,new SQLCommandLibrary().GetDataTable(dbPath, errorPath, "SELECT * FROM LoadCombination_Ultimate_Column", null));
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Clears the grid first, so reloading never duplicates rows, and leaves it empty for a
        /// null table. Values are copied by position: a 3-column table fills a 2-column grid with
        /// its first two values only, and a 1-column table leaves the name cell null.
        /// </summary>
        private void LoadDataToGrid(DataGridView grid, DataTable table)
        {
            grid.Rows.Clear();
            if (table == null) return;

            foreach (DataRow row in table.Rows)
            {
                object[] rowData = new object[grid.ColumnCount];
                int count = Math.Min(grid.ColumnCount, row.ItemArray.Length);
                System.Array.Copy(row.ItemArray, rowData, count);
                grid.Rows.Add(rowData);
            }
        }

        private void MoveSelectedRows(DataGridView source, DataGridView target, int? setCol2Value = null)
        {
            // The selection is copied to a list first, because removing rows from the source
            // changes SelectedRows while it is being walked.
            var selectedRows = source.SelectedRows.Cast<DataGridViewRow>().ToList();

            foreach (var row in selectedRows)
            {
                // Rows.Add() appends an empty row and returns its index, and only cells 0 and 1
                // are copied into it.
                int newIndex = target.Rows.Add();
                target.Rows[newIndex].Cells[0].Value = row.Cells[0].Value;
                target.Rows[newIndex].Cells[1].Value = row.Cells[1].Value;
                // The third cell is written only when a value is given and the target has that
                // column; the arrow buttons pass no value.
                if (setCol2Value.HasValue && target.ColumnCount > 2)
                    target.Rows[newIndex].Cells[2].Value = setCol2Value.Value;

                // Removing the source row means a moved combination sits in only one grid at a
                // time.
                source.Rows.Remove(row);
            }
        }

        //Ultimate
        private void BtnArrowToRightUltimate_Click(object sender, EventArgs e)
        {
            MoveSelectedRows(DgvLoadCombinationUltimate, DgvLoadCombinationUltimateSet);
        }

        private void BtnArrowToLeftUltimate_Click(object sender, EventArgs e)
        {
            MoveSelectedRows(DgvLoadCombinationUltimateSet, DgvLoadCombinationUltimate);
        }
        private void BtnExtractCombinationUltimate_Click(object sender, EventArgs e)
        {
            try
            {
                string dbPath = GlobalVariable.SaveLocation;
                string errorPath = GlobalVariable.ErrorLocation;

                // Both grids restart from the fresh extraction; the saved table is untouched until
                // Accept.
                DgvLoadCombinationUltimate.Rows.Clear();
                DgvLoadCombinationUltimateSet.Rows.Clear();

                LoadCombinationData[] loadCombinations = null;
                // An FEA_Use value not listed here shows a warning and returns, leaving both grids
                // empty.
                switch (GraphicsStoredData.FEA_Use)
                {
                    case "STAAD":
                        loadCombinations = new ExtractSTAADResult().GetLoadCombinations(errorPath);
                        break;
                    case "ETABS":
                        loadCombinations = new ExtractETABSResult().GetLoadCombinations(errorPath);
                        break;
                    case "FRAMECE":
                        loadCombinations = new ExtractFRAMECeResult().GetFrameLoadCombinationColumn(errorPath);
                        break;
                    case "MIDAS":
                        loadCombinations = new ExtractMIDASResult().GetFrameLoadCombinationBeam(errorPath);
                        break;
                    default:
                        MessageBox.Show("Unsupported FEA software type.", Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }

                // A null or empty result is reported as information, not as an error.
                if (loadCombinations == null || loadCombinations.Length == 0)
                {
                    MessageBox.Show("No load combinations found.", Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (var combo in loadCombinations)
                {
                    // The case number goes to the hidden column and the title to the visible one.
                    DgvLoadCombinationUltimate.Rows.Add(new object[] { combo.CaseNumber, combo.CaseTitle });
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnAccept_Click(object sender, EventArgs e)
        {
            try
            {
                string dbPath = GlobalVariable.SaveLocation;
                string errorPath = GlobalVariable.ErrorLocation;
                // The grid does not allow user-added rows, so no blank new-row placeholder is
                // counted here.
                int rowCount = DgvLoadCombinationUltimateSet.Rows.Count;
                if (rowCount == 0)
                {
                    ToolStripProgBarUltimate.Value = 0;
                    MessageBox.Show(Resources.WarningLoadCombNotSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }


                // For example, 8 rows give a step of 12.5, so after the third row the bar shows
                // (int)37.5 = 37.
                double progressStep = 100.0 / rowCount;
                ToolStripProgBarUltimate.Value = 0;
                // The table is emptied before inserting, so Accept replaces the saved list. Rows
                // skipped below are not kept, and a failed insert stops the save.
                new SQLCommandLibrary().ClearTable(dbPath, errorPath, "LoadCombination_Ultimate_Column");
                for (int i = 0; i < rowCount; i++)
                {
                    var row = DgvLoadCombinationUltimateSet.Rows[i];

                    // The ?. operator turns an empty cell into null, so the blank check below
                    // skips that row.
                    string colA = row.Cells[0].Value?.ToString();
                    string colB = row.Cells[1].Value?.ToString();

                    if (string.IsNullOrWhiteSpace(colA) || string.IsNullOrWhiteSpace(colB))
                        continue;

                    try
                    {
                        var parameters = new Dictionary<string, object>
                        {
                            { "@ComboNo", colA },
                            { "@ComboName", colB }
                        };
                        string sqlQuery = "INSERT INTO LoadCombination_Ultimate_Column(ComboNo, ComboName) " +
                                          "VALUES(@ComboNo, @ComboName)";
                        new SQLCommandLibrary().Execute_CRUD(dbPath, errorPath, sqlQuery,parameters);

                    }
                    catch (System.Exception exception)
                    {
                        // A failed insert is logged and passed on, so the error shows instead of
                        // the success message.
                        new HelperAPI().LogErrorToFile(exception, errorPath);
                        throw;
                    }

                    // Math.Min caps rounding above 100. Skipped rows leave the bar
                    // unchanged until it is forced to 100 after the loop.
                    ToolStripProgBarUltimate.Value = Math.Min(100, (int)((i + 1) * progressStep));

                    // Lets the form repaint the progress bar while this loop runs on the UI
                    // thread.
                    Application.DoEvents();
                }
                ToolStripProgBarUltimate.Value = 100;

                MessageBox.Show(Resources.WarningLoadCombiSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK,MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // When this shows, the table may already have been cleared and only partly
                // refilled.
                MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
