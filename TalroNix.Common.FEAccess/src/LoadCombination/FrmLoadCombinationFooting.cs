/*
 * A two-tab dialog for picking the load combinations used for footing sizing and for thickness. On
 * load, previously saved picks are read from two database tables into the right-hand set grids.
 * The Extract buttons fill a left-hand grid from the analysis program named by
 * GraphicsStoredData.FEA_Use. The arrow buttons move selected rows between the left and right
 * grids. Each Accept button empties its table and inserts every complete set row, advancing a
 * progress bar as it goes. Sizing rows carry a third factor cell, while thickness rows hold only a
 * number and a name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.Properties;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.HelperFunction;

namespace TalroNix.Common.FEAccess.LoadCombination
{
    internal partial class FrmLoadCombinationFooting : Form
    {
        public FrmLoadCombinationFooting()
        {
            InitializeComponent();
            // Replaces the Font scaling mode that InitializeComponent sets, so the form scales by
            // screen DPI rather than by font size.
            AutoScaleMode = AutoScaleMode.Dpi;
        }

        #region FrmLoadCombinationColumn

        // ============================
        // Form Load
        // ============================
        private void FrmLoadCombinationFooting_Load(object sender, EventArgs e)
        {
            try
            {
                // Both paths come from GlobalVariable and go to every database call in this form;
                // the second is also where LogErrorToFile writes failures.
                string saveLocation = GlobalVariable.SaveLocation;
                string error = GlobalVariable.ErrorLocation;

                // Load Sizing and Thickness combos
                LoadDataToGrid(DgvLoadCombinationSizingSet,
                    new SQLCommandLibrary().GetDataTable(saveLocation, error, "SELECT * FROM LoadCombination_Service_Footing", null));

                // The sizing set is read from the Service table and the thickness set from the
                // Ultimate table. These are the tables the two Accept handlers rewrite, so
                // reopening the dialog shows the last accepted sets.
                LoadDataToGrid(DgvLoadCombinationThicknessSet,
                    new SQLCommandLibrary().GetDataTable(saveLocation, error, "SELECT * FROM LoadCombination_Ultimate_Footing", null));
            }
            catch (Exception ex)
            {
                // One handler covers both reads, so if the second read fails, the sizing grid
                // keeps the rows already loaded.
                MessageBox.Show(ex.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // Helper to fill DataTable into DataGridView safely
        private void LoadDataToGrid(DataGridView grid, DataTable table)
        {
            // Clearing first means a null table leaves the grid empty instead of keeping old rows.
            grid.Rows.Clear();
            if (table == null) return;

            foreach (DataRow row in table.Rows)
            {
                object[] values = new object[grid.ColumnCount];
                // Cells are copied by position, so the table's column order must match the grid's.
                // For example, the sizing set grid has 3 columns: a 4-item row keeps its first
                // three values, and a 2-item row leaves the factor cell null, which makes Accept
                // skip that row.
                int count = Math.Min(grid.ColumnCount, row.ItemArray.Length);
                Array.Copy(row.ItemArray, values, count);
                grid.Rows.Add(values);
            }
        }

        // ============================
        // Move Selected Rows Between Grids
        // ============================
        private void MoveSelectedRows(DataGridView source, DataGridView target, int? setCol2Value = null)
        {
            // Get a snapshot of selected rows to avoid "Collection was modified" exceptions
            var selectedRows = source.SelectedRows.Cast<DataGridViewRow>().ToList();

            // The loop runs over the snapshot taken above, so removing rows from the source inside
            // the loop does not disturb it.
            foreach (var row in selectedRows)
            {
                // Add to target
                int index = target.Rows.Add();
                // Only the hidden number cell and the visible name cell carry over. A factor in
                // the source row is dropped, so a sizing row moved left and back right gets the
                // default factor again.
                target.Rows[index].Cells[0].Value = row.Cells[0].Value;
                target.Rows[index].Cells[1].Value = row.Cells[1].Value;
                // Only the sizing set grid has a third column; the other three grids have two, and
                // this guard stops a write to a column they lack.
                if (setCol2Value != null && target.ColumnCount > 2)
                    target.Rows[index].Cells[2].Value = setCol2Value;

                // Remove from source
                source.Rows.Remove(row);
            }
        }

        // ============================
        // Sizing Combination Buttons
        // ============================
        private void BtnArrowToRightSizing_Click(object sender, EventArgs e)
        {
            // New sizing picks get the factor 1 as an int. On Accept, ToString turns it into "1".
            MoveSelectedRows(DgvLoadCombinationSizing, DgvLoadCombinationSizingSet, setCol2Value: 1);
        }

        private void BtnArrowToLeftSizing_Click(object sender, EventArgs e)
        {
            MoveSelectedRows(DgvLoadCombinationSizingSet, DgvLoadCombinationSizing);
        }

        // ============================
        // Thickness Combination Buttons
        // ============================
        private void BtnArrowToRightThickness_Click(object sender, EventArgs e)
        {
            // No factor argument is passed, because thickness rows carry only number and name.
            MoveSelectedRows(DgvLoadCombinationThickness, DgvLoadCombinationThicknessSet);
        }

        private void BtnArrowToLeftThickness_Click(object sender, EventArgs e)
        {
            MoveSelectedRows(DgvLoadCombinationThicknessSet, DgvLoadCombinationThickness);
        }

        // ============================
        // Extract Load Combinations
        // ============================
        private void BtnExtractCombination_Click(object sender, EventArgs e)
        {
            try
            {
                string saveLocation = GlobalVariable.SaveLocation;
                string error = GlobalVariable.ErrorLocation;

                // Initialize combos
                DgvLoadCombinationSizing.Rows.Clear();
                // Both grids are emptied, so earlier picks on this tab are gone from the screen.
                // The database keeps them until Accept is pressed.
                DgvLoadCombinationSizingSet.Rows.Clear();

                LoadCombinationData[] combos = null;
                // The match is on exact, case-sensitive strings. Any other value warns and returns
                // with both grids already cleared.
                switch (GraphicsStoredData.FEA_Use)
                {
                    case "STAAD":
                        combos = new ExtractSTAADResult().GetLoadCombinations(error);
                        break;
                    case "ETABS":
                        combos = new ExtractETABSResult().GetLoadCombinations(error);
                        break;
                    case "FRAMECE":
                        // This reader is given the save location, while the other three readers
                        // are given the error path.
                        combos = new ExtractFRAMECeResult().GetFootingLoadCombinations(saveLocation);
                        break;
                    case "MIDAS":
                        combos = new ExtractMIDASResult().GetFrameLoadCombinationBeam(error);
                        break;
                    default:
                        MessageBox.Show("Unsupported FEA software type.", Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }

                // A null result and an empty array are treated the same way.
                if (combos == null || combos.Length == 0)
                {
                    MessageBox.Show("No load combinations found.", Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Populate the grid
                foreach (var combo in combos)
                {
                    // CaseNumber fills the hidden first column and CaseTitle the visible name
                    // column.
                    DgvLoadCombinationSizing.Rows.Add(combo.CaseNumber, combo.CaseTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void BtnExtractLoadCombination_Serv_Click(object sender, EventArgs e)
        {
            try
            {
                string saveLocation = GlobalVariable.SaveLocation;
                string error = GlobalVariable.ErrorLocation;
                // Initialize
                DgvLoadCombinationThickness.Rows.Clear();
                DgvLoadCombinationThicknessSet.Rows.Clear();
                // This uses the same switch as the sizing tab, but the results go to the thickness
                // grids.
                LoadCombinationData[] results1 = null;
                switch (GraphicsStoredData.FEA_Use)
                {
                    case "STAAD":
                        results1 = new ExtractSTAADResult().GetLoadCombinations(error);
                        break;
                    case "ETABS":
                        results1 = new ExtractETABSResult().GetLoadCombinations(error);
                        break;
                    case "FRAMECE":
                        results1 = new ExtractFRAMECeResult().GetFootingLoadCombinations(saveLocation);
                        break;
                    case "MIDAS":
                        results1 = new ExtractMIDASResult().GetFrameLoadCombinationBeam(error);
                        break;
                    default:
                        MessageBox.Show("Unsupported FEA software type.", Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                }

                // An empty array leaves the grid empty and shows no message.
                foreach (LoadCombinationData t in results1)
                {
                    DgvLoadCombinationThickness.Rows.Add(
                        t.CaseNumber,
                        t.CaseTitle
                    );
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Load Combination Extract Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ============================
        // Factor Button
        // ============================
        private void BTNfactorAccept_Click(object sender, EventArgs e)
        {
            // Only selected rows of the sizing set are changed, since the left grid has no factor
            // column.
            foreach (DataGridViewRow row in DgvLoadCombinationSizingSet.SelectedRows)
            {
                int selectedIndex = row.Index;
                // The box text is stored as a string and is not parsed, so "1.25" reaches the
                // database as "1.25". Blank text makes Accept skip the row.
                DgvLoadCombinationSizingSet.Rows[selectedIndex].Cells[2].Value = TxtFactored.Text;
            }

            DgvLoadCombinationSizing.Refresh();
        }
        #endregion

        #region Accepting Combination Sets


        /// <summary>
        /// Transfers data from the DataGridView to the database.
        /// </summary>
        private void BtnSizingAccept_Click(object sender, EventArgs e)
        {
            try
            {
                string saveLocation = GlobalVariable.SaveLocation;
                string error = GlobalVariable.ErrorLocation;
                // Validate initial conditions
                // Validate DataGridView is not empty
                int totalRows = DgvLoadCombinationSizingSet.Rows.Count;
                // AllowUserToAddRows is false, so Count has no placeholder row. An empty set
                // returns before the table is cleared, so the rows already saved stay in place.
                if (totalRows == 0)
                {
                    ToolStripProgBarUltimate.Value = 0;
                    MessageBox.Show(Resources.WarningLoadCombNotSet,Resources.WarningLoadCombititle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // Calculate progress step
                double progressStep = 100.0 / totalRows;
                // The step spreads 100 over the rows. With 4 rows each adds 25; with 3 rows each
                // adds 33.33, and the third reaches (int)100.00000000000001 = 100, which Math.Min
                // caps to the bar's default maximum. After this the table is cleared, so the
                // accepted set replaces the old rows completely.
                ToolStripProgBarUltimate.Value = 0;
                // Clear existing data in database
                new SQLCommandLibrary().ClearTable(saveLocation, error, "LoadCombination_Service_Footing");

                // Process rows
                for (int i = 0; i < totalRows; i++)
                {
                    var row = DgvLoadCombinationSizingSet.Rows[i];
                    // Get values (handle nulls safely)
                    string comboNo = row.Cells[0].Value?.ToString();
                    // A row with any blank cell is not inserted, but the bar still moves forward
                    // for it.
                    string comboName = row.Cells[1].Value?.ToString();
                    string factorVal = row.Cells[2].Value?.ToString();
                    // Skip if mandatory fields are empty
                    if (string.IsNullOrWhiteSpace(comboNo) || string.IsNullOrWhiteSpace(comboName) ||
                        string.IsNullOrWhiteSpace(factorVal))
                        continue;
                    // Execute query
                    try
                    {
                        new SQLCommandLibrary().Execute_CRUD(saveLocation, error,
                            "INSERT INTO LoadCombination_Service_Footing (ComboNo, ComboName, ComboFactor) " +
                            "VALUES (@ComboNo, @ComboName, @ComboFactor)",
                            new Dictionary<string, object>
                            {
                                { "@ComboNo", comboNo },
                                { "@ComboName", comboName },
                                { "@ComboFactor", factorVal }
                            });
                    }
                    // Catch database errors and log
                    catch (Exception ex)
                    {
                        new HelperAPI().LogErrorToFile(ex, error);
                        // A failed insert is logged and passed on, so the save stops here.
                        // The outer handler then shows the error instead of the success message.
                        throw;
                    }
                    // Update progress bar
                    ToolStripProgBarUltimate.Value = Math.Min(100, (int)((i + 1) * progressStep));
                    // The loop runs on the UI thread, so DoEvents lets the progress bar repaint
                    // between inserts. It also handles any other pending input while the loop is
                    // running.
                    Application.DoEvents();
                }
                // Finalize
                ToolStripProgBarUltimate.Value = 100;
                // The success message shows even when some rows were skipped for blank cells.
                MessageBox.Show(Resources.WarningLoadCombiSet,Resources.WarningLoadCombititle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Handles the design acceptance button click event.
        /// Transfers data from thickness DataGridView to the database.
        /// </summary>
        private void BtnDesignAccept_Click(object sender, EventArgs e)
        {
            try
            {
                string saveLocation = GlobalVariable.SaveLocation;
                string error = GlobalVariable.ErrorLocation;
                // Validate initial conditions
                // Validate DataGridView is not empty
                int totalRows = DgvLoadCombinationThicknessSet.Rows.Count;
                // As on the sizing tab, an empty set leaves the Ultimate table untouched.
                if (totalRows == 0)
                {
                    ToolStripProgBarService.Value = 0;
                    MessageBox.Show(Resources.WarningLoadCombNotSet,Resources.WarningLoadCombititle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Calculate progress step
                double progressStep = 100.0 / totalRows;
                ToolStripProgBarService.Value = 0;
                // Clear existing data in database
                new SQLCommandLibrary().ClearTable(saveLocation, error, "LoadCombination_Ultimate_Footing");

                // Process rows
                for (int i = 0; i < totalRows; i++)
                {
                    var row = DgvLoadCombinationThicknessSet.Rows[i];
                    // Get values (handle nulls safely)
                    string comboNo = row.Cells[0].Value?.ToString();
                    // Thickness rows need only number and name; no factor is read or stored.
                    string comboName = row.Cells[1].Value?.ToString();
                    // Skip if mandatory fields are empty
                    if (string.IsNullOrWhiteSpace(comboNo) || string.IsNullOrWhiteSpace(comboName))
                        continue;
                    // Execute query
                    try
                    {
                        new SQLCommandLibrary().Execute_CRUD(saveLocation, error,
                            "INSERT INTO LoadCombination_Ultimate_Footing(ComboNo, ComboName) " +
                            "VALUES(@ComboNo, @ComboName)",
                            new Dictionary<string, object>
                            {
                                { "@ComboNo", comboNo },
                                { "@ComboName", comboName }
                            });
                    }
                    catch (Exception ex)
                    {
                        // Rows inserted before the failure stay in the table, which was already
                        // cleared. The outer handler then shows the message.
                        new HelperAPI().LogErrorToFile(ex, error);
                        throw;
                    }
                    // Update progress bar
                    ToolStripProgBarService.Value = Math.Min(100, (int)((i + 1) * progressStep));
                    // Repaints the thickness tab's progress bar between inserts, as on the sizing
                    // tab.
                    Application.DoEvents();
                }

                // Finalize
                ToolStripProgBarService.Value = 100;
                // The success text and title are the same resources the sizing tab uses.
                MessageBox.Show(Resources.WarningLoadCombiSet,Resources.WarningLoadCombititle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.WarningExtract, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
        #endregion

    }
}
