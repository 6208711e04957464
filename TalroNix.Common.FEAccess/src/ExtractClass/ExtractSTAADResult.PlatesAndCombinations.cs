/*
 * Reads plate geometry and load combinations from a running STAAD model through the OpenSTAAD
 * object, and either stores or returns them. CallbackPlateConnection checks that STAAD is running,
 * creates and empties FEA_PlateElement, then reads each plate's four node numbers and thickness
 * into parallel arrays while holding StaadDispatcher.Lock, reporting progress as it goes. Once the
 * lock is released, it builds one parameterised INSERT per valid plate and writes them all in a
 * single batch call. CallbackGetLoadCombinations reads combination case numbers and titles under
 * the same lock and returns them as an array, or null.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.HelperFunction;
using TalroNix.Common.FEAccess.StressStored;
using System.Data.SQLite;
using static TalroNix.Common.FEAccess.ExtractClass.ExtractSTAADResult;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        /// <summary>
        /// The node columns are TEXT, which is why the insert below converts each node number with
        /// ToString.
        /// </summary>
        private void EnsurePlateElementTable(string saveLocation, string errorLocation)
        {
            sqlCommand.Execute_CRUD(
                saveLocation,
                errorLocation,
                @"CREATE TABLE IF NOT EXISTS FEA_PlateElement (
                    PlateNo INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
                    Node1 TEXT NOT NULL, Node2 TEXT NOT NULL, Node3 TEXT NOT NULL, Node4 TEXT NOT NULL,
                    Thickness REAL, Material TEXT)",
                null
            );
        }

        private void CallbackPlateConnection(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null)
        {
            try
            {
                if (!IsStaadRunning())
                {
                    MessageBox.Show(
                        "STAAD is not running. Please start STAAD and try again.",
                        "Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return;
                }

                EnsurePlateElementTable(saveLocation, errorLocation);
                // The table is emptied before the plate count is read, so a model with no plates
                // leaves it empty rather than holding the previous extraction.
                sqlCommand.ClearTable(saveLocation, errorLocation, "FEA_PlateElement");

                int numPlates;
                int[] listNums;
                int[] node1, node2, node3, node4;
                double[] thicknessMm;

                // All OpenSTAAD calls sit inside the shared lock; the early return for zero plates
                // still releases it, and the database write happens only after the lock is
                // released.
                lock (StaadDispatcher.Lock)
                {
                    numPlates = objOpenSTAAD.Geometry.GetPlateCount;
                    if (numPlates == 0)
                    {
                        reportProgress?.Invoke(100, "No plates found in model.");
                        return;
                    }

                    listNums = new int[numPlates];
                    // Index i of listNums gives the plate whose incidence and thickness are stored
                    // at index i of the node and thickness arrays, so these arrays must stay in
                    // step.
                    objOpenSTAAD.Geometry.GetPlateList(out listNums);

                    node1 = new int[numPlates];
                    node2 = new int[numPlates];
                    node3 = new int[numPlates];
                    node4 = new int[numPlates];
                    thicknessMm = new double[numPlates];

                    const double progressScale = 100.0;
                    // With 250 plates the increment is 0.4, so progress is reported after plates
                    // 100 (40%), 200 (80%) and 250 (100%).
                    double progressIncrement = progressScale / numPlates;

                    for (int i = 0; i < numPlates; i++)
                    {
                        int plateNum = listNums[i];

                        StaadPlateIncidence.Read(
                            objOpenSTAAD.Geometry,
                            plateNum,
                            out int n1,
                            out int n2,
                            out int n3,
                            out int n4);
                        node1[i] = n1;
                        node2[i] = n2;
                        node3[i] = n3;
                        node4[i] = n4;

                        double t = 0.0;
                        try
                        {
                            // Only the first thickness value is kept; the other three outputs are
                            // discarded.
                            objOpenSTAAD.Property.GetPlateThickness(plateNum, out double thickness, out double t2, out double t3, out double t4);
                            // The value is rounded to four decimals before scaling, so 0.25
                            // becomes 250.
                            t = Math.Round(thickness, 4) * 1000;
                        }
                        catch
                        {
                            // A failed thickness read stores 0 for that plate instead of aborting
                            // the whole extraction.
                            t = 0.0;
                        }

                        thicknessMm[i] = t;

                        if (reportProgress != null && ((i + 1) % 100 == 0 || i + 1 == numPlates))
                        {
                            int p = (int)Math.Min(100, (i + 1) * progressIncrement);
                            reportProgress(p, $"Plate Extract Data - {p}%");
                        }
                    }
                }

                var batchParams = new List<(string Query, Dictionary<string, object> Parameters)>(numPlates);

                for (int i = 0; i < numPlates; i++)
                {
                    // Plates with a non-positive first, second or third node are logged and left
                    // out, so the final count can be lower than numPlates.
                    if (node1[i] <= 0 || node2[i] <= 0 || node3[i] <= 0)
                    {
                        helperAPI.StringLogErrorToFile($"Plate skipped (invalid incidence)  {listNums[i]}", errorLocation);
                        continue;
                    }
                    // A non-positive fourth node repeats the third, so nodes 5, 6, 7, 0 are stored
                    // as 5, 6, 7, 7.
                    int n4 = (node4[i] > 0) ? node4[i] : node3[i];

                    // PlateNo is supplied explicitly, so the STAAD plate number is used instead of
                    // an autoincrement value.
                    batchParams.Add((
                        Query: @"INSERT INTO FEA_PlateElement (PlateNo, Node1, Node2, Node3, Node4, Thickness)
                                          VALUES (@PlateNo, @Node1, @Node2, @Node3, @Node4, @Thickness)",
                        Parameters: new Dictionary<string, object>
                        {
                            { "@PlateNo", listNums[i] },
                            { "@Node1", node1[i].ToString() },
                            { "@Node2", node2[i].ToString() },
                            { "@Node3", node3[i].ToString() },
                            { "@Node4", n4.ToString() },
                            { "@Thickness", thicknessMm[i] }
                        }
                    ));
                }

                if (batchParams.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batchParams);

                reportProgress?.Invoke(100, $"Plate Extract Data - 100% ({batchParams.Count} plates)");
            }
            catch (Exception ex)
            {
                // Any exception is shown and logged but not rethrown, so the caller gets no
                // failure signal and may be left with a partly filled or empty table.
                MessageBox.Show(
                    "Error: " + ex.Message,
                    "Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                helperAPI.LogErrorToFile(ex, errorLocation);
            }
        }

        /// <summary>
        /// Returns null without any message when STAAD is not running, and also returns null after
        /// a failure, so callers must check for null.
        /// </summary>
        private LoadCombinationData[] CallbackGetLoadCombinations(string errorLocation)
        {
            if (!IsStaadRunning()) return null;

            try
            {
                lock (StaadDispatcher.Lock)
                {
                    int nComb = objOpenSTAAD.Load.GetLoadCombinationCaseCount;
                    var result = new LoadCombinationData[nComb];

                    var caseNumbers = new int[nComb];
                    // The array is sized from the count beforehand because it is passed by ref to
                    // be filled.
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref caseNumbers);

                    for (int i = 0; i < nComb; i++)
                    {
                        // Each entry pairs a case number with its title, kept in the order the
                        // case numbers were returned.
                        result[i] = new LoadCombinationData(caseNumbers[i],
                            objOpenSTAAD.Load.GetLoadCaseTitle(caseNumbers[i]));
                    }
                    return result;
                }
            }
            catch (Exception ex)
            {
                helperAPI.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }
    }
}
