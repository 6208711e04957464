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
        /// <summary>
        /// Reads support reactions for the selected service and ultimate footing combinations and
        /// writes them to StressList_Reaction, then seeds the isolated footing design, pressure and
        /// column load tables and adds any missing footing levels. Any exception is logged to
        /// errorLocation and not rethrown, so callers get no failure signal.
        /// </summary>
        private void CallbackExtractReactionForces(string saveLocation, string errorLocation, Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            try
            {
                if (!new ExtractGeneralResult().CheckFootingCombinations(saveLocation, errorLocation))
                    return;

                bool mightBeRunning = IsStaadRunning();
                bool resultsMissing = !mightBeRunning || !objOpenSTAAD.Output.AreResultsAvailable();

                if (resultsMissing)
                {
                    reportProgress?.Invoke(0, "No results exist. Analysis must be run first.");
                    MessageBox.Show("No results exist. Analysis must be run first.");
                    return;
                }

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
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref caseNumbers);
                }

                var selectedComboScope = BuildSelectedComboScope(new LoadCombinationData[][] { combinationStringA, combinationStringB });
                // The cache key joins the model signature (member count, node count, combination
                // case numbers) with the selected combination scope. A change to the model shape
                // or to the chosen combinations therefore forces a fresh extraction.
                var signature = $"{ComputeStaadSignature(memberCount, nodeCount, caseNumbers)}|F{selectedComboScope}";
                var cacheState = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Reaction", signature);
                // A cache hit also needs a nonzero stored row count and a non-empty reaction
                // table. A matching signature over an empty or cleared table still triggers a
                // re-read.
                if (cacheState.Item1 && cacheState.Item2 > 0 && GetTableRowCount(saveLocation, errorLocation, "StressList_Reaction") > 0)
                {
                    reportProgress?.Invoke(100, "Reaction extraction skipped (cache hit).");
                    return;
                }

                // The reaction table and all three footing temp tables are cleared together. The
                // seeding queries below insert without checking for existing rows, so clearing
                // them prevents duplicates.
                sqlCommand.ClearTable(saveLocation, errorLocation, "StressList_Reaction");
                sqlCommand.ClearTable(saveLocation, errorLocation, "Foundation_Isolated_TempColumnLoad");
                sqlCommand.ClearTable(saveLocation, errorLocation, "Foundation_Isolated_TempSaveDesign");
                sqlCommand.ClearTable(saveLocation, errorLocation, "Foundation_Isolated_TempSavePressureStress");

                reportProgress?.Invoke(0, "Loading reference data...");

                // The same case may appear in both the service and ultimate lists. It is kept
                // twice here, so its reactions are read and written once per occurrence.
                var selectedComboCases = new List<int>(combinationStringA.Length + combinationStringB.Length);
                foreach (var row in combinationStringA)
                    selectedComboCases.Add(row.CaseNumber);
                foreach (var row in combinationStringB)
                    selectedComboCases.Add(row.CaseNumber);

                // If no combinations are selected, the tables have already been cleared and no new
                // cache signature is written. The next run will extract again.
                if (selectedComboCases.Count == 0)
                    return;

                reportProgress?.Invoke(0, "Reading STAAD reactions...");

                var comboNameBySelectedCase = new Dictionary<int, string>(selectedComboCases.Count);
                int supportsInModel;
                int[] supportNodes;
                double[][][] supportReactionByCase;
                // All OpenSTAAD calls are made under StaadDispatcher.Lock so that other
                // extractions cannot use the model at the same time.
                lock (StaadDispatcher.Lock)
                {
                    supportsInModel = objOpenSTAAD.Support.GetSupportCount;
                    // A model with no supports returns here, with the tables cleared and no
                    // signature written.
                    if (supportsInModel == 0)
                        return;

                    supportNodes = new int[supportsInModel];
                    objOpenSTAAD.Support.GetSupportNodes(ref supportNodes);

                    foreach (var comboCase in selectedComboCases)
                    {
                        // Titles are fetched once per distinct case. The duplicates kept in
                        // selectedComboCases reuse the same dictionary entry.
                        if (!comboNameBySelectedCase.ContainsKey(comboCase))
                            comboNameBySelectedCase[comboCase] = (string)objOpenSTAAD.Load.GetLoadCaseTitle(comboCase);
                    }

                    // The layout is [support][selected case index] -> reaction array. Filling
                    // support-major here lets the write loop below stream one support at a time.
                    supportReactionByCase = new double[supportsInModel][][];
                    for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                        supportReactionByCase[supportIndex] = new double[selectedComboCases.Count][];

                    double progressStep = 100.0 / selectedComboCases.Count;
                    for (int selectedCaseIndex = 0; selectedCaseIndex < selectedComboCases.Count; selectedCaseIndex++)
                    {
                        int comboCase = selectedComboCases[selectedCaseIndex];
                        double[][] perSupportValues = new double[supportsInModel][];

                        // The bulk read fills perSupportValues for every support. If it reports
                        // failure, each support is read one call at a time instead, giving a
                        // 7-element array per support.
                        if (!StaadBulkReactions.TryReadAllSupportsForCombo(objOpenSTAAD.Output, comboCase, supportNodes, perSupportValues))
                        {
                            for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                            {
                                var support = new double[7];
                                objOpenSTAAD.Output.GetSupportReactions(supportNodes[supportIndex], comboCase, ref support);
                                perSupportValues[supportIndex] = support;
                            }
                        }

                        for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                            supportReactionByCase[supportIndex][selectedCaseIndex] = perSupportValues[supportIndex];

                        // Progress is capped at 100 against rounding drift. For example, 3 cases
                        // gives a step of 33.33, so the values are 33, 66 and 100.
                        int progressValue = (int)Math.Min(100, (selectedCaseIndex + 1) * progressStep);
                        reportProgress?.Invoke(
                            progressValue,
                            $"STAAD reads - {progressValue}%, {comboNameBySelectedCase[comboCase]}");
                    }
                }

                reportProgress?.Invoke(0, "Writing to database...");

                var commandSet = new List<(string, Dictionary<string, object>)>(supportsInModel * selectedComboCases.Count);
                double supportProgressStep = 100.0 / supportsInModel;
                for (int supportIndex = 0; supportIndex < supportsInModel; supportIndex++)
                {
                    int supportNodeNo = supportNodes[supportIndex];
                    var supportByCase = supportReactionByCase[supportIndex];
                    for (int selectedCaseIndex = 0; selectedCaseIndex < selectedComboCases.Count; selectedCaseIndex++)
                    {
                        var support = supportByCase[selectedCaseIndex];
                        // Index 1 is stored as Axial, 0 and 2 as shears, and 3 and 5 as moments.
                        // Index 4 is not stored. All values are stored as magnitudes rounded to 2
                        // decimals, so the sign is lost (for example -12.345 becomes 12.35).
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

                    int currentSupport = (int)Math.Min(100, (supportIndex + 1) * supportProgressStep);
                    reportProgress2?.Invoke(
                        currentSupport,
                        $"Building rows - {currentSupport}%, support {supportNodeNo}");
                }

                // All reaction inserts are sent as one batch call. With no rows, the call is
                // skipped entirely.
                if (commandSet.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, commandSet);

                // One design row is seeded per support that has a column member ending at its
                // node, with default footing dimensions and the column size taken from its
                // section. Supports with no column member in FEA_Column_Member get no design row.
                // A support touched by several columns or sections can get more than one row,
                // because DISTINCT only removes rows that are fully identical.
                sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                    @"INSERT INTO Foundation_Isolated_TempSaveDesign (
                Support,
                Status,
                Assign,
                Mark,
                MaterialProperties,
                SoilProperties,
                ColumnLocation,
                ColumnWidth,
                ColumnHeight,
                OffsetX,
                OffsetY,
                FootWidth,
                FootBase,
                FootThickness,
                FootDepth,
                MainRebar,
                LayerX,
                LayerY,
                Cover,
                SoilRatio,
                ShearRatio,
                GroupDesign,
                FlipX,
                FlipY
            ) SELECT DISTINCT
                sr.SupportNumber AS Support,
                'Design' AS Status,
                'Not Assigned' AS Assign,
                'None' AS Mark,
                1 AS MaterialProperties,
                1 AS SoilProperties,
                'Center' AS ColumnLocation,
                fs.Width AS ColumnWidth,
                fs.Height AS ColumnHeight,
                0 AS OffsetX,
                0 AS OffsetY,
                1 AS FootWidth,
                1 AS FootBase,
                0.35 AS FootThickness,
                1 AS FootDepth,
                16 AS MainRebar,
                4 AS LayerX,
                4 AS LayerY,
                0.075 AS Cover,
                1 AS SoilRatio,
                1 AS ShearRatio,
                'None' AS GroupDesign,
                'No' AS FlipX,
                'No' AS FlipY
            FROM StressList_Reaction sr
            JOIN FEA_Nodes fn ON sr.SupportNumber = fn.Node
            JOIN FEA_Column_Member fcm ON fn.Node IN (fcm.NodeStart, fcm.NodeEnd)
            JOIN FEA_MemberAssign fma ON fcm.MemberNo = fma.MemberNo
            JOIN FEA_Sections fs ON fma.SectionNo = fs.SectionNo;", null);

                // Every support with reactions gets one zeroed Service pressure row and one zeroed
                // Ultimate pressure row, whether or not it received a design row.
                sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                    @"INSERT INTO Foundation_Isolated_TempSavePressureStress (Support, caseType, zone, ex, ey, x1, x2, y1, y2, q1, q2, q3, q4)
            SELECT DISTINCT sr.SupportNumber AS Support, 'Service' AS caseType, 'Case 1' AS zone, 0 AS ex, 0 AS ey, 0 AS x1, 0 AS x2, 0 AS y1, 0 AS y2, 0 AS q1, 0 AS q2, 0 AS q3, 0 AS q4
            FROM StressList_Reaction sr;", null);

                sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                    @"INSERT INTO Foundation_Isolated_TempSavePressureStress (Support, caseType, zone, ex, ey, x1, x2, y1, y2, q1, q2, q3, q4)
            SELECT DISTINCT sr.SupportNumber AS Support, 'Ultimate' AS caseType, 'Case 1' AS zone, 0 AS ex, 0 AS ey, 0 AS x1, 0 AS x2, 0 AS y1, 0 AS y2, 0 AS q1, 0 AS q2, 0 AS q3, 0 AS q4
            FROM StressList_Reaction sr;", null);

                // Column load rows are built from the design table, not from the reactions. They
                // are duplicated wherever the design table holds duplicates per support.
                sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                    @"INSERT INTO Foundation_Isolated_TempColumnLoad (Mark, LoadLocation, Axial, MomentX, MomentY, ShearX, ShearY, FactorValue, ComboName)
            SELECT Support AS Mark, 'Service' AS LoadLocation, 0 AS Axial, 0 AS MomentX, 0 AS MomentY, 0 AS ShearX, 0 AS ShearY, 0 AS FactorValue, 'None' AS ComboName
            FROM Foundation_Isolated_TempSaveDesign
            UNION ALL
            SELECT Support AS Mark, 'Ultimate' AS LoadLocation, 0 AS Axial, 0 AS MomentX, 0 AS MomentY, 0 AS ShearX, 0 AS ShearY, 0 AS FactorValue, 'None' AS ComboName
            FROM Foundation_Isolated_TempSaveDesign;", null);

                // New levels are numbered after the current highest LevelNo, or from 1 if
                // FEA_Levels is empty. They are ordered by elevation, rounded to 2 decimals, and
                // only elevations not already present are added. Height is measured from the
                // previous new level; the lowest new level uses its own elevation. The name
                // divides by 1000, so 1500 becomes "1.5m - Footing".
                sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                    @"WITH MaxLevel AS (
                SELECT IFNULL(MAX(LevelNo), 0) AS MaxLevelNo FROM FEA_Levels
            ),
            NewLevels AS (
                SELECT 
                    ROW_NUMBER() OVER (ORDER BY Elevation) AS rn,
                    Elevation
                FROM (
                    SELECT DISTINCT ROUND(fn.Z_Coordinate, 2) AS Elevation
                    FROM Foundation_Isolated_TempSaveDesign tf
                    JOIN FEA_Nodes fn ON tf.Support = fn.Node
                    WHERE NOT EXISTS (
                        SELECT 1 FROM FEA_Levels fl WHERE fl.Elevation = ROUND(fn.Z_Coordinate, 2)
                    )
                ) AS ElevationLevels
            )
            INSERT INTO FEA_Levels (LevelNo, LevelName, Height, Elevation)
            SELECT
                (SELECT MaxLevelNo FROM MaxLevel) + rn AS LevelNo,
                CAST(ROUND(Elevation / 1000.0, 2) AS TEXT) || 'm - Footing' AS LevelName,
                CASE
                    WHEN LAG(Elevation) OVER (ORDER BY Elevation) IS NULL THEN Elevation
                    ELSE Elevation - LAG(Elevation) OVER (ORDER BY Elevation)
                END AS Height,
                Elevation
            FROM NewLevels
            ORDER BY LevelNo;", null);

                // The signature is written last. If anything above throws, the old signature
                // stays, and the next run's row-count check decides whether to re-extract.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Reaction", signature, commandSet.Count);

                reportProgress?.Invoke(100, "Reaction extraction complete.");
            }
            catch (Exception e)
            {
                new HelperAPI().LogErrorToFile(e, errorLocation);
            }
        }
    }
}
