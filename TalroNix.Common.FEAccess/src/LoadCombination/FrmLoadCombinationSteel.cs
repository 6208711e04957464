/*
 * Lets the user pick ultimate steel load combinations across two grids. On load, the right grid is
 * filled from the LoadCombination_Ultimate_Steel table. The extract button refills the left grid
 * from the program named by GraphicsStoredData.FEA_Use, and the arrow buttons move selected rows
 * between the grids. Accept empties the table and writes the right grid's rows into it. Both grids
 * have a hidden number column followed by a visible name column, and the moving, loading and
 * saving code all rely on that column order.
 */
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.Properties;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.HelperFunction;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.LoadCombination
{
    public partial class FrmLoadCombinationSteel : Form
    {
        public FrmLoadCombinationSteel()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it replaces the Font scaling mode the designer
            // code assigns.
            AutoScaleMode = AutoScaleMode.Dpi;
        }

        private void FrmLoadCombinationSteel_Load(object sender, EventArgs e)
        {
            try
            {
                var saveLocation = GlobalVariable.SaveLocation;
                var errorLocation = GlobalVariable.ErrorLocation;

                // Load the stored selection into DgvLoadCombinationUltimateSet
                var dtSet = new SQLCommandLibrary()
                    .GetDataTable(saveLocation, errorLocation, "SELECT * FROM LoadCombination_Ultimate_Steel", null);
                // Values are matched by position, so the table's first column fills the hidden
                // number column and its second fills the name column; any further columns are
                // dropped.
                LoadDataToGrid(DgvLoadCombinationUltimateSet, dtSet);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ================= Utility Methods ================= //
        /// <summary>
        /// Clears grid and populates from a DataTable safely.
        /// </summary>
        private void LoadDataToGrid(DataGridView grid, DataTable table)
        {
            // The grid is cleared before the null check, so a null table leaves it empty rather
            // than showing stale rows.
            grid.Rows.Clear();
            if (table == null) return;

            foreach (DataRow row in table.Rows)
            {
                // The array is sized to the grid, not the data row, so a short row leaves its
                // trailing cells null; e.g. a two-column grid and a one-item row gives a null name
                // cell.
                object[] values = new object[grid.ColumnCount];
                int copyCount = Math.Min(grid.ColumnCount, row.ItemArray.Length);
                Array.Copy(row.ItemArray, values, copyCount);
                grid.Rows.Add(values);
            }
        }

        /// <summary>
        /// Moves selected rows from source to target (keeping first two columns; sets third col optionally).
        /// </summary>
        private void MoveSelectedRows(DataGridView source, DataGridView target, int? setCol2Value = null)
        {
            // The selection is copied into a list first because removing rows inside the loop
            // changes the live SelectedRows collection.
            var selectedRows = source.SelectedRows.Cast<DataGridViewRow>().ToList();
            foreach (var row in selectedRows)
            {
                // Rows.Add() with no arguments returns the index of the new empty row, which is
                // then filled cell by cell; only the first two source cells are carried over.
                int newRowIndex = target.Rows.Add();
                target.Rows[newRowIndex].Cells[0].Value = row.Cells[0].Value;
                target.Rows[newRowIndex].Cells[1].Value = row.Cells[1].Value;

                if (setCol2Value.HasValue && target.ColumnCount > 2)
                    target.Rows[newRowIndex].Cells[2].Value = setCol2Value.Value;

                source.Rows.Remove(row);
            }
        }
        // =================================================== //

        /// <summary>
        /// Moves *ultimate* selected rows from Available → Selected.
        /// </summary>
        private void BtnArrowToRightUltimate_Click(object sender, EventArgs e)
        {
            MoveSelectedRows(DgvLoadCombinationUltimate, DgvLoadCombinationUltimateSet);
        }

        /// <summary>
        /// Moves *ultimate* selected rows from Selected → Available.
        /// </summary>
        private void BtnArrowToLeftUltimate_Click(object sender, EventArgs e)
        {
            MoveSelectedRows(DgvLoadCombinationUltimateSet, DgvLoadCombinationUltimate);
        }

        /// <summary>
        /// Extracts combinations from FEA connection and adds to Available table (DgvLoadCombinationUltimate).
        /// </summary>
        private void BtnExtractCombinationUltimate_Click(object sender, EventArgs e)
        {
            try
            {
                var saveLocation = GlobalVariable.SaveLocation;
                var errorLocation = GlobalVariable.ErrorLocation;

                // Clear output grids
                DgvLoadCombinationUltimate.Rows.Clear();
                // Clearing the selected grid hides any selection loaded from the database, but the
                // table itself only changes when Accept is pressed.
                DgvLoadCombinationUltimateSet.Rows.Clear();

                LoadCombinationData[] loadCombinations = null;
                // The match is an exact, case-sensitive string comparison; any other value,
                // including null, reaches default with both grids already emptied.
                switch (GraphicsStoredData.FEA_Use)
                {
                    case "STAAD":
                        loadCombinations = new ExtractSTAADResult().GetLoadCombinations(errorLocation);
                        break;
                    case "ETABS":
                        loadCombinations = new ExtractETABSResult().GetLoadCombinations(errorLocation);
                        break;
                    case "FRAMECE":
                        loadCombinations = new ExtractFRAMECeResult().GetFrameLoadCombinationColumn(errorLocation);
                        break;
                    case "MIDAS":
                        loadCombinations = new ExtractMIDASResult().GetFrameLoadCombinationBeam(errorLocation);
                        break;
                    default:
                        MessageBox.Show("Unsupported FEA software type.", Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }

                // Null and empty results are treated the same, leaving the available grid empty.
                if (loadCombinations == null || loadCombinations.Length == 0)
                {
                    MessageBox.Show("No load combinations found.", Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                foreach (var lc in loadCombinations)
                {
                    // CaseNumber goes to the hidden column and CaseTitle to the visible name
                    // column, matching what the save loop later reads from cells 0 and 1.
                    DgvLoadCombinationUltimate.Rows.Add(new object[] { lc.CaseNumber, lc.CaseTitle });
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Saves combinations in DgvLoadCombinationUltimateSet to database.
        /// </summary>
        private void BtnAccept_Click(object sender, EventArgs e)
        {
            try
            {
                var saveLocation = GlobalVariable.SaveLocation;
                var errorLocation = GlobalVariable.ErrorLocation;

                // AllowUserToAddRows is false on this grid, so Rows.Count has no placeholder new
                // row and counts only real combinations.
                var rowCount = DgvLoadCombinationUltimateSet.Rows.Count;
                if (rowCount == 0)
                {
                    // Reset so a bar left full by an earlier save does not suggest this attempt
                    // succeeded.
                    ToolStripProgBarUltimate.Value = 0;
                    MessageBox.Show(Resources.WarningLoadCombNotSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Each saved row advances the bar by an equal share; with 3 rows, step is 33.33…,
                // giving 33 after the first and 66 after the second.
                double step = 100.0 / rowCount;
                ToolStripProgBarUltimate.Value = 0;

                // Clear target table before writing new rows
                new SQLCommandLibrary().ClearTable(saveLocation, errorLocation, "LoadCombination_Ultimate_Steel");

                // The table is already cleared, so any row skipped below is absent from the stored
                // set, and a failed insert stops the save with an error.
                for (int i = 0; i < rowCount; i++)
                {
                    var row = DgvLoadCombinationUltimateSet.Rows[i];

                    string comboNo = row.Cells[0].Value?.ToString();
                    string comboName = row.Cells[1].Value?.ToString();

                    // A cell counts as blank when its value is null, empty or only whitespace.
                    if (string.IsNullOrWhiteSpace(comboNo) || string.IsNullOrWhiteSpace(comboName))
                        continue;

                    try
                    {
                        var sqlParams = new Dictionary<string, object>
                        {
                            { "@ComboNo",    comboNo },
                            { "@ComboName",  comboName }
                        };

                        // The values are passed as parameters rather than joined into the SQL
                        // text, so quotes in a combination name cannot break the statement.
                        const string query = "INSERT INTO LoadCombination_Ultimate_Steel(ComboNo, ComboName) VALUES(@ComboNo, @ComboName)";
                        new SQLCommandLibrary().Execute_CRUD(saveLocation, errorLocation, query, sqlParams);
                    }
                    catch (Exception exception)
                    {
                        // The exception is logged to the error file here, then rethrown so the
                        // outer handler shows its message and the remaining rows are not
                        // attempted.
                        new HelperAPI().LogErrorToFile(exception, errorLocation);
                        throw;
                    }

                    ToolStripProgBarUltimate.Value = Math.Min(100, (int)((i + 1) * step));
                    // Lets the form repaint the progress bar during the loop; it also processes
                    // other queued input, such as clicks, while the save is running.
                    Application.DoEvents();
                }

                // Forced to 100 because skipped rows never advance the bar, and
                // truncation can leave it short.
                ToolStripProgBarUltimate.Value = 100;
                MessageBox.Show(Resources.WarningLoadCombiSet, Resources.WarningLoadCombititle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
