/*
 * Extracts support reactions from the open STAAD model for the selected service and ultimate
 * footing load combinations and stores them in the StressList_Reaction table. A signature built
 * from model counts, combination case numbers and the selected combination scope is checked
 * against a cached one, so an unchanged model and selection skip the work. Calls into STAAD are
 * made while holding StaadDispatcher.Lock. All reactions are read first, then rows are built and
 * written in one batch, footing tables are seeded, and the new signature is recorded last; any
 * exception is logged to errorLocation instead of being rethrown.
 */
using System;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Data.SQLite;
using System.Collections.Generic;
using Microsoft.Win32;
using ETABSv1;
using TalroNix.Common.HelperFunction;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.FEAccess.StressStored;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        private void CallbackExtractReactionForces(string saveLocation, string errorLocation, Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            try
            {
                // If the footing combination check fails, the method returns without reporting
                // progress or touching any table.
                if (!new ExtractGeneralResult().CheckFootingCombinations(saveLocation, errorLocation))
                    return;

                bool mightBeRunning = IsStaadRunning();
                // Because of short-circuiting, AreResultsAvailable is only called when STAAD
                // appears to be running.
                bool resultsMissing = !mightBeRunning || !objOpenSTAAD.Output.AreResultsAvailable();

                if (resultsMissing)
                {
                    reportProgress?.Invoke(0, "No results exist. Analysis must be run first.");
                    MessageBox.Show("No results exist. Analysis must be run first.");
                    return;
                }

                // The cache table has to exist before TryGetCachedSignature reads it.
                EnsureExtractionCacheTable(saveLocation, errorLocation);

                var combinationStringA = extractGeneral.GetServiceFootingLoadCombinations(saveLocation, errorLocation);
                var combinationStringB = extractGeneral.GetUltimateFootingLoadCombinations(saveLocation, errorLocation);

                int memberCount;
                int nodeCount;
                int caseCount;
                int[] caseNumbers;
                lock (StaadDispatcher.Lock)
                {
                    memberCount = objOpenSTAAD.Geometry.GetMemberCount;
                    nodeCount = objOpenSTAAD.Geometry.GetNodeCount;
                    caseCount = objOpenSTAAD.Load.GetLoadCombinationCaseCount;
                    caseNumbers = new int[caseCount];
                    // The array is sized from the combination count just read, so the ref call has
                    // a buffer of matching length.
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref caseNumbers);
                }

                var selectedComboScope = BuildSelectedComboScope(new LoadCombinationData[][] { combinationStringA, combinationStringB });
                // Adding the selected scope means that changing which combinations are selected
                // invalidates the cache, even when the model geometry and case list are unchanged.
                var signature = $"{ComputeStaadSignature(memberCount, nodeCount, caseNumbers)}|F{selectedComboScope}";
                var cacheState = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Reaction", signature);
                // A cache hit needs three things: a matching signature, a stored row count above
                // zero and a non-empty table. For example, if the table was emptied elsewhere,
                // extraction runs again.
                if (cacheState.Item1 && cacheState.Item2 > 0 && GetTableRowCount(saveLocation, errorLocation, "StressList_Reaction") > 0)
                {
                    reportProgress?.Invoke(100, "Reaction extraction skipped (cache hit).");
                    return;
                }

                // The reaction table and the three temporary isolated-footing tables are cleared
                // together, so derived footing data is not left alongside new reactions.
                sqlCommand.ClearTable(saveLocation, errorLocation, "StressList_Reaction");
                sqlCommand.ClearTable(saveLocation, errorLocation, "Foundation_Isolated_TempColumnLoad");
                sqlCommand.ClearTable(saveLocation, errorLocation, "Foundation_Isolated_TempSaveDesign");
                sqlCommand.ClearTable(saveLocation, errorLocation, "Foundation_Isolated_TempSavePressureStress");

                reportProgress?.Invoke(0, "Loading reference data...");

                // A case that appears in both the service and ultimate lists is added twice and
                // gets its own slot and rows for each occurrence.
                var selectedComboCases = new List<int>(combinationStringA.Length + combinationStringB.Length);
                foreach (var row in combinationStringA)
                    selectedComboCases.Add(row.CaseNumber);
                foreach (var row in combinationStringB)
                    selectedComboCases.Add(row.CaseNumber);

                // Returning here leaves the cleared tables empty, and no signature is written.
                if (selectedComboCases.Count == 0)
                    return;

                reportProgress?.Invoke(0, "Reading STAAD reactions...");

                var comboNameBySelectedCase = new Dictionary<int, string>(selectedComboCases.Count);
                int supportsInModel;
                int[] supportNodes;
                double[][][] supportReactionByCase;
                lock (StaadDispatcher.Lock)
                {
                    supportsInModel = objOpenSTAAD.Support.GetSupportCount;
                    // Returning inside the lock block still releases the lock.
                    if (supportsInModel == 0)
                        return;

                    supportNodes = new int[supportsInModel];
                    objOpenSTAAD.Support.GetSupportNodes(ref supportNodes);

                    foreach (var comboCase in selectedComboCases)
                    {
                        // The check stops the same title from being requested again when a case
                        // appears in both lists.
                        if (!comboNameBySelectedCase.ContainsKey(comboCase))
                            comboNameBySelectedCase[comboCase] = (string)objOpenSTAAD.Load.GetLoadCaseTitle(comboCase);
                    }

                    // The layout is [support][selected case], and each entry holds that support's
                    // reaction array for that case.
                    supportReactionByCase = new double[supportsInModel][][];
                    for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                        supportReactionByCase[supportIndex] = new double[selectedComboCases.Count][];

                    // With 4 selected cases the step is 25, so progress reads 25, 50, 75 and 100.
                    // Math.Min caps any rounding overshoot.
                    double progressStep = 100.0 / selectedComboCases.Count;
                    for (int selectedCaseIndex = 0; selectedCaseIndex < selectedComboCases.Count; selectedCaseIndex++)
                    {
                        int comboCase = selectedComboCases[selectedCaseIndex];
                        double[][] perSupportValues = new double[supportsInModel][];

                        // The bulk read is tried first. If it fails, every support is read one by
                        // one into a new 7-element buffer.
                        if (!StaadBulkReactions.TryReadAllSupportsForCombo(objOpenSTAAD.Output, comboCase, supportNodes, perSupportValues))
                        {
                            for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                            {
                                var support = new double[7];
                                objOpenSTAAD.Output.GetSupportReactions(supportNodes[supportIndex], comboCase, ref support);
                                perSupportValues[supportIndex] = support;
                            }
                        }

                        // This copies the per-case results into the per-support layout that the
                        // row-building loop walks.
                        for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                            supportReactionByCase[supportIndex][selectedCaseIndex] = perSupportValues[supportIndex];

                        int progressValue = (int)Math.Min(100, (selectedCaseIndex + 1) * progressStep);
                        reportProgress?.Invoke(
                            progressValue,
                            $"STAAD reads - {progressValue}%, {comboNameBySelectedCase[comboCase]}");
                    }
                }

                reportProgress?.Invoke(0, "Writing to database...");

                // The capacity is supports times selected cases, which is one row per pair.
                var commandSet = new List<(string, Dictionary<string, object>)>(supportsInModel * selectedComboCases.Count);
                double supportProgressStep = 100.0 / supportsInModel;
                for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                {
                    int supportNodeNo = supportNodes[supportIndex];
                    var supportByCase = supportReactionByCase[supportIndex];
                    for (int selectedCaseIndex = 0; selectedCaseIndex < selectedComboCases.Count; selectedCaseIndex++)
                    {
                        var support = supportByCase[selectedCaseIndex];
                        // Components are taken by index: 1 is axial, 0 and 2 are the shears, and 3
                        // and 5 are the moments, while 4 and 6 are not stored. Absolute values
                        // drop the sign, so -1234.567 is stored as 1234.57.
                        double axial = Math.Round(Math.Abs(support[1]), 2);
                        double shearX = Math.Round(Math.Abs(support[0]), 2);
                        double shearY = Math.Round(Math.Abs(support[2]), 2);
                        double momentX = Math.Round(Math.Abs(support[3]), 2);
                        double momentY = Math.Round(Math.Abs(support[5]), 2);

                        commandSet.Add((
                            @"INSERT INTO StressList_Reaction
                    (SupportNumber, LoadCombination, Axial, MomentX, MomentY, ShearX, ShearY)
                    VALUES (@SupportNumber, @LoadCombination, @Axial, @MomentX, @MomentY, @ShearX, @ShearY)",
                            new Dictionary<string, object>
                            {
                                { "@SupportNumber", supportNodeNo },
                                { "@LoadCombination", comboNameBySelectedCase[selectedComboCases[selectedCaseIndex]] },
                                { "@Axial", axial },
                                { "@MomentX", momentX },
                                { "@MomentY", momentY },
                                { "@ShearX", shearX },
                                { "@ShearY", shearY }
                            }));
                    }

                    // Row-building progress goes to the second callback and is counted per support
                    // rather than per case.
                    int currentSupport = (int)Math.Min(100, (supportIndex + 1) * supportProgressStep);
                    reportProgress2?.Invoke(
                        currentSupport,
                        $"Building rows - {currentSupport}%, support {supportNodeNo}");
                }

                // An empty command set skips the database call.
                if (commandSet.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, commandSet);

                // Seeding runs after the reaction rows are written.
                extractGeneral.SeedIsolatedFootingTables(saveLocation, errorLocation);

                // The signature and row count are recorded only after the batch write and seeding
                // finish. The count is what the greater-than-zero test in the cache check reads.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Reaction", signature, commandSet.Count);

                reportProgress?.Invoke(100, "Reaction extraction complete.");
            }
            catch (Exception e)
            {
                // The exception is not rethrown, so callers see only the log entry and the last
                // progress message.
                new HelperAPI().LogErrorToFile(e, errorLocation);
            }
        }
    }
}
