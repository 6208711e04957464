/*
 * Extracts story drift from a STAAD model's analysis results into the StressList_StoryDrift table.
 * Floor levels and node elevations come from the FEA_Levels and FEA_Nodes tables, and nodes are
 * grouped into levels by elevation. Node displacements are read from OpenSTAAD under
 * StaadDispatcher.Lock for every primary and combination case. Each level gets its average and
 * peak displacement and its drift relative to the next lower populated level. All rows are written
 * in one batch, and then a cache signature is stored so that an unchanged model can be skipped on
 * the next run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.HelperFunction;
using System.Linq;
using TalroNix.Common.FEAccess;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        /// <summary>
        /// reportProgress carries the STAAD read phase and overall status, while reportProgress2
        /// carries only the row-building phase; either may be null.
        /// </summary>
        private void CallbackExtractStoryDrift(string saveLocation,
                                               string errorLocation,
                                               Action<int, string> reportProgress,
                                               Action<int, string> reportProgress2)
        {
            try
            {
                // Stops before any database work when STAAD is not running or has no results, so
                // the existing drift table is left untouched.
                if (!IsStaadRunning() || !objOpenSTAAD.Output.AreResultsAvailable())
                {
                    reportProgress?.Invoke(0, "No results exist. Analysis must be run first.");
                    MessageBox.Show("No results exist. Analysis must be run first.");
                    return;
                }

                // Must run before the cache signature is read or written further down.
                EnsureExtractionCacheTable(saveLocation, errorLocation);

                sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                    @"CREATE TABLE IF NOT EXISTS StressList_StoryDrift (
                        LevelNo INTEGER,
                        LevelName TEXT,
                        Elevation_mm REAL,
                        StoryHeight_mm REAL,
                        LoadCombination TEXT,
                        CaseNo INTEGER,
                        AvgDispX_mm REAL,
                        AvgDispY_mm REAL,
                        MaxDispX_mm REAL,
                        MaxDispY_mm REAL,
                        DriftX_mm REAL,
                        DriftY_mm REAL,
                        DriftRatioX REAL,
                        DriftRatioY REAL,
                        NodeCount INTEGER)");

                int memberCount;
                int nodeCount;
                int[] lcCaseNos;
                int[] primaryCaseNos;

                // Counts and case numbers are read under the shared dispatcher lock so OpenSTAAD
                // calls from other extractors do not interleave with these.
                lock (StaadDispatcher.Lock)
                {
                    memberCount = (int)objOpenSTAAD.Geometry.GetMemberCount;
                    nodeCount = (int)objOpenSTAAD.Geometry.GetNodeCount;

                    var lcCaseCount = (int)objOpenSTAAD.Load.GetLoadCombinationCaseCount;
                    lcCaseNos = new int[lcCaseCount];
                    if (lcCaseCount > 0)
                        objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref lcCaseNos);

                    var pCaseCount = (int)objOpenSTAAD.Load.GetPrimaryLoadCaseCount;
                    primaryCaseNos = new int[pCaseCount];
                    if (pCaseCount > 0)
                        objOpenSTAAD.Load.GetPrimaryLoadCaseNumbers(ref primaryCaseNos);
                }

                var allCaseNos = new List<int>(primaryCaseNos.Length + lcCaseNos.Length);
                foreach (var cn in primaryCaseNos) allCaseNos.Add(cn);
                // Primary cases come first, then combination cases that are not already in the
                // list, so each case number appears once; for example primaries 1,2 and
                // combinations 2,101 give 1,2,101.
                foreach (var cn in lcCaseNos) if (!allCaseNos.Contains(cn)) allCaseNos.Add(cn);

                if (allCaseNos.Count == 0) return;

                // The signature combines the model geometry counts, the combination numbers and
                // the full case list, so a change to any of them forces a fresh extraction.
                var signature = $"{ComputeStaadSignature(memberCount, nodeCount, lcCaseNos)}|D{string.Join(",", allCaseNos)}";
                var cached = TryGetCachedSignature(saveLocation, errorLocation, "StressList_StoryDrift", signature);
                // Skipping needs a matching signature, a recorded row count above zero, and rows
                // actually present in the table; a signature left over after the table was emptied
                // does not count.
                if (cached.canSkip && cached.rowCount > 0 &&
                    GetTableRowCount(saveLocation, errorLocation, "StressList_StoryDrift") > 0)
                {
                    reportProgress?.Invoke(100, "Story drift extraction skipped (cache hit).");
                    return;
                }

                // Existing rows are cleared before the rebuild; if a later step throws, the table
                // stays empty and no new signature is written.
                sqlCommand.ClearTable(saveLocation, errorLocation, "StressList_StoryDrift");

                reportProgress?.Invoke(0, "Loading levels...");

                var levels = new List<(int levelNo, string levelName, double elevation)>();
                var floorTable = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT LevelNo, LevelName, Elevation FROM FEA_Levels ORDER BY Elevation");

                if (floorTable != null)
                {
                    foreach (DataRow row in floorTable.Rows)
                    {
                        // Levels with a missing number or elevation are dropped; the query's ORDER
                        // BY keeps the list in ascending elevation, which the drift step depends
                        // on.
                        if (row[0] == DBNull.Value || row[2] == DBNull.Value) continue;
                        levels.Add((
                            Convert.ToInt32(row[0]),
                            row[1]?.ToString() ?? "",
                            Convert.ToDouble(row[2], System.Globalization.CultureInfo.InvariantCulture))
                        );
                    }
                }

                if (levels.Count == 0)
                {
                    reportProgress?.Invoke(0, "No FEA_Levels rows — extract member data first.");
                    MessageBox.Show("No floor levels found. Extract member data first.");
                    return;
                }

                // Maps a level number to the nodes that lie on that level.
                var levelNodeMap = new Dictionary<int, List<int>>();
                var nodeTable = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT Node, Z_Coordinate FROM FEA_Nodes");

                if (nodeTable != null)
                {
                    // A node belongs to a level when its Z lies within 25 mm of the level
                    // elevation; nodes near no level are left out of the drift calculation.
                    const double TOLERANCE_MM = 25.0;

                    foreach (DataRow nRow in nodeTable.Rows)
                    {
                        if (nRow[0] == DBNull.Value || nRow[1] == DBNull.Value) continue;
                        if (!int.TryParse(nRow[0].ToString(), out int nodeNo)) continue;

                        double nodeZ = Convert.ToDouble(nRow[1],
                            System.Globalization.CultureInfo.InvariantCulture);

                        foreach (var lv in levels)
                        {
                            if (Math.Abs(nodeZ - lv.elevation) <= TOLERANCE_MM)
                            {
                                if (!levelNodeMap.TryGetValue(lv.levelNo, out var nl))
                                    levelNodeMap[lv.levelNo] = nl = new List<int>();
                                nl.Add(nodeNo);
                                // Only the first matching level takes the node, and that is the
                                // lowest because levels are ascending; a node at Z 3010 with
                                // levels at 3000 and 3020 goes to 3000.
                                break;
                            }
                        }
                    }
                }

                // Levels with no nodes are dropped, so each drift is measured against the next
                // populated level below rather than against an empty one.
                var activeLevels = new List<(int levelNo, string levelName, double elevation)>();
                foreach (var lv in levels)
                    if (levelNodeMap.ContainsKey(lv.levelNo))
                        activeLevels.Add(lv);

                if (activeLevels.Count == 0) return;

                reportProgress?.Invoke(0, "Reading STAAD displacements...");

                var caseNameMap = new Dictionary<int, string>(allCaseNos.Count);
                // A jagged array indexed first by position in allCaseNos and then by position in
                // activeLevels; the write loop below reads it with the same indices.
                var displacements = new (double avgX, double avgY, double maxX, double maxY)[allCaseNos.Count][];

                lock (StaadDispatcher.Lock)
                {
                    foreach (var caseNo in allCaseNos)
                        if (!caseNameMap.ContainsKey(caseNo))
                            caseNameMap[caseNo] = (string)objOpenSTAAD.Load.GetLoadCaseTitle((int)caseNo);

                    // Pre-fetch node displacements per case
                    // Each node read returns 6 doubles in one COM call via SAFEARRAY

                    double progressStep = 100.0 / allCaseNos.Count;

                    // All displacement reads stay inside one lock, so the whole read phase runs
                    // without interleaved OpenSTAAD access.
                    for (int caseIdx = 0; caseIdx < allCaseNos.Count; caseIdx++)
                    {
                        var curCase = allCaseNos[caseIdx];
                        displacements[caseIdx] = new (double, double, double, double)[activeLevels.Count];

                        for (int tIdx = 0; tIdx < activeLevels.Count; tIdx++)
                        {
                            var nodes = levelNodeMap[activeLevels[tIdx].levelNo];

                            // maxX and maxY keep the signed value with the largest magnitude; node
                            // values 2 and -5 give -5.
                            double sumX = 0, sumY = 0, maxX = 0, maxY = 0;
                            foreach (int nodeNo in nodes)
                            {
                                var disp = new double[6];
                                objOpenSTAAD.Output.GetNodeDisplacements(nodeNo, curCase, ref disp);

                                double dx = -disp[0] * 1000.0; // X-Translation
                                double dy = disp[2] * 1000.0; // Z-Translation (STAAD Z is up)

                                sumX += dx;
                                sumY += dy;
                                if (Math.Abs(dx) > Math.Abs(maxX)) maxX = dx;
                                if (Math.Abs(dy) > Math.Abs(maxY)) maxY = dy;
                            }

                            // The lists are only created when a node is added, so the guard is
                            // never hit in practice, but it prevents a division by zero.
                            int nc = Math.Max(1, nodes.Count);
                            displacements[caseIdx][tIdx] = (sumX / nc, sumY / nc, maxX, maxY);
                        }

                        // Progress counts finished cases; with 3 cases the step is 33.3, so the
                        // second case reports 66.
                        int progress = (int)Math.Min(100, (caseIdx + 1) * progressStep);
                        reportProgress?.Invoke(progress,
                            $"STAAD reads - {progress}%, {caseNameMap[curCase]}");
                    }
                }

                reportProgress?.Invoke(0, "Writing to database...");

                var rows = new List<(string, Dictionary<string, dynamic>)>(allCaseNos.Count * activeLevels.Count);
                double writeProgressStep = 100.0 / allCaseNos.Count;

                for (int caseIdx = 0; caseIdx < allCaseNos.Count; caseIdx++)
                {
                    var curCase = allCaseNos[caseIdx];

                    for (int tIdx = 0; tIdx < activeLevels.Count; tIdx++)
                    {
                        var lv = activeLevels[tIdx];
                        var d = displacements[caseIdx][tIdx];

                        // prev floor for inter-story drift
                        double prevAvgX = 0, prevAvgY = 0, prevElev = 0;
                        // The lowest active level has no previous level, so its height is its own
                        // elevation and its drift is its full average displacement.
                        bool hasPrev = tIdx > 0;
                        if (hasPrev)
                        {
                            prevAvgX = displacements[caseIdx][tIdx - 1].avgX;
                            prevAvgY = displacements[caseIdx][tIdx - 1].avgY;
                            prevElev = activeLevels[tIdx - 1].elevation;
                        }

                        // Worked example: a lower level at 3000 with avgX 2.0 and this level at
                        // 6000 with avgX 5.0 give height 3000, driftX 3.0 and ratio 0.001.
                        double storyHeight = lv.elevation - prevElev;
                        double driftX = d.avgX - prevAvgX;
                        double driftY = d.avgY - prevAvgY;

                        // The drift ratio is forced to 0 when the story height is 1 mm or less,
                        // which avoids a division by zero or a huge ratio when levels sit almost
                        // on top of each other.
                        rows.Add((
                            @"INSERT INTO StressList_StoryDrift
                    (LevelNo, LevelName, Elevation_mm, StoryHeight_mm, LoadCombination, CaseNo,
                     AvgDispX_mm, AvgDispY_mm, MaxDispX_mm, MaxDispY_mm,
                     DriftX_mm, DriftY_mm, DriftRatioX, DriftRatioY, NodeCount)
                    VALUES (@LevelNo, @LevelName, @Elev, @Height, @LoadCombination, @CaseNo,
                     @AvgDX, @AvgDY, @MaxDX, @MaxDY, @DriftX, @DriftY, @RatioX, @RatioY, @NodeCount)",
                            new Dictionary<string, dynamic>
                            {
                        { "@LevelNo",         lv.levelNo },
                        { "@LevelName",       lv.levelName },
                        { "@Elev",            Math.Round(lv.elevation, 2) },
                        { "@Height",          Math.Round(storyHeight, 2) },
                        { "@LoadCombination", caseNameMap[allCaseNos[caseIdx]] },
                        { "@CaseNo",          allCaseNos[caseIdx] },
                        { "@AvgDX",           Math.Round(d.avgX, 4) },
                        { "@AvgDY",           Math.Round(d.avgY, 4) },
                        { "@MaxDX",           Math.Round(d.maxX, 4) },
                        { "@MaxDY",           Math.Round(d.maxY, 4) },
                        { "@DriftX",          Math.Round(driftX, 4) },
                        { "@DriftY",          Math.Round(driftY, 4) },
                        { "@RatioX",          storyHeight > 1 ? Math.Round(driftX / storyHeight, 6) : 0.0 },
                        { "@RatioY",          storyHeight > 1 ? Math.Round(driftY / storyHeight, 6) : 0.0 },
                        { "@NodeCount",       levelNodeMap[lv.levelNo].Count },
                            }));
                    }

                    // Unlike the read phase, this progress goes to reportProgress2.
                    int progress = (int)Math.Min(100, (caseIdx + 1) * writeProgressStep);
                    reportProgress2?.Invoke(progress,
                        $"Building rows - {progress}%, {caseNameMap[allCaseNos[caseIdx]]}");
                }

                // Rows are sent in one batch call after all cases are built, instead of one insert
                // per row.
                if (rows.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, rows);

                // The signature and row count recorded here are what TryGetCachedSignature checks
                // on the next run to allow the skip.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_StoryDrift", signature, rows.Count);

                reportProgress?.Invoke(100, "Story drift extraction complete.");
            }
            catch (Exception ex)
            {
                // Any exception is logged to the error file and not rethrown, so callers get no
                // signal apart from missing progress messages.
                new HelperAPI().LogErrorToFile(ex, errorLocation);
            }
        }
    }
}
