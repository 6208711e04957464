/*
 * Reads the model and analysis results from a running ETABS session through its COM interop and
 * writes them into SQL tables as parameterised inserts. Each public entry point hands off to a
 * private callback that does the same steps: read the ETABS version recorded in the current user's
 * registry, attach to or start the matching API object, set kN-m-C units, read the data, queue
 * rows, and send the rows to the database in one batch. Order matters. Node extraction fills
 * FEA_Nodes and FEA_Levels, which member extraction reads. Member extraction fills FEA_MemberMark,
 * the beam and column member tables and FEA_MemberAssign, which the force extractors read. The
 * reaction, beam, column and steel extractors share a signature cache in FEA_ExtractionCache, so
 * an unchanged model and combo selection skips the work.
 */
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.ExtractClass.ETABS;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.HelperFunction;
using TalroNix.Common.GraphicsData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

using E1 = ETABSv1;
using E16 = ETABS2016;
using E17 = ETABSv17;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    /// <summary>
    /// Extracts model data and analysis results from a running ETABS instance.
    /// </summary>
    internal class ExtractETABSResult
    {
        /// <summary>
        /// Shared error logger used by most catch blocks. Some catch blocks create their own
        /// HelperAPI and call the same logging method on it.
        /// </summary>
        private readonly HelperAPI helperAPI = new HelperAPI();
        /// <summary>
        /// Carries nearly all database reads, clears and batch writes. A few ClearTable calls in
        /// the beam, column and steel extractors create a separate SQLCommandLibrary instead.
        /// </summary>
        private readonly SQLCommandLibrary sqlCommand = new SQLCommandLibrary();
        /// <summary>
        /// Supplies table creation, the combo lists that feed each result extractor, and the
        /// post-insert steps (node update, level insert, footing seeding) that run after ETABS data
        /// is stored.
        /// </summary>
        private readonly ExtractGeneralResult extractGeneral = new ExtractGeneralResult();

        // ===================================================================
        // NodeCoordinate
        // ===================================================================
        public void NodeCoordinate(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            // Must run before MemberConnection. Member classification and level lookup read the
            // FEA_Nodes and FEA_Levels rows that this extraction produces.
            CallbackNodeCoordinate(saveLocation, errorLocation, reportProgress);
        }

        // ===================================================================
        // MemberConnection  (Frame elements)
        // ===================================================================
        public void MemberConnection(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            // Depends on node extraction having run, because frame end points are looked up by
            // integer node number in FEA_Nodes and top elevations are matched against FEA_Levels.
            CallbackMemberConnection(saveLocation, errorLocation, reportProgress);
        }

        // ===================================================================
        // PlateConnection  (AreaObj - Shell elements)
        // ===================================================================
        public void PlateConnection(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            // Reads only area names and their point names from ETABS. It does not read node
            // coordinates, so it can run in any order relative to NodeCoordinate.
            CallbackPlateConnection(saveLocation, errorLocation, reportProgress);
        }

        /// <summary>
        /// Rebuilds FEA_PlateElement from the ETABS area objects. It ensures the table exists,
        /// clears it, reads every usable area through the version-specific reader, turns each one
        /// into a four-node row numbered from 1 in read order, and writes all rows in one batch.
        /// Any exception is shown in a message box and logged. Because rows are only written at the
        /// end, a failure during the loop leaves the table cleared with no new rows.
        /// </summary>
        private void CallbackPlateConnection(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            try
            {
                // Ensure the Plate table exists (Node1..4 are NOT NULL, thickness/material are NULLable).
                extractGeneral.EnsurePlateElementTable(saveLocation, errorLocation);

                // Re-extraction should replace existing plate rows, not duplicate them.
                sqlCommand.ClearTable(saveLocation, errorLocation, "FEA_PlateElement");

                // GetETABS falls back to "ETABSv1" when the registry value cannot be read. An
                // unsupported string therefore only comes from a value actually stored there.
                string etabsVersion = GetETABS();
                List<(string Name, string[] Nodes)> areas;

                // All three cases attach through the same ProgID. Only the interop type the COM
                // object is cast to differs, so the registry value alone decides which typed
                // wrapper is used.
                switch (etabsVersion)
                {
                    case "ETABSv1":
                    {
                        // A null from TryGetEtabsObject means ETABS could neither be attached nor
                        // started. It becomes an exception here, which the outer catch reports and
                        // logs.
                        var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                      ?? throw new InvalidOperationException("ETABSv1 object not found.");
                        areas = GetAllAreasV1(etabsv1.SapModel);
                        break;
                    }
                    case "ETABS2016":
                    {
                        var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                      ?? throw new InvalidOperationException("ETABS2016 object not found.");
                        areas = GetAllAreasV16(etabs16.SapModel);
                        break;
                    }
                    case "ETABSv17":
                    {
                        var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                      ?? throw new InvalidOperationException("ETABSv17 object not found.");
                        areas = GetAllAreasV17(etabs17.SapModel);
                        break;
                    }
                    default:
                        // The plate table was already cleared above, so an unsupported version
                        // string leaves FEA_PlateElement empty when this returns.
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return;
                }

                // A model with no usable areas stops here. The table stays cleared and nothing is
                // inserted.
                if (areas == null || areas.Count == 0)
                {
                    reportProgress?.Invoke(100, "No plates found in model.");
                    return;
                }

                // Sized for the best case of one row per area. Areas rejected in the loop simply
                // leave spare capacity.
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(areas.Count);
                int plateNo = 0;
                // Share of the progress bar per area. For example, with 250 areas each area is
                // worth 0.4, so the report after the 100th area shows 40%.
                double progressIncrement = 100.0 / areas.Count;

                // The loop index counts every area, accepted or not. Progress therefore advances
                // for skipped areas too, while plate numbers do not.
                for (int i = 0; i < areas.Count; i++)
                {
                    string[] n = areas[i].Nodes;
                    // An area with fewer than three points cannot form a plate. It is skipped
                    // before it uses a plate number.
                    if (n == null || n.Length < 3) continue;

                    string n1 = n[0]?.Trim();
                    string n2 = n[1]?.Trim();
                    string n3 = n[2]?.Trim();
                    // Only the first four point names are used. An area with points A, B, C, D, E
                    // stores A, B, C, D. A triangle, or a blank fourth entry, stores C again as
                    // Node4.
                    string n4 = n.Length >= 4 && !string.IsNullOrWhiteSpace(n[3]) ? n[3].Trim() : n3;   // triangle repeats node3

                    // Node1 to Node3 are NOT NULL in the table, so an area whose first three names
                    // are null or blank after trimming is dropped rather than inserted.
                    if (string.IsNullOrEmpty(n1) || string.IsNullOrEmpty(n2) || string.IsNullOrEmpty(n3)) continue;

                    // Incremented only for accepted areas. Plate numbers therefore run 1..N with
                    // no gaps even when areas are skipped, and they are independent of the ETABS
                    // area names.
                    plateNo++;
                    batch.Add((
                        @"INSERT INTO FEA_PlateElement (PlateNo, Node1, Node2, Node3, Node4)
                                          VALUES (@PlateNo, @Node1, @Node2, @Node3, @Node4)",
                        new Dictionary<string, object>
                        {
                            { "@PlateNo", plateNo }, { "@Node1", n1 }, { "@Node2", n2 }, { "@Node3", n3 }, { "@Node4", n4 }
                        }));

                    // Reports every 100 areas and once at the last area. This keeps callback
                    // traffic low on large models.
                    if (reportProgress != null && ((i + 1) % 100 == 0 || i + 1 == areas.Count))
                    {
                        // The Min clamp keeps floating-point accumulation, such as 250 × 0.4, from
                        // reporting slightly more than 100.
                        int percent = (int)Math.Min(100.0, (i + 1) * progressIncrement);
                        reportProgress.Invoke(percent, string.Format("Plate Extract Data - {0}%", percent));
                    }
                }

                // All inserts go in one batch call, so the whole plate set is written together
                // after the loop has finished.
                if (batch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                // batch.Count equals the number of accepted plates, because each accepted area
                // adds exactly one insert.
                reportProgress?.Invoke(100, string.Format("Plate Extract Data - 100% ({0} plates)", batch.Count));
            }
            catch (Exception e)
            {
                // Failures show a dialog and are also written to the error log at errorLocation.
                MessageBox.Show("Error: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                helperAPI.LogErrorToFile(e, errorLocation);
            }
        }

        /// <summary>
        /// Turns raw area names into (name, points) pairs. It drops blank names, names equal to
        /// "dummy" or "none" in any case after trimming, areas whose point lookup throws, and areas
        /// with null or fewer than three points. A null name list gives an empty list rather than
        /// null. The untrimmed name is passed to getPoints and kept in the result.
        /// </summary>
        private static List<(string Name, string[] Nodes)> BuildAreas(string[] names, Func<string, string[]> getPoints)
        {
            var results = new List<(string Name, string[] Nodes)>();
            // A null name array, as the ETABS call may leave it for an empty model, yields an
            // empty list. The caller then treats this as "no plates".
            if (names == null) return results;

            foreach (string name in names)
            {
                if (string.IsNullOrWhiteSpace(name)) continue;
                // Lowering with the invariant culture makes "Dummy", "DUMMY" and " none " all
                // match the placeholder names and skip them.
                string lower = name.Trim().ToLowerInvariant();
                if (lower == "dummy" || lower == "none") continue;

                string[] pts;
                // Catching per area means one object whose points cannot be read drops only
                // itself, not the whole list.
                try { pts = getPoints(name); }
                catch { continue; }
                // Three points is the minimum for a plate. The same rule is checked again by the
                // plate loop.
                if (pts == null || pts.Length < 3) continue;

                results.Add((name, pts));
            }
            return results;
        }

        /// <summary>
        /// Reads all area names, then fetches each area's point names lazily through the lambda
        /// that BuildAreas calls. The count outputs and the API return codes are not inspected. If
        /// GetPoints leaves pts unset, it stays null and BuildAreas drops that area.
        /// </summary>
        private static List<(string, string[])> GetAllAreasV1(E1.cSapModel sap)
        {
            int cnt = 0;
            string[] names = null;
            // The count output is ignored. BuildAreas walks the names array itself, so its length
            // decides how many areas are considered.
            sap.AreaObj.GetNameList(ref cnt, ref names);
            return BuildAreas(names, name =>
            {
                int n = 0; string[] pts = null;
                sap.AreaObj.GetPoints(name, ref n, ref pts);
                return pts;
            });
        }

        /// <summary>
        /// Same steps as GetAllAreasV1 against the ETABS2016 interop types. Area filtering is
        /// shared through BuildAreas, so the three versions apply identical rules.
        /// </summary>
        private static List<(string, string[])> GetAllAreasV16(E16.cSapModel sap)
        {
            int cnt = 0;
            string[] names = null;
            sap.AreaObj.GetNameList(ref cnt, ref names);
            return BuildAreas(names, name =>
            {
                int n = 0; string[] pts = null;
                sap.AreaObj.GetPoints(name, ref n, ref pts);
                return pts;
            });
        }

        /// <summary>
        /// Same steps as GetAllAreasV1 against the ETABSv17 interop types.
        /// </summary>
        private static List<(string, string[])> GetAllAreasV17(E17.cSapModel sap)
        {
            int cnt = 0;
            string[] names = null;
            sap.AreaObj.GetNameList(ref cnt, ref names);
            return BuildAreas(names, name =>
            {
                int n = 0; string[] pts = null;
                sap.AreaObj.GetPoints(name, ref n, ref pts);
                return pts;
            });
        }

        // ===================================================================
        // LoadCombinations
        // ===================================================================
        public LoadCombinationData[] GetLoadCombinations(string errorLocation)
        {
            // Returns the model's response combinations numbered by position from 0 in the order
            // ETABS lists them. Any failure yields an empty array after a dialog and a log entry.
            return CallbackGetLoadCombinations(errorLocation);
        }

        // ===================================================================
        // ReactionForces
        // ===================================================================
        public void ExtractReactionForces(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            // The first callback advances once per load combination. The second advances once per
            // support within the current combination and carries the same percentage.
            CallbackExtractReactionForces(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        // ===================================================================
        // IndividualBeamForce
        // ===================================================================
        public void ExtractIndividualBeamForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            // The first callback tracks combinations across the service and ultimate passes. The
            // second fires once per beam per combination.
            CallbackExtractIndividualBeamForce(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        // ===================================================================
        // IndividualColumnForce
        // ===================================================================
        public void ExtractIndividualColumnForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            // Only ultimate combinations are processed here. The second callback fires once per
            // column per combination.
            CallbackExtractIndividualColumnForce(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        // ===================================================================
        // IndividualSteelForce
        // ===================================================================
        public void ExtractIndividualSteelForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            // Only ultimate combinations are processed. Steel members may be beams or columns, as
            // recorded in FEA_MemberMark.
            CallbackExtractIndividualSteelForce(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        // ===================================================================
        // Shared ETABS helpers
        // ===================================================================

        private string GetETABS()
        {
            // Reads the version string from HKEY_CURRENT_USER\ProgExTrace, value "ETABS". Callers
            // compare it against "ETABSv1", "ETABS2016" and "ETABSv17".
            try
            {
                RegistryKey registry = Registry.CurrentUser;
                // CreateSubKey opens the key and creates it if it is missing. On a machine with no
                // recorded value, GetValue returns null, ToString throws, and the catch supplies
                // the default.
                RegistryKey subRegistry = registry.CreateSubKey("ProgExTrace");
                return subRegistry.GetValue("ETABS").ToString();
            }
            catch
            {
                // Any failure, including a missing value or no registry access, resolves to the
                // ETABSv1 interop.
                return "ETABSv1";
            }
        }

        /// <summary>
        /// First tries to attach to an already running instance registered under the ProgID. If
        /// that fails, including when the cast to T throws because the running object is another
        /// version's interface, it tries to start a new COM instance and cast that. It returns null
        /// only when both attempts fail, and callers turn that into an InvalidOperationException.
        /// </summary>
        private T TryGetEtabsObject<T>(string progId) where T : class
        {
            try
            {
                return (T)Marshal.GetActiveObject(progId);
            }
            catch
            {
                try
                {
                    // GetTypeFromProgID returns null for an unregistered ProgID. CreateInstance
                    // then throws, and the inner catch turns that into a null result.
                    return (T)Activator.CreateInstance(Type.GetTypeFromProgID(progId));
                }
                catch
                {
                    return default;
                }
            }
        }

        // --- Incremental extraction cache (LoadCombination result tables) ---

        private void EnsureExtractionCacheTable(string saveLocation, string errorLocation)
        {
            // One row per cached result table, keyed by table name. Signature holds the model and
            // combo stamp of the last full extraction, RowCount the number of rows it wrote, and
            // UpdatedAt a UTC timestamp in round-trip format. CREATE IF NOT EXISTS lets every
            // extractor call this before each cache check.
            sqlCommand.Execute_CRUD(saveLocation,
                                    errorLocation,
                                    @"CREATE TABLE IF NOT EXISTS FEA_ExtractionCache (
                    CacheKey TEXT PRIMARY KEY,
                    Signature TEXT,
                    RowCount INTEGER,
                    UpdatedAt TEXT
                )");
        }

        /// <summary>
        /// Builds the model part of a cache stamp from the point count and the set of combo names.
        /// For example, 120 points with combos "ULS1", "DL" and "uls1" gives "P120|C2|NDL;ULS1".
        /// Names that differ only in case collapse to the first one added, and the order ETABS
        /// returns them in does not matter. Only these two inputs enter the stamp, so it changes
        /// when the point count or the combo names change.
        /// </summary>
        private static string ComputeEtabsSignature(int pointCount, string[] comboNames)
        {
            // The case-insensitive sorted set removes duplicates and fixes the order. The joined
            // string is then stable across runs for the same combo names.
            var normalized = new SortedSet<string>(comboNames ?? Array.Empty<string>(),
                                                   StringComparer.OrdinalIgnoreCase);
            return $"P{pointCount}|C{normalized.Count}|N{string.Join(";", normalized)}";
        }

        /// <summary>
        /// Looks up the stored stamp for one result table. It returns (false, 0) when there is no
        /// row. HasMatch requires an exact, case-sensitive string match, and the stored row count
        /// is returned even when the stamp differs.
        /// </summary>
        private (bool HasMatch, long RowCount) TryGetCachedSignature(string saveLocation,
                                                                     string errorLocation,
                                                                     string cacheKey,
                                                                     string signature)
        {
            DataTable dt = sqlCommand.GetDataTable(saveLocation,
                                                   errorLocation,
                                                   @"SELECT Signature, RowCount FROM FEA_ExtractionCache WHERE CacheKey = @key",
                                                   new Dictionary<string, object> { { "@key", cacheKey } });
            // No cache row yet, as on the first extraction of this table, counts as a miss.
            if (dt == null || dt.Rows.Count == 0) return (false, 0);

            string cached = dt.Rows[0]["Signature"]?.ToString();
            // A NULL RowCount reads as 0. Callers treat 0 as "not a hit" even if the stamp
            // matches.
            long cachedCount = dt.Rows[0]["RowCount"] != DBNull.Value ? Convert.ToInt64(dt.Rows[0]["RowCount"]) : 0L;
            return (cached == signature, cachedCount);
        }

        /// <summary>
        /// Records the stamp and row count after a full extraction. INSERT OR REPLACE keyed on
        /// CacheKey keeps one row per table, so each run overwrites the previous record.
        /// </summary>
        private void WriteCacheSignature(string saveLocation, string errorLocation,
                                         string cacheKey, string signature, long rowCount)
        {
            sqlCommand.Execute_CRUD(saveLocation,
                errorLocation,
                @"INSERT OR REPLACE INTO FEA_ExtractionCache (CacheKey, Signature, RowCount, UpdatedAt)
                  VALUES (@key, @sig, @cnt, @ts)",
                new Dictionary<string, object>
                {
                    { "@key", cacheKey }, { "@sig", signature }, { "@cnt", rowCount },
                    { "@ts", DateTime.UtcNow.ToString("o") }
                });
        }

        /// <summary>
        /// Counts rows currently in a table. The cache check uses this to catch a table that was
        /// emptied after the stamp was written. The table name is placed directly into the SQL
        /// text, and the callers here pass fixed table names.
        /// </summary>
        private long GetTableRowCount(string saveLocation, string errorLocation, string tableName)
        {
            DataTable dt = sqlCommand.GetDataTable(saveLocation, errorLocation, $"SELECT COUNT(*) AS Cnt FROM {tableName}", null);
            // Returns 0 when no data table or row comes back. The caller then treats it as an
            // empty table and re-extracts.
            if (dt == null || dt.Rows.Count == 0) return 0;
            return Convert.ToInt64(dt.Rows[0][0]);
        }

        /// <summary>
        /// Builds the combo part of a cache stamp from the CaseNumber of every selected
        /// combination. Numbers are merged across groups, deduplicated and sorted, so service {3,
        /// 1} and ultimate {1, 5} give "1,3,5". Null groups and null entries are ignored. Which
        /// group a number came from is not recorded.
        /// </summary>
        private static string BuildSelectedComboScope(params LoadCombinationData[][] groups)
        {
            var ids = new SortedSet<int>();
            if (groups != null)
            {
                foreach (var group in groups)
                {
                    if (group == null) continue;
                    foreach (var c in group)
                        if (c != null) ids.Add(c.CaseNumber);
                }
            }
            // An empty selection gives an empty string, so the stamp ends in just the table
            // letter, such as "|F".
            return string.Join(",", ids);
        }

        /// <summary>
        /// Attaches to ETABS and reads only the point-name list and the response-combo-name list,
        /// without changing units. The point count and the names feed ComputeEtabsSignature. It
        /// runs before each cache decision, so every result extractor attaches to ETABS even when
        /// the cache then lets it skip.
        /// </summary>
        private (int PointCount, string[] ComboNames) ReadEtabsModelStateForSignature(string etabsVersion)
        {
            int pointCount = 0;
            int comboCount = 0;
            string[] allPointNames = null;
            string[] comboNames = null;

            switch (etabsVersion)
            {
                case "ETABSv1":
                {
                    var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                  ?? throw new InvalidOperationException("ETABSv1 object not found.");
                    var sap = etabsv1.SapModel;
                    sap.PointObj.GetNameList(ref pointCount, ref allPointNames);
                    sap.RespCombo.GetNameList(ref comboCount, ref comboNames);
                    break;
                }
                case "ETABS2016":
                {
                    var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                  ?? throw new InvalidOperationException("ETABS2016 object not found.");
                    var sap = etabs16.SapModel;
                    sap.PointObj.GetNameList(ref pointCount, ref allPointNames);
                    sap.RespCombo.GetNameList(ref comboCount, ref comboNames);
                    break;
                }
                case "ETABSv17":
                {
                    var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                  ?? throw new InvalidOperationException("ETABSv17 object not found.");
                    var sap = etabs17.SapModel;
                    sap.PointObj.GetNameList(ref pointCount, ref allPointNames);
                    sap.RespCombo.GetNameList(ref comboCount, ref comboNames);
                    break;
                }
                default:
                    // Unlike the extractors' own version switches, which show a dialog, an
                    // unsupported version throws here. The calling extractor's catch then handles
                    // it before any table is cleared.
                    throw new InvalidOperationException("Unsupported Etabs version: " + etabsVersion);
            }

            // A model with no combinations gives an empty array, so the stamp becomes "C0|N".
            return (pointCount, comboNames ?? Array.Empty<string>());
        }

        // ===================================================================
        // NodeCoordinate
        // ===================================================================
        private void CallbackNodeCoordinate(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            // Rebuilds node rows from the ETABS points. It clears FEA data, reads every point in
            // global kN-m-C coordinates, stores them in millimetres, writes all rows in one batch,
            // then runs the node-update and level-insert steps. Errors are logged and reported
            // through the progress callback rather than a dialog.
            try
            {
                // ClearFEAData runs before ETABS is contacted. The clear therefore happens even
                // when ETABS cannot be attached or the version is unsupported.
                new ExtractGeneralResult().ClearFEAData(saveLocation, errorLocation);

                string etabsVersion = GetETABS();
                int pointCount = 0;
                string[] pointNames = null;
                double[] xs = null, ys = null, zs = null;

                switch (etabsVersion)
                {
                    case "ETABSv1":
                        {
                            var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv1 object not found.");
                            var sap = etabsv1.SapModel;
                            // Both unit setters are called with kN, m and °C. GetAllPoints then
                            // returns metres, which the loop below relies on for the conversion to
                            // millimetres.
                            sap.SetPresentUnits(E1.eUnits.kN_m_C);
                            sap.SetPresentUnits_2(E1.eForce.kN, E1.eLength.m, E1.eTemperature.C);
                            // "Global" asks for coordinates in the global coordinate system, so
                            // nodes from different local systems share one frame.
                            sap.PointObj.GetAllPoints(ref pointCount, ref pointNames, ref xs, ref ys, ref zs, "Global");
                            break;
                        }
                    case "ETABS2016":
                        {
                            var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABS2016 object not found.");
                            var sap = etabs16.SapModel;
                            sap.SetPresentUnits(E16.eUnits.kN_m_C);
                            sap.SetPresentUnits_2(E16.eForce.kN, E16.eLength.m, E16.eTemperature.C);
                            sap.PointObj.GetAllPoints(ref pointCount, ref pointNames, ref xs, ref ys, ref zs, "Global");
                            break;
                        }
                    case "ETABSv17":
                        {
                            var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv17 object not found.");
                            var sap = etabs17.SapModel;
                            sap.SetPresentUnits(E17.eUnits.kN_m_C);
                            sap.SetPresentUnits_2(E17.eForce.kN, E17.eLength.m, E17.eTemperature.C);
                            sap.PointObj.GetAllPoints(ref pointCount, ref pointNames, ref xs, ref ys, ref zs, "Global");
                            break;
                        }
                    default:
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return;
                }

                // An empty model, or any null output array, ends here with a progress message. In
                // that case the node-update and level-insert steps are skipped.
                if (pointCount == 0 || pointNames == null || xs == null || ys == null || zs == null)
                {
                    reportProgress?.Invoke(100, "No nodes found or error in extraction.");
                    return;
                }

                var batch = new List<(string sql, Dictionary<string, object> parameters)>(pointCount);
                // pointCount, the count returned by ETABS, bounds the loop. The name and
                // coordinate arrays are indexed up to it.
                for (int i = 0; i < pointCount; i++)
                {
                    // Coordinates are read in metres and stored in millimetres.
                    double x = Math.Round(xs[i], 2) * 1000.0;
                    // Rounding to 2 decimals in metres happens before scaling. For example,
                    // 3.14159 m is stored as 3140 mm, so coordinates are kept to a 10 mm grid.
                    double y = Math.Round(ys[i], 2) * 1000.0;
                    double z = Math.Round(zs[i], 2) * 1000.0;

                    // The point name is stored trimmed. Later readers convert Node to an integer,
                    // so member lookups only find points whose names are numeric.
                    batch.Add((
                        @"INSERT INTO FEA_Nodes (Node, X_Coordinate, Y_Coordinate, Z_Coordinate)
                                           VALUES (@Node, @X, @Y, @Z)",
                        new Dictionary<string, object>
                        {
                            { "@Node", pointNames[i].Trim() }, { "@X", x }, { "@Y", y }, { "@Z", z }
                        }));

                    // Progress is reported every 100 points and at the last one. With 250 points
                    // the reports are 40%, 80% and 100%.
                    if (reportProgress != null && ((i + 1) % 100 == 0 || i + 1 == pointCount))
                    {
                        // Integer truncation: 150 of 400 points gives 37.5, reported as 37.
                        int percent = (int)((i + 1) * 100.0 / pointCount);
                        reportProgress.Invoke(percent, string.Format("Node Extract Data - {0}%", percent));
                    }
                }

                // All node rows go in one batch call after the loop. A failure while building rows
                // therefore writes no nodes at all.
                if (batch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                // Both steps run only after the node batch is written and only when points were
                // read. The level step is what FEA_Levels is filled from, and member extraction
                // later matches elevations against it.
                extractGeneral.UpdateNodeCoordinates(saveLocation, errorLocation);
                extractGeneral.InsertFEALevels(saveLocation, errorLocation);
            }
            catch (Exception e)
            {
                // Errors are logged and reported as a final 100% progress message with the
                // exception text. No dialog is shown here.
                new HelperAPI().LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        // ===================================================================
        // MemberConnection
        // ===================================================================
        private void CallbackMemberConnection(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            // Distinct sections across all frames, written to FEA_Sections once, after the frame
            // loop, so each key gets a single row.
            var sectionRegistry = new SectionRegistry();

            // Reads all frames and their distinct section properties from ETABS. For each frame it
            // classifies beam or column from the stored node coordinates, finds its level from the
            // top elevation, and registers its section. It queues rows for the member, assignment
            // and mark tables, then writes sections, the member rows, and finally prunes unused
            // levels. A failure for one frame is logged and skipped. A failure outside the loop
            // shows a dialog and is logged.
            try
            {
                string etabsVersion = GetETABS();
                (string Name, string Prop, string Point1, string Point2, double Angle, double OffsetStart, double OffsetEnd)[] frames;
                // Keyed by ETABS property name. Each distinct property is read once, however many
                // frames share it.
                Dictionary<string, (double Width, double Height, string Material)> sections;

                switch (etabsVersion)
                {
                    case "ETABSv1":
                        {
                            var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv1 object not found.");
                            var sap = etabsv1.SapModel;
                            // ReadFramesV1 sets kN-m-C units itself, so section sizes read right
                            // after it come back in metres.
                            frames = ReadFramesV1(sap);
                            sections = new Dictionary<string, (double Width, double Height, string Material)>();
                            // DistinctNames skips empty property names. Frames with no property
                            // therefore have no entry here and are handled by the lookup in the
                            // loop.
                            foreach (string prop in DistinctNames(frames))
                                sections[prop] = ReadSectionV1(sap, prop);
                            break;
                        }
                    case "ETABS2016":
                        {
                            var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABS2016 object not found.");
                            var sap = etabs16.SapModel;
                            frames = ReadFramesV16(sap);
                            sections = new Dictionary<string, (double Width, double Height, string Material)>();
                            foreach (string prop in DistinctNames(frames))
                                sections[prop] = ReadSectionV16(sap, prop);
                            break;
                        }
                    case "ETABSv17":
                        {
                            var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv17 object not found.");
                            var sap = etabs17.SapModel;
                            frames = ReadFramesV17(sap);
                            sections = new Dictionary<string, (double Width, double Height, string Material)>();
                            foreach (string prop in DistinctNames(frames))
                                sections[prop] = ReadSectionV17(sap, prop);
                            break;
                        }
                    default:
                        // Returns before any database read or write, so the member tables are left
                        // untouched.
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return;
                }

                // BuildFrames returns an empty array, not null, when any core output is missing.
                // Both cases end in the "No frames found" report.
                int frameCount = frames != null ? frames.Length : 0;
                if (frameCount == 0)
                {
                    reportProgress?.Invoke(100, "No frames found.");
                    return;
                }

                // Node lookup by integer node number. A non-numeric Node value makes
                // Convert.ToInt32 throw here, outside the per-frame try, which aborts the whole
                // extraction through the outer catch. For a duplicated node number, the later row
                // wins.
                DataTable nodes = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes", null);
                var nodeXyz = new Dictionary<int, (double X, double Y, double Z)>(nodes?.Rows.Count ?? 0);
                if (nodes != null)
                    foreach (DataRow dr in nodes.Rows)
                        nodeXyz[Convert.ToInt32(dr["Node"])]
                            = (Convert.ToDouble(dr["X_Coordinate"]),
                               Convert.ToDouble(dr["Y_Coordinate"]),
                               Convert.ToDouble(dr["Z_Coordinate"]));

                // Levels are matched by exact elevation. Frame top elevations are rounded to 2
                // decimals below to line up with these keys.
                DataTable levels = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT LevelNo, Elevation FROM FEA_Levels", null);
                var levelByElevation = new Dictionary<double, int>(levels?.Rows.Count ?? 0);
                if (levels != null)
                    foreach (DataRow dr in levels.Rows)
                        levelByElevation[Convert.ToDouble(dr["Elevation"])] = Convert.ToInt32(dr["LevelNo"]);

                // Four separate batches let each target table be written in its own call after the
                // loop, once sections are inserted.
                var beamBatch = new List<(string sql, Dictionary<string, object> parameters)>();
                var columnBatch = new List<(string sql, Dictionary<string, object> parameters)>();
                // Every frame that passes all checks adds exactly one assignment and one mark row,
                // so the frame count is the upper bound.
                var assignBatch = new List<(string sql, Dictionary<string, object> parameters)>(frameCount);
                var markBatch = new List<(string sql, Dictionary<string, object> parameters)>(frameCount);
                // Share of the progress bar per frame. With 400 frames each frame is worth 0.25%.
                double progressIncrement = 100.0 / frameCount;
                // Declared outside the per-frame try so that the catch can name the frame that
                // failed.
                string currentName = null;

                for (int i = 0; i < frameCount; i++)
                {
                    string elementType = null;
                    // Each frame has its own try. A conversion or lookup error on one frame is
                    // logged with its name and the loop moves on.
                    try
                    {
                        var frame = frames[i];
                        currentName = frame.Name;
                        // ETABS frame and point names must parse as integers. A name such as "B12"
                        // throws here and ends up in the "Input Invalid!" log with the frame name.
                        int memberNo = Convert.ToInt32(frame.Name);
                        int nodeStart = Convert.ToInt32(frame.Point1);
                        int nodeEnd = Convert.ToInt32(frame.Point2);

                        // A frame whose property was not read is logged and skipped. An empty
                        // property name lands here. A null property makes TryGetValue throw, which
                        // the per-frame catch logs.
                        if (!sections.TryGetValue(frame.Prop, out var section))
                        {
                            helperAPI.StringLogErrorToFile("Input Invalid!  " + currentName + "  (missing section property '" + frame.Prop + "')", errorLocation);
                            continue;
                        }

                        // Both ends must exist in FEA_Nodes. If either end is missing, the frame
                        // is logged and skipped, since orientation and level cannot be derived.
                        if (!nodeXyz.TryGetValue(nodeStart, out var p1) || !nodeXyz.TryGetValue(nodeEnd, out var p2))
                        {
                            helperAPI.StringLogErrorToFile("Input Invalid!  " + currentName + "  (missing node coords)", errorLocation);
                            continue;
                        }

                        // Coordinates are in millimetres, so the 1.0 threshold is 1 mm of vertical
                        // difference.
                        double dz = Math.Abs(p1.Z - p2.Z);
                        double dx = Math.Abs(p1.X - p2.X);
                        double dy = Math.Abs(p1.Y - p2.Y);
                        // Traced cases: (0,0,0)→(0,0,3000) has dz 3000 with no plan offset, so
                        // Column. (0,0,3000)→(6000,0,3000) has dz 0, so Beam. A sloped member
                        // (0,0,0)→(4000,0,3000) fails the first test and the second, so it also
                        // becomes Column. Any frame with more than 1 mm of vertical difference is
                        // classed as Column.
                        if (dz > 1.0 && dx < 0.001 && dy < 0.001) elementType = "Column";
                        else if (dz <= 1.0) elementType = "Beam";
                        else elementType = "Column";

                        // The level comes from the higher end, rounded to 2 decimals as
                        // FEA_Levels.Elevation is. A top elevation absent from that table falls
                        // back to level 0.
                        double topZ = Math.Round(Math.Max(p1.Z, p2.Z), 2);
                        if (!levelByElevation.TryGetValue(topZ, out int levelNo)) levelNo = 0;

                        // The reader has already mapped names to CONCRETE/STEEL/NONE, so NONE
                        // from the reader ends up as CONCRETE here.
                        var assigned = sectionRegistry.GetOrAdd(section.Width, section.Height, section.Material,
                            (w, h) => SteelSectionProfile.ClassifyByName(frame.Prop, w, h));

                        // The same parameter set serves either member table, since both inserts
                        // use identical columns.
                        var memberParams = new Dictionary<string, object>
                        {
                            { "@MemberNo", memberNo }, { "@NodeStart", nodeStart }, { "@NodeEnd", nodeEnd }
                        };
                        // Each frame goes to exactly one of the two member tables. The beam force
                        // extractor later reads FEA_Beam_Member and the column extractor reads
                        // FEA_Column_Member.
                        if (elementType == "Beam")
                            beamBatch.Add(("INSERT INTO FEA_Beam_Member (MemberNo, NodeStart, NodeEnd) VALUES (@MemberNo, @NodeStart, @NodeEnd)", memberParams));
                        else
                            columnBatch.Add(("INSERT INTO FEA_Column_Member (MemberNo, NodeStart, NodeEnd) VALUES (@MemberNo, @NodeStart, @NodeEnd)", memberParams));

                        // MemNo is always 0. SectionNo and DesignType come from the section
                        // registry entry for this frame's size and material. BetaAngle is stored
                        // as read. The start and end offsets come from the first-axis offset
                        // arrays of GetAllFrames and are rounded to 3 decimals in the units they
                        // were read in.
                        assignBatch.Add((
                            @"INSERT INTO FEA_MemberAssign
                    (MemNo, SectionNo, DesignType, LevelNo, ElementType, MemberNo, BetaAngle, OffsetStart, OffsetEnd)
                    VALUES (@MemNo, @SectionNo, @DesignType, @LevelNo, @ElementType, @MemberNo, @BetaAngle, @OffsetStart, @OffsetEnd)",
                            new Dictionary<string, object>
                            {
                                { "@MemNo", 0 }, { "@SectionNo", assigned.SectionNo }, { "@DesignType", assigned.ShapeType },
                                { "@LevelNo", levelNo }, { "@ElementType", elementType }, { "@MemberNo", memberNo },
                                { "@BetaAngle", frame.Angle },
                                { "@OffsetStart", Math.Round(frame.OffsetStart, 3) }, { "@OffsetEnd", Math.Round(frame.OffsetEnd, 3) }
                            }));

                        // Mark is set to the member number, with GroupPart 0 and GroupName "None".
                        // The beam force extractor reads DISTINCT Mark for beams, so it ends up
                        // processing member numbers.
                        markBatch.Add((
                            @"INSERT INTO FEA_MemberMark
                    (MemberNo, ElementType, Mark, GroupPart, GroupName)
                    VALUES (@MemberNo, @ElementType, @Mark, @GroupPart, @GroupName)",
                            new Dictionary<string, object>
                            {
                                { "@MemberNo", memberNo }, { "@ElementType", elementType }, { "@Mark", memberNo },
                                { "@GroupPart", 0 }, { "@GroupName", "None" }
                            }));

                        // Only frames that reach the end of the try report progress. If the frame
                        // at a 100th position is skipped or fails, that report is not made.
                        if (reportProgress != null && ((i + 1) % 100 == 0 || i + 1 == frameCount))
                        {
                            int percent = (int)Math.Min(100.0, (i + 1) * progressIncrement);
                            reportProgress.Invoke(percent, string.Format("Member Extract Data - {0}%", percent));
                        }
                    }
                    catch (Exception ex)
                    {
                        // The element type is included when classification got that far. For
                        // earlier failures it is null, which concatenates as empty text.
                        helperAPI.LogErrorToFile(ex, errorLocation);
                        helperAPI.StringLogErrorToFile("Input Invalid!  " + currentName + "  " + elementType, errorLocation);
                    }
                }

                // Sections are written first, so the SectionNo values used in FEA_MemberAssign
                // already exist once the assignment rows land.
                sectionRegistry.Insert(sqlCommand, saveLocation, errorLocation);

                // Each table gets its own batch call, in order: beams, columns, assignments,
                // marks.
                if (beamBatch.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, beamBatch);
                if (columnBatch.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, columnBatch);
                if (assignBatch.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, assignBatch);
                if (markBatch.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, markBatch);

                // Removes levels that no member assignment refers to. With levels 1 to 5 and
                // frames assigned only to levels 1, 2 and 3, levels 4 and 5 are deleted. Frames
                // that fell back to level 0 do not keep any level row alive.
                sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                    "DELETE FROM FEA_Levels WHERE LevelNo NOT IN (SELECT DISTINCT LevelNo FROM FEA_MemberAssign);", null);
            }
            catch (Exception e)
            {
                // Errors outside the frame loop, such as a failed ETABS attach or a bad node row,
                // show a dialog and are logged. Queued rows not yet written are lost.
                MessageBox.Show("Error Message: " + e.Message);
                helperAPI.LogErrorToFile(e, errorLocation);
            }
        }

        // ===================================================================
        // LoadCombinations
        // ===================================================================
        private LoadCombinationData[] CallbackGetLoadCombinations(string errorLocation)
        {
            // Read outside the try. GetETABS handles its own errors and returns the ETABSv1
            // default.
            string etabsVersion = GetETABS();
            int numberNames = 0;
            string[] myName = null;

            try
            {
                // Only the response combination names are read. Load cases are not included in the
                // returned list.
                switch (etabsVersion)
                {
                    case "ETABSv1":
                        {
                            var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv1 object not found.");
                            etabsv1.SapModel.RespCombo.GetNameList(ref numberNames, ref myName);
                            break;
                        }
                    case "ETABS2016":
                        {
                            var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABS2016 object not found.");
                            etabs16.SapModel.RespCombo.GetNameList(ref numberNames, ref myName);
                            break;
                        }
                    case "ETABSv17":
                        {
                            var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv17 object not found.");
                            etabs17.SapModel.RespCombo.GetNameList(ref numberNames, ref myName);
                            break;
                        }
                    default:
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return Array.Empty<LoadCombinationData>();
                }

                // No combinations, or a null name list, gives an empty array rather than null, so
                // callers can iterate the result directly.
                if (myName == null || numberNames == 0)
                    return Array.Empty<LoadCombinationData>();

                // numberNames from ETABS bounds the loop. Each entry is built from its position
                // and name, so with names ["DL", "ULS1"] the first entry is built from 0 and "DL".
                var combos = new LoadCombinationData[numberNames];
                for (int i = 0; i < numberNames; i++)
                    combos[i] = new LoadCombinationData(i, myName[i]);
                return combos;
            }
            catch (Exception e)
            {
                // Errors show a dialog, are logged, and still return an empty array, so callers
                // get no exception.
                MessageBox.Show("Error retrieving ETABS load combinations: " + e.Message);
                new HelperAPI().LogErrorToFile(e, errorLocation);
                return Array.Empty<LoadCombinationData>();
            }
        }

        // ===================================================================
        // ReactionForces
        // ===================================================================
        private void CallbackExtractReactionForces(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            try
            {
                // A false result from the footing combination check ends the extraction at once,
                // with no progress report and no tables cleared.
                if (!new ExtractGeneralResult().CheckFootingCombinations(saveLocation, errorLocation))
                    return;

                string etabsVersion = GetETABS();
                // Both combo groups are read before the cache check. Their case numbers become
                // part of the stamp, so changing the selection forces re-extraction.
                var serviceCombos = extractGeneral.GetServiceFootingLoadCombinations(saveLocation, errorLocation);
                var ultimateCombos = extractGeneral.GetUltimateFootingLoadCombinations(saveLocation, errorLocation);

                EnsureExtractionCacheTable(saveLocation, errorLocation);
                // Reads the current ETABS point count and combo names. This attaches to ETABS
                // before the cache decision is made.
                var etabsState = ReadEtabsModelStateForSignature(etabsVersion);
                // The stamp has the form "P<points>|C<combos>|N<names>|F<case numbers>". For
                // example, 120 points, combos DL and ULS1, and selected cases 1 and 3 give
                // "P120|C2|NDL;ULS1|F1,3".
                string signature = ComputeEtabsSignature(etabsState.PointCount, etabsState.ComboNames) + "|F" +
                                   BuildSelectedComboScope(serviceCombos, ultimateCombos);

                var cached = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Reaction", signature);
                // All three conditions are needed to skip: the stamp matches, the last run wrote
                // at least one row, and the table still has rows now. A table emptied elsewhere,
                // or a previous run that wrote nothing, forces a new extraction.
                if (cached.HasMatch && cached.RowCount > 0 &&
                    GetTableRowCount(saveLocation, errorLocation, "StressList_Reaction") > 0)
                {
                    reportProgress?.Invoke(100, "Reaction extraction skipped (cache hit).");
                    return;
                }

                // The reaction table and the three isolated-footing temporary tables are cleared
                // together before new reactions are read. The footing temporaries never sit
                // alongside reactions from a different run.
                foreach (string table in new[]
                         {
                             "StressList_Reaction", "Foundation_Isolated_TempColumnLoad",
                             "Foundation_Isolated_TempSaveDesign", "Foundation_Isolated_TempSavePressureStress"
                         })
                    sqlCommand.ClearTable(saveLocation, errorLocation, table);

                // Only the model variable for the detected version is assigned. The local
                // functions below switch on the same version string, so they only use the assigned
                // one.
                E1.cSapModel sapV1 = null;
                E16.cSapModel sap16 = null;
                E17.cSapModel sap17 = null;

                // This switch also sets kN-m-C units, so reactions come back in kN and kN·m.
                switch (etabsVersion)
                {
                    case "ETABSv1":
                        {
                            var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv1 object not found.");
                            sapV1 = etabsv1.SapModel;
                            sapV1.SetPresentUnits(E1.eUnits.kN_m_C);
                            sapV1.SetPresentUnits_2(E1.eForce.kN, E1.eLength.m, E1.eTemperature.C);
                            break;
                        }
                    case "ETABS2016":
                        {
                            var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABS2016 object not found.");
                            sap16 = etabs16.SapModel;
                            sap16.SetPresentUnits(E16.eUnits.kN_m_C);
                            sap16.SetPresentUnits_2(E16.eForce.kN, E16.eLength.m, E16.eTemperature.C);
                            break;
                        }
                    case "ETABSv17":
                        {
                            var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv17 object not found.");
                            sap17 = etabs17.SapModel;
                            sap17.SetPresentUnits(E17.eUnits.kN_m_C);
                            sap17.SetPresentUnits_2(E17.eForce.kN, E17.eLength.m, E17.eTemperature.C);
                            break;
                        }
                    default:
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return;
                }

                // A joint counts as a support when any of its six restraint flags is set. A joint
                // fixed only against vertical translation therefore qualifies.
                bool HasRestraintV1(string joint)
                {
                    bool[] restraint = new bool[6];
                    sapV1.PointObj.GetRestraint(joint, ref restraint);
                    return restraint.Any(r => r);
                }

                bool HasRestraintV16(string joint)
                {
                    bool[] restraint = new bool[6];
                    sap16.PointObj.GetRestraint(joint, ref restraint);
                    return restraint.Any(r => r);
                }

                bool HasRestraintV17(string joint)
                {
                    bool[] restraint = new bool[6];
                    sap17.PointObj.GetRestraint(joint, ref restraint);
                    return restraint.Any(r => r);
                }

                // Output selection is cleared first, then only this combination is selected. The
                // reaction and force reads that follow return results for just that combination.
                void SelectCombo(string combo)
                {
                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sapV1.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABS2016":
                            sap16.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap16.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABSv17":
                            sap17.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap17.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                    }
                }

                (double[] F1, double[] F2, double[] F3, double[] M1, double[] M2, double[] M3) ReadJointReactions(string joint)
                {
                    // Reads reactions for one joint under the currently selected combination, as
                    // arrays with one entry per result row. Only the six force and moment arrays
                    // are returned, and callers read just the first entry of each.
                    int n = 0;
                    string[] obj = null, elm = null, loadCase = null, stepType = null;
                    double[] stepNum = null;
                    double[] f1 = null, f2 = null, f3 = null, m1 = null, m2 = null, m3 = null;

                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.JointReact(joint, E1.eItemTypeElm.ObjectElm, ref n, ref obj, ref elm, ref loadCase,
                                                     ref stepType, ref stepNum, ref f1, ref f2, ref f3, ref m1, ref m2, ref m3);
                            break;
                        case "ETABS2016":
                            sap16.Results.JointReact(joint, E16.eItemTypeElm.ObjectElm, ref n, ref obj, ref elm, ref loadCase,
                                                     ref stepType, ref stepNum, ref f1, ref f2, ref f3, ref m1, ref m2, ref m3);
                            break;
                        case "ETABSv17":
                            sap17.Results.JointReact(joint, E17.eItemTypeElm.ObjectElm, ref n, ref obj, ref elm, ref loadCase,
                                                     ref stepType, ref stepNum, ref f1, ref f2, ref f3, ref m1, ref m2, ref m3);
                            break;
                    }

                    return (f1, f2, f3, m1, m2, m3);
                }

                // Every point is listed and then filtered by restraint, so supports are found from
                // the model itself rather than from a stored table.
                int pointCount = 0;
                string[] pointNames = null;
                string[] supportJoints;

                switch (etabsVersion)
                {
                    case "ETABSv1":
                        sapV1.PointObj.GetNameList(ref pointCount, ref pointNames);
                        // If ETABS leaves the name list null, Where throws and the outer catch
                        // logs and reports the error.
                        supportJoints = pointNames.Where(HasRestraintV1).ToArray();
                        break;
                    case "ETABS2016":
                        sap16.PointObj.GetNameList(ref pointCount, ref pointNames);
                        supportJoints = pointNames.Where(HasRestraintV16).ToArray();
                        break;
                    case "ETABSv17":
                        sap17.PointObj.GetNameList(ref pointCount, ref pointNames);
                        supportJoints = pointNames.Where(HasRestraintV17).ToArray();
                        break;
                    default:
                        return;
                }

                int supportCount = supportJoints?.Length ?? 0;
                // With no supported joints this returns after the tables were cleared, without
                // writing rows, seeding footings or updating the cache.
                if (supportCount == 0) return;

                // One row per support per selected combination, so the capacity is supports ×
                // (service + ultimate).
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(
                    supportCount * (serviceCombos.Length + ultimateCombos.Length));
                int totalCombos = serviceCombos.Length + ultimateCombos.Length;
                int comboIndex = 0;

                // For each combination: select it, report progress, then read every support. Rows
                // are queued in combination order, and all supports for one combination come
                // before the next combination.
                void AppendReactionRows(LoadCombinationData[] combos, string label)
                {
                    foreach (var combo in combos)
                    {
                        // CaseTitle's text is both the name passed to ETABS for selection and the
                        // LoadCombination value stored with each row.
                        string comboName = combo.CaseTitle.ToString();
                        SelectCombo(comboName);

                        comboIndex++;
                        // comboIndex runs across both groups. With 3 service and 5 ultimate
                        // combos, the third combo gives 37.5, which Math.Round turns into 38 by
                        // rounding half to even, and the sixth gives 75. Math.Max guards against
                        // division by zero when both groups are empty.
                        int percent = (int)Math.Round(comboIndex * 100d / Math.Max(1, totalCombos));
                        reportProgress?.Invoke(percent, $"Progress - {percent}%, {label} combo {comboName}");

                        for (int k = 0; k < supportCount; k++)
                        {
                            string joint = supportJoints[k];
                            // Support names that are not integers are stored as support number 0.
                            int supportNo = int.TryParse(joint, out int parsed) ? parsed : 0;
                            var reactions = ReadJointReactions(joint);

                            // Each value is the absolute value of the first result row, rounded to
                            // 2 decimals. F3[0] = -245.678 is stored as 245.68. A missing or empty
                            // array stores 0.
                            double axial = reactions.F3 != null && reactions.F3.Length > 0 ? Math.Round(Math.Abs(reactions.F3[0]), 2) : 0.0;
                            double shearX = reactions.F1 != null && reactions.F1.Length > 0 ? Math.Round(Math.Abs(reactions.F1[0]), 2) : 0.0;
                            double shearY = reactions.F2 != null && reactions.F2.Length > 0 ? Math.Round(Math.Abs(reactions.F2[0]), 2) : 0.0;
                            double momentX = reactions.M1 != null && reactions.M1.Length > 0 ? Math.Round(Math.Abs(reactions.M1[0]), 2) : 0.0;
                            double momentY = reactions.M2 != null && reactions.M2.Length > 0 ? Math.Round(Math.Abs(reactions.M2[0]), 2) : 0.0;

                            batch.Add((
                                @"INSERT INTO StressList_Reaction
                    (SupportNumber, LoadCombination, Axial, MomentX, MomentY, ShearX, ShearY)
                    VALUES (@SupportNumber, @LoadCombination, @Axial, @MomentX, @MomentY, @ShearX, @ShearY)",
                                new Dictionary<string, object>
                                {
                                    { "@SupportNumber", supportNo }, { "@LoadCombination", comboName }, { "@Axial", axial },
                                    { "@MomentX", momentX }, { "@MomentY", momentY }, { "@ShearX", shearX }, { "@ShearY", shearY }
                                }));

                            // The second callback carries the current combination's percentage
                            // plus the support number being read.
                            reportProgress2?.Invoke(percent, $"Progress - {percent}% , Support {supportNo}");
                        }
                    }
                }

                // Service rows are queued before ultimate rows, which fixes their order in the
                // single batch.
                AppendReactionRows(serviceCombos, "Service");
                AppendReactionRows(ultimateCombos, "Ultimate");

                if (batch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                // Footing tables are seeded only after the reaction rows are written.
                extractGeneral.SeedIsolatedFootingTables(saveLocation, errorLocation);

                // The stamp records the number of rows written. If that is 0, the next run cannot
                // count as a cache hit and extracts again.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Reaction", signature, batch.Count);
                reportProgress?.Invoke(100, "Reaction extraction complete.");
            }
            catch (Exception e)
            {
                // Errors are logged and reported as 100% with the message. The cache stamp is not
                // written on failure, so the next run retries.
                new HelperAPI().LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        // ===================================================================
        // IndividualBeamForce
        // ===================================================================
        private void CallbackExtractIndividualBeamForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            // One insert shared by every beam row, both per-combination and envelope rows. Its 26
            // columns match the 26 keys that BuildBeamRowParams produces, and the displacement
            // columns are filled with 0 there.
            const string insertBeamSql = @"INSERT INTO StressList_Beam
                    (MemberNo, LoadCombination,
                     AxialLeft, AxialMid, AxialRight,
                     ShearXLeft, ShearXMid, ShearXRight,
                     ShearYLeft, ShearYMid, ShearYRight,
                     TorsionLeft, TorsionMid, TorsionRight,
                     MomentXTopLeft, MomentXTopMid, MomentXTopRight,
                     MomentXBotLeft, MomentXBotMid, MomentXBotRight,
                     MomentYLeft, MomentYMid, MomentYRight,
                     DisplacementLeft, DisplacementMid, DisplacementRight)
                    VALUES (@MemberNo, @LoadCombination,
                     @AxialLeft, @AxialMid, @AxialRight,
                     @ShearXLeft, @ShearXMid, @ShearXRight,
                     @ShearYLeft, @ShearYMid, @ShearYRight,
                     @TorsionLeft, @TorsionMid, @TorsionRight,
                     @MomentXTopLeft, @MomentXTopMid, @MomentXTopRight,
                     @MomentXBotLeft, @MomentXBotMid, @MomentXBotRight,
                     @MomentYLeft, @MomentYMid, @MomentYRight,
                     @DisplacementLeft, @DisplacementMid, @DisplacementRight)";

            try
            {
                // A false result from the beam combination check ends the extraction with no
                // tables cleared.
                if (!new ExtractGeneralResult().CheckBeamCombinations(saveLocation, errorLocation))
                    return;

                string etabsVersion = GetETABS();
                var serviceCombos = extractGeneral.GetServiceBeamLoadCombinations(saveLocation, errorLocation);
                var ultimateCombos = extractGeneral.GetUltimateBeamLoadCombinations(saveLocation, errorLocation);

                // Beam identifiers come from the Mark column. MemberConnection sets Mark to the
                // member number, so these are member numbers. Non-numeric marks are dropped by the
                // TryParse below.
                DataTable beams = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT DISTINCT Mark FROM FEA_MemberMark WHERE ElementType = 'Beam'", null);
                // No beams marked means nothing to extract. This returns before the cache is read
                // or the table is cleared.
                int beamCount = beams?.Rows.Count ?? 0;
                if (beamCount == 0) return;

                var beamNos = new List<int>(beamCount);
                foreach (DataRow dr in beams.Rows)
                    if (int.TryParse(dr[0].ToString(), out int no)) beamNos.Add(no);

                // Start and end nodes per beam member, keyed by member number. A repeated member
                // number keeps its last row.
                DataTable mem = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT MemberNo, NodeStart, NodeEnd FROM FEA_Beam_Member", null);
                var memberNodes = new Dictionary<int, (int NodeStart, int NodeEnd)>(mem?.Rows.Count ?? 0);
                if (mem != null)
                    foreach (DataRow dr in mem.Rows)
                        memberNodes[Convert.ToInt32(dr["MemberNo"])]
                            = (Convert.ToInt32(dr["NodeStart"]), Convert.ToInt32(dr["NodeEnd"]));

                // Coordinates are the millimetre values written by node extraction.
                DataTable nodes = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes", null);
                var nodeXyz = new Dictionary<int, (double X, double Y, double Z)>(nodes?.Rows.Count ?? 0);
                if (nodes != null)
                    foreach (DataRow dr in nodes.Rows)
                        nodeXyz[Convert.ToInt32(dr["Node"])]
                            = (Convert.ToDouble(dr["X_Coordinate"]),
                               Convert.ToDouble(dr["Y_Coordinate"]),
                               Convert.ToDouble(dr["Z_Coordinate"]));

                // Length and orientation per beam. StartIsBottom compares squared distances from
                // the origin. Start (0,0,3000) and end (6000,0,3000) give 9e6 and 4.5e7, so true
                // with length 6000. Reversing the ends gives false. Equal distances give true.
                var memberInfo = new Dictionary<int, (double Length, bool StartIsBottom)>(beamCount);
                foreach (var memberNo in beamNos)
                {
                    // Beams missing connectivity or coordinates get no entry here, so the combo
                    // loops skip them. They still receive the two envelope rows, with every value
                    // 0.
                    if (!memberNodes.TryGetValue(memberNo, out var conn)) continue;
                    if (!nodeXyz.TryGetValue(conn.NodeStart, out var p1)) continue;
                    if (!nodeXyz.TryGetValue(conn.NodeEnd, out var p2)) continue;

                    double dx = p2.X - p1.X, dy = p2.Y - p1.Y, dz = p2.Z - p1.Z;
                    double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    double dU1 = p1.X * p1.X + p1.Y * p1.Y + p1.Z * p1.Z;
                    double dU2 = p2.X * p2.X + p2.Y * p2.Y + p2.Z * p2.Z;
                    // This flag and the length are what the sampler uses to decide which end
                    // counts as left and where mid lies along the member.
                    bool startIsBottom = dU1 <= dU2;
                    memberInfo[memberNo] = (length, startIsBottom);
                }

                // The cache check comes after the database reads, so the database is queried even
                // when the cache lets the extraction skip.
                EnsureExtractionCacheTable(saveLocation, errorLocation);
                var etabsState = ReadEtabsModelStateForSignature(etabsVersion);
                // Same stamp layout as the reaction extractor, with "|B" before the sorted case
                // numbers of both combo groups.
                string signature = ComputeEtabsSignature(etabsState.PointCount, etabsState.ComboNames) + "|B" +
                                   BuildSelectedComboScope(serviceCombos, ultimateCombos);

                // The cache key is the table name, so each result table keeps its own stamp and
                // row count.
                var cached = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Beam", signature);
                if (cached.HasMatch && cached.RowCount > 0 &&
                    GetTableRowCount(saveLocation, errorLocation, "StressList_Beam") > 0)
                {
                    reportProgress?.Invoke(100, "Beam extraction skipped (cache hit).");
                    return;
                }

                // Cleared only on a cache miss. A hit leaves the earlier rows in place.
                new SQLCommandLibrary().ClearTable(saveLocation, errorLocation, "StressList_Beam");

                // As in the reaction extractor, only the detected version's model is assigned, and
                // units are set to kN-m-C before any force is read.
                E1.cSapModel sapV1 = null;
                E16.cSapModel sap16 = null;
                E17.cSapModel sap17 = null;

                switch (etabsVersion)
                {
                    case "ETABSv1":
                        {
                            var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv1 object not found.");
                            sapV1 = etabsv1.SapModel;
                            sapV1.SetPresentUnits(E1.eUnits.kN_m_C);
                            sapV1.SetPresentUnits_2(E1.eForce.kN, E1.eLength.m, E1.eTemperature.C);
                            break;
                        }
                    case "ETABS2016":
                        {
                            var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABS2016 object not found.");
                            sap16 = etabs16.SapModel;
                            sap16.SetPresentUnits(E16.eUnits.kN_m_C);
                            sap16.SetPresentUnits_2(E16.eForce.kN, E16.eLength.m, E16.eTemperature.C);
                            break;
                        }
                    case "ETABSv17":
                        {
                            var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv17 object not found.");
                            sap17 = etabs17.SapModel;
                            sap17.SetPresentUnits(E17.eUnits.kN_m_C);
                            sap17.SetPresentUnits_2(E17.eForce.kN, E17.eLength.m, E17.eTemperature.C);
                            break;
                        }
                    default:
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return;
                }

                // Clears output selection and selects one combination, so the following FrameForce
                // calls return only that combination's rows.
                void SelectCombo(string combo)
                {
                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sapV1.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABS2016":
                            sap16.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap16.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABSv17":
                            sap17.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap17.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                    }
                }

                (string[] StepType, double[] Station, double[] P, double[] V2, double[] V3, double[] T, double[] M2, double[] M3)
                    GetBeamFrameForce(string frameMember)
                {
                    // FrameForce for one frame object. Object stations are returned as Station.
                    // Step types and the six force components go to the sampler, and the element
                    // names and element stations are not passed on.
                    int n = 0;
                    string[] objName = null, elm = null, loadCase = null, stepType = null;
                    double[] objSta = null, elmSta = null, step = null;
                    double[] p = null, v2 = null, v3 = null, t = null, m2 = null, m3 = null;

                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.FrameForce(frameMember, E1.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                        case "ETABS2016":
                            sap16.Results.FrameForce(frameMember, E16.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                        case "ETABSv17":
                            sap17.Results.FrameForce(frameMember, E17.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                    }

                    return (stepType, objSta, p, v2, v3, t, m2, m3);
                }

                // One envelope per beam, all fields starting at 0. Because the envelope takes the
                // larger of the running value and each new value, a position that is negative in
                // every combination stays 0.
                var envelopes = new Dictionary<int, BeamEnvelopeState>(beamCount);
                foreach (int beamNo in beamNos)
                    envelopes[beamNo] = new BeamEnvelopeState();

                // Per beam: one row per combination plus the two envelope rows.
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(
                    beamCount * (serviceCombos.Length + ultimateCombos.Length + 2));
                int totalCombos = serviceCombos.Length + ultimateCombos.Length;
                int comboIndex = 0;

                // Service pass. Each beam's sampled values are stored as they are and also fed
                // into the service half of its envelope.
                foreach (var combo in serviceCombos)
                {
                    string comboName = combo.CaseTitle.ToString();
                    SelectCombo(comboName);

                    comboIndex++;
                    int percent = (int)Math.Round(comboIndex * 100d / Math.Max(1, totalCombos));
                    reportProgress?.Invoke(percent, $"Progress - {percent}%, Service combo {comboName}");

                    foreach (int beamNo in beamNos)
                    {
                        if (!memberInfo.TryGetValue(beamNo, out var info)) continue;

                        // The member number is passed as the ETABS frame name. This relies on
                        // frame names being the integers that MemberConnection parsed them from.
                        var forces = GetBeamFrameForce(beamNo.ToString());
                        // Sampling gets the orientation flag and member length, so left, mid and
                        // right are taken relative to the end chosen as bottom.
                        var sampled = ForceSampler.SampleForces(
                            info.StartIsBottom, info.Length, forces.StepType, forces.Station, forces.P,
                            forces.V2, forces.V3, forces.T, forces.M2, forces.M3);

                        batch.Add((insertBeamSql,
                            BuildBeamRowParams(beamNo, comboName,
                                sampled.AxialLeft, sampled.AxialMid, sampled.AxialRight,
                                sampled.ShearXLeft, sampled.ShearXMid, sampled.ShearXRight,
                                sampled.ShearYLeft, sampled.ShearYMid, sampled.ShearYRight,
                                sampled.TorsionLeft, sampled.TorsionMid, sampled.TorsionRight,
                                sampled.MomentXTopLeft, sampled.MomentXTopMid, sampled.MomentXTopRight,
                                sampled.MomentXBotLeft, sampled.MomentXBotMid, sampled.MomentXBotRight,
                                sampled.MomentMinorLeft, sampled.MomentMinorMid, sampled.MomentMinorRight)));

                        // Updates the service running maxima with this combination's sampled
                        // values.
                        AggregateService(envelopes[beamNo], sampled);

                        reportProgress2?.Invoke(percent, $"Progress - {percent}% , Member {beamNo}");
                    }
                }

                // Ultimate pass. Unlike the service pass, top and bottom major moments are cleaned
                // before they are stored and enveloped.
                foreach (var combo in ultimateCombos)
                {
                    string comboName = combo.CaseTitle.ToString();
                    SelectCombo(comboName);

                    comboIndex++;
                    int percent = (int)Math.Round(comboIndex * 100d / Math.Max(1, totalCombos));
                    reportProgress?.Invoke(percent, $"Progress - {percent}%, Ultimate combo {comboName}");

                    foreach (int beamNo in beamNos)
                    {
                        if (!memberInfo.TryGetValue(beamNo, out var info)) continue;

                        var forces = GetBeamFrameForce(beamNo.ToString());
                        var sampled = ForceSampler.SampleForces(
                            info.StartIsBottom, info.Length, forces.StepType, forces.Station, forces.P,
                            forces.V2, forces.V3, forces.T, forces.M2, forces.M3);

                        // Top and bottom moments, both sampled as magnitudes; zero stays zero.
                        double topLeft = sampled.MomentXTopLeft <= 0 ? 0.0 : Math.Round(Math.Abs(sampled.MomentXTopLeft), 3);
                        double topMid = sampled.MomentXTopMid <= 0 ? 0.0 : Math.Round(Math.Abs(sampled.MomentXTopMid), 3);
                        double topRight = sampled.MomentXTopRight <= 0 ? 0.0 : Math.Round(Math.Abs(sampled.MomentXTopRight), 3);
                        double botLeft = sampled.MomentXBotLeft <= 0 ? 0.0 : Math.Round(Math.Abs(sampled.MomentXBotLeft), 3);
                        double botMid = sampled.MomentXBotMid <= 0 ? 0.0 : Math.Round(Math.Abs(sampled.MomentXBotMid), 3);
                        double botRight = sampled.MomentXBotRight <= 0 ? 0.0 : Math.Round(Math.Abs(sampled.MomentXBotRight), 3);

                        // Ultimate rows store the cleaned moments: a sampled top-left of -12.5 is
                        // stored as 0, and 87.12345 as 87.123. The other components are stored as
                        // sampled.
                        batch.Add((insertBeamSql,
                            BuildBeamRowParams(beamNo, comboName,
                                sampled.AxialLeft, sampled.AxialMid, sampled.AxialRight,
                                sampled.ShearXLeft, sampled.ShearXMid, sampled.ShearXRight,
                                sampled.ShearYLeft, sampled.ShearYMid, sampled.ShearYRight,
                                sampled.TorsionLeft, sampled.TorsionMid, sampled.TorsionRight,
                                topLeft, topMid, topRight,
                                botLeft, botMid, botRight,
                                sampled.MomentMinorLeft, sampled.MomentMinorMid, sampled.MomentMinorRight)));

                        // The ultimate envelope takes the cleaned moments, so the maxima for top
                        // and bottom never go below 0.
                        AggregateUltimate(envelopes[beamNo], sampled, topLeft, topMid, topRight, botLeft, botMid, botRight);

                        reportProgress2?.Invoke(percent, $"Progress - {percent}% , Member {beamNo}");
                    }
                }

                // Two summary rows per beam are written after all per-combination rows, labelled
                // "Ultimate" and then "Service" in the LoadCombination column. Those labels share
                // the column with real combination names.
                foreach (int beamNo in beamNos)
                {
                    if (!envelopes.TryGetValue(beamNo, out var env)) continue;

                    // The ultimate envelope row uses the U fields.
                    batch.Add((insertBeamSql,
                        BuildBeamRowParams(beamNo, "Ultimate",
                            env.AxialLeftU, env.AxialMidU, env.AxialRightU,
                            env.ShearXLeftU, env.ShearXMidU, env.ShearXRightU,
                            env.ShearYLeftU, env.ShearYMidU, env.ShearYRightU,
                            env.TorsionLeftU, env.TorsionMidU, env.TorsionRightU,
                            env.MomXTopLeftU, env.MomXTopMidU, env.MomXTopRightU,
                            env.MomXBotLeftU, env.MomXBotMidU, env.MomXBotRightU,
                            env.MomMinorLeftU, env.MomMinorMidU, env.MomMinorRightU)));

                    // The service envelope row uses the S fields.
                    batch.Add((insertBeamSql,
                        BuildBeamRowParams(beamNo, "Service",
                            env.AxialLeftS, env.AxialMidS, env.AxialRightS,
                            env.ShearXLeftS, env.ShearXMidS, env.ShearXRightS,
                            env.ShearYLeftS, env.ShearYMidS, env.ShearYRightS,
                            env.TorsionLeftS, env.TorsionMidS, env.TorsionRightS,
                            env.MomXTopLeftS, env.MomXTopMidS, env.MomXTopRightS,
                            env.MomXBotLeftS, env.MomXBotMidS, env.MomXBotRightS,
                            env.MomMinorLeftS, env.MomMinorMidS, env.MomMinorRightS)));
                }

                // Per-combination and envelope rows go in one batch call after all combinations
                // have been read.
                if (batch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                // The stamp records the total row count, including the envelope rows.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Beam", signature, batch.Count);
                reportProgress?.Invoke(100, "Beam extraction complete.");
            }
            catch (Exception e)
            {
                // Errors are only logged here. No progress message is sent, and the stamp is not
                // written, so the next run re-extracts.
                helperAPI.LogErrorToFile(e, errorLocation);
            }
        }

        /// <summary>
        /// Maps 21 force values onto the parameter names of the beam insert, three stations per
        /// component, and adds the three displacement parameters as 0. The last three arguments go
        /// to the MomentY columns, and the callers pass minor-axis moments there. Values are stored
        /// as given, with no rounding here.
        /// </summary>
        internal static Dictionary<string, object> BuildBeamRowParams(
            int memberNo, string loadCombination,
            double axialL, double axialM, double axialR,
            double shearXL, double shearXM, double shearXR,
            double shearYL, double shearYM, double shearYR,
            double torsionL, double torsionM, double torsionR,
            double momentXTopL, double momentXTopM, double momentXTopR,
            double momentXBotL, double momentXBotM, double momentXBotR,
            double momentYL, double momentYM, double momentYR)
        {
            return new Dictionary<string, object>
            {
                { "@MemberNo", memberNo }, { "@LoadCombination", loadCombination },
                { "@AxialLeft", axialL }, { "@AxialMid", axialM }, { "@AxialRight", axialR },
                { "@ShearXLeft", shearXL }, { "@ShearXMid", shearXM }, { "@ShearXRight", shearXR },
                { "@ShearYLeft", shearYL }, { "@ShearYMid", shearYM }, { "@ShearYRight", shearYR },
                { "@TorsionLeft", torsionL }, { "@TorsionMid", torsionM }, { "@TorsionRight", torsionR },
                { "@MomentXTopLeft", momentXTopL }, { "@MomentXTopMid", momentXTopM }, { "@MomentXTopRight", momentXTopR },
                { "@MomentXBotLeft", momentXBotL }, { "@MomentXBotMid", momentXBotM }, { "@MomentXBotRight", momentXBotR },
                { "@MomentYLeft", momentYL }, { "@MomentYMid", momentYM }, { "@MomentYRight", momentYR },
                { "@DisplacementLeft", 0.0 }, { "@DisplacementMid", 0.0 }, { "@DisplacementRight", 0.0 }
            };
        }

        /// <summary>
        /// Holds the running envelope of one beam across combinations: 21 service fields (S) and 21
        /// ultimate fields (U), seven components at three stations each. Every field starts at 0
        /// and only ever grows.
        /// </summary>
        private sealed class BeamEnvelopeState
        {
            // Service envelope (running maximum)
            public double AxialLeftS, AxialMidS, AxialRightS;
            public double ShearXLeftS, ShearXMidS, ShearXRightS;
            public double ShearYLeftS, ShearYMidS, ShearYRightS;
            public double TorsionLeftS, TorsionMidS, TorsionRightS;
            public double MomXTopLeftS, MomXTopMidS, MomXTopRightS;
            public double MomXBotLeftS, MomXBotMidS, MomXBotRightS;
            public double MomMinorLeftS, MomMinorMidS, MomMinorRightS;

            // Ultimate envelope (running maximum)
            public double AxialLeftU, AxialMidU, AxialRightU;
            public double ShearXLeftU, ShearXMidU, ShearXRightU;
            public double ShearYLeftU, ShearYMidU, ShearYRightU;
            public double TorsionLeftU, TorsionMidU, TorsionRightU;
            public double MomXTopLeftU, MomXTopMidU, MomXTopRightU;
            public double MomXBotLeftU, MomXBotMidU, MomXBotRightU;
            public double MomMinorLeftU, MomMinorMidU, MomMinorRightU;
        }

        /// <summary>
        /// Takes the field-by-field maximum against one service combination's sample. With
        /// AxialMidS at 40 and later samples of 35 and 52, the envelope ends at 52.
        /// </summary>
        private static void AggregateService(BeamEnvelopeState env, ForceSampler.SampledForces s)
        {
            env.AxialLeftS = Math.Max(env.AxialLeftS, s.AxialLeft);
            env.AxialMidS = Math.Max(env.AxialMidS, s.AxialMid);
            env.AxialRightS = Math.Max(env.AxialRightS, s.AxialRight);
            env.ShearXLeftS = Math.Max(env.ShearXLeftS, s.ShearXLeft);
            env.ShearXMidS = Math.Max(env.ShearXMidS, s.ShearXMid);
            env.ShearXRightS = Math.Max(env.ShearXRightS, s.ShearXRight);
            env.ShearYLeftS = Math.Max(env.ShearYLeftS, s.ShearYLeft);
            env.ShearYMidS = Math.Max(env.ShearYMidS, s.ShearYMid);
            env.ShearYRightS = Math.Max(env.ShearYRightS, s.ShearYRight);
            env.TorsionLeftS = Math.Max(env.TorsionLeftS, s.TorsionLeft);
            env.TorsionMidS = Math.Max(env.TorsionMidS, s.TorsionMid);
            env.TorsionRightS = Math.Max(env.TorsionRightS, s.TorsionRight);
            env.MomXTopLeftS = Math.Max(env.MomXTopLeftS, s.MomentXTopLeft);
            env.MomXTopMidS = Math.Max(env.MomXTopMidS, s.MomentXTopMid);
            env.MomXTopRightS = Math.Max(env.MomXTopRightS, s.MomentXTopRight);
            env.MomXBotLeftS = Math.Max(env.MomXBotLeftS, s.MomentXBotLeft);
            env.MomXBotMidS = Math.Max(env.MomXBotMidS, s.MomentXBotMid);
            env.MomXBotRightS = Math.Max(env.MomXBotRightS, s.MomentXBotRight);
            env.MomMinorLeftS = Math.Max(env.MomMinorLeftS, s.MomentMinorLeft);
            env.MomMinorMidS = Math.Max(env.MomMinorMidS, s.MomentMinorMid);
            env.MomMinorRightS = Math.Max(env.MomMinorRightS, s.MomentMinorRight);
        }

        /// <summary>
        /// Same maximum rule for the ultimate half. The major moment uses the cleaned top values
        /// (momXMax*) for the Top fields and the cleaned bottom values (momXMin*) for the Bot
        /// fields, instead of the raw sample.
        /// </summary>
        private static void AggregateUltimate(BeamEnvelopeState env, ForceSampler.SampledForces s,
            double momXMaxL, double momXMaxM, double momXMaxR, double momXMinL, double momXMinM, double momXMinR)
        {
            env.AxialLeftU = Math.Max(env.AxialLeftU, s.AxialLeft);
            env.AxialMidU = Math.Max(env.AxialMidU, s.AxialMid);
            env.AxialRightU = Math.Max(env.AxialRightU, s.AxialRight);
            env.ShearXLeftU = Math.Max(env.ShearXLeftU, s.ShearXLeft);
            env.ShearXMidU = Math.Max(env.ShearXMidU, s.ShearXMid);
            env.ShearXRightU = Math.Max(env.ShearXRightU, s.ShearXRight);
            env.ShearYLeftU = Math.Max(env.ShearYLeftU, s.ShearYLeft);
            env.ShearYMidU = Math.Max(env.ShearYMidU, s.ShearYMid);
            env.ShearYRightU = Math.Max(env.ShearYRightU, s.ShearYRight);
            env.TorsionLeftU = Math.Max(env.TorsionLeftU, s.TorsionLeft);
            env.TorsionMidU = Math.Max(env.TorsionMidU, s.TorsionMid);
            env.TorsionRightU = Math.Max(env.TorsionRightU, s.TorsionRight);
            env.MomXTopLeftU = Math.Max(env.MomXTopLeftU, momXMaxL);
            env.MomXTopMidU = Math.Max(env.MomXTopMidU, momXMaxM);
            env.MomXTopRightU = Math.Max(env.MomXTopRightU, momXMaxR);
            env.MomXBotLeftU = Math.Max(env.MomXBotLeftU, momXMinL);
            env.MomXBotMidU = Math.Max(env.MomXBotMidU, momXMinM);
            env.MomXBotRightU = Math.Max(env.MomXBotRightU, momXMinR);
            env.MomMinorLeftU = Math.Max(env.MomMinorLeftU, s.MomentMinorLeft);
            env.MomMinorMidU = Math.Max(env.MomMinorMidU, s.MomentMinorMid);
            env.MomMinorRightU = Math.Max(env.MomMinorRightU, s.MomentMinorRight);
        }

        /// <summary>
        /// Maps a column sample onto the 20 parameters of the column insert: member, combination,
        /// and six components at three stations. Values pass through unchanged.
        /// </summary>
        internal static Dictionary<string, object> BuildColumnRowParams(
            int memberNo, string loadCombination, ForceSampler.SampledColumnForces s)
        {
            return new Dictionary<string, object>
            {
                { "@MemberNo", memberNo }, { "@LoadCombination", loadCombination },
                { "@AxialLeft", s.AxialLeft }, { "@AxialMid", s.AxialMid }, { "@AxialRight", s.AxialRight },
                { "@ShearXLeft", s.ShearXLeft }, { "@ShearXMid", s.ShearXMid }, { "@ShearXRight", s.ShearXRight },
                { "@ShearYLeft", s.ShearYLeft }, { "@ShearYMid", s.ShearYMid }, { "@ShearYRight", s.ShearYRight },
                { "@TorsionLeft", s.TorsionLeft }, { "@TorsionMid", s.TorsionMid }, { "@TorsionRight", s.TorsionRight },
                { "@MomentXLeft", s.MomentXLeft }, { "@MomentXMid", s.MomentXMid }, { "@MomentXRight", s.MomentXRight },
                { "@MomentYLeft", s.MomentYLeft }, { "@MomentYMid", s.MomentYMid }, { "@MomentYRight", s.MomentYRight }
            };
        }

        /// <summary>
        /// Same mapping as for columns, with parameter names that match the steel insert. It is
        /// used for steel members classed as columns.
        /// </summary>
        internal static Dictionary<string, object> BuildSteelRowParams(
            int memberNo, string loadCombination, ForceSampler.SampledColumnForces s)
        {
            return new Dictionary<string, object>
            {
                { "@MemberNo", memberNo }, { "@LoadCombination", loadCombination },
                { "@AxialLeft", s.AxialLeft }, { "@AxialMid", s.AxialMid }, { "@AxialRight", s.AxialRight },
                { "@ShearXLeft", s.ShearXLeft }, { "@ShearXMid", s.ShearXMid }, { "@ShearXRight", s.ShearXRight },
                { "@ShearYLeft", s.ShearYLeft }, { "@ShearYMid", s.ShearYMid }, { "@ShearYRight", s.ShearYRight },
                { "@TorsionLeft", s.TorsionLeft }, { "@TorsionMid", s.TorsionMid }, { "@TorsionRight", s.TorsionRight },
                { "@MomentXLeft", s.MomentXLeft }, { "@MomentXMid", s.MomentXMid }, { "@MomentXRight", s.MomentXRight },
                { "@MomentYLeft", s.MomentYLeft }, { "@MomentYMid", s.MomentYMid }, { "@MomentYRight", s.MomentYRight }
            };
        }

        /// <summary>
        /// Converts a beam sample into the steel row layout. Top and bottom major moments collapse
        /// to their larger value at each station, so a top of 30 and bottom of 45 give 45. The
        /// minor moment fills the MomentY columns.
        /// </summary>
        internal static Dictionary<string, object> BuildSteelRowParamsFromBeam(
            int memberNo, string loadCombination, ForceSampler.SampledForces b)
        {
            return new Dictionary<string, object>
            {
                { "@MemberNo", memberNo }, { "@LoadCombination", loadCombination },
                { "@AxialLeft", b.AxialLeft }, { "@AxialMid", b.AxialMid }, { "@AxialRight", b.AxialRight },
                { "@ShearXLeft", b.ShearXLeft }, { "@ShearXMid", b.ShearXMid }, { "@ShearXRight", b.ShearXRight },
                { "@ShearYLeft", b.ShearYLeft }, { "@ShearYMid", b.ShearYMid }, { "@ShearYRight", b.ShearYRight },
                { "@TorsionLeft", b.TorsionLeft }, { "@TorsionMid", b.TorsionMid }, { "@TorsionRight", b.TorsionRight },
                { "@MomentXLeft", Math.Max(b.MomentXTopLeft, b.MomentXBotLeft) },
                { "@MomentXMid", Math.Max(b.MomentXTopMid, b.MomentXBotMid) },
                { "@MomentXRight", Math.Max(b.MomentXTopRight, b.MomentXBotRight) },
                { "@MomentYLeft", b.MomentMinorLeft }, { "@MomentYMid", b.MomentMinorMid }, { "@MomentYRight", b.MomentMinorRight }
            };
        }

        // ===================================================================
        // IndividualColumnForce
        // ===================================================================
        private void CallbackExtractIndividualColumnForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            // Extracts ultimate-combination forces for every column. Geometry comes from the
            // stored tables. The ETABS stamp plus the ultimate case numbers decide whether to
            // skip. Otherwise the table is cleared and each column is sampled under each
            // combination, with all rows written in one batch and the stamp updated.
            try
            {
                if (!extractGeneral.CheckColumnCombinations(saveLocation, errorLocation))
                    return;

                string etabsVersion = GetETABS();
                // Only ultimate combinations are read. There is no service pass and no envelope
                // row for columns.
                var ultimateCombos = extractGeneral.GetUltimateLoadCombinations(saveLocation, errorLocation);

                // Columns come from MemberNo of marks with ElementType 'Column'. The beam
                // extractor reads Mark instead.
                DataTable columns = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT DISTINCT MemberNo\n                      FROM FEA_MemberMark\n                      WHERE ElementType = 'Column'", null);
                int columnCount = columns?.Rows.Count ?? 0;
                if (columnCount == 0) return;

                // Non-numeric member numbers are dropped. The list keeps query order, which sets
                // the order of rows within each combination.
                var columnNos = new List<int>(columnCount);
                foreach (DataRow dr in columns.Rows)
                    if (int.TryParse(dr[0].ToString(), out int no)) columnNos.Add(no);

                // Connectivity comes from FEA_Column_Member only. A marked column missing there
                // gets no geometry and is skipped later.
                DataTable mem = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT MemberNo, NodeStart, NodeEnd FROM FEA_Column_Member", null);
                var memberNodes = new Dictionary<int, (int NodeStart, int NodeEnd)>(mem?.Rows.Count ?? 0);
                if (mem != null)
                    foreach (DataRow dr in mem.Rows)
                        memberNodes[Convert.ToInt32(dr["MemberNo"])]
                            = (Convert.ToInt32(dr["NodeStart"]), Convert.ToInt32(dr["NodeEnd"]));

                DataTable nodes = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes", null);
                var nodeXyz = new Dictionary<int, (double X, double Y, double Z)>(nodes?.Rows.Count ?? 0);
                if (nodes != null)
                    foreach (DataRow dr in nodes.Rows)
                        nodeXyz[Convert.ToInt32(dr["Node"])]
                            = (Convert.ToDouble(dr["X_Coordinate"]),
                               Convert.ToDouble(dr["Y_Coordinate"]),
                               Convert.ToDouble(dr["Z_Coordinate"]));

                // Same length and bottom-end rule as for beams. A vertical column from (0,0,0) to
                // (0,0,3000) has length 3000 and StartIsBottom true.
                var memberInfo = new Dictionary<int, (double Length, bool StartIsBottom)>(columnCount);
                foreach (var memberNo in columnNos)
                {
                    if (!memberNodes.TryGetValue(memberNo, out var conn)) continue;
                    if (!nodeXyz.TryGetValue(conn.NodeStart, out var p1)) continue;
                    if (!nodeXyz.TryGetValue(conn.NodeEnd, out var p2)) continue;

                    double dx = p2.X - p1.X, dy = p2.Y - p1.Y, dz = p2.Z - p1.Z;
                    double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    double dU1 = p1.X * p1.X + p1.Y * p1.Y + p1.Z * p1.Z;
                    double dU2 = p2.X * p2.X + p2.Y * p2.Y + p2.Z * p2.Z;
                    bool startIsBottom = dU1 <= dU2;
                    memberInfo[memberNo] = (length, startIsBottom);
                }

                // --- Incremental check: stamp = Etabs signature + ultimate combo scope.
                EnsureExtractionCacheTable(saveLocation, errorLocation);
                var etabsState = ReadEtabsModelStateForSignature(etabsVersion);
                // The "|C" suffix carries only the ultimate case numbers, so a change in the
                // service selection does not invalidate column results.
                string signature = ComputeEtabsSignature(etabsState.PointCount, etabsState.ComboNames) + "|C" +
                                   BuildSelectedComboScope(ultimateCombos);

                var cached = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Column", signature);
                // All three conditions are needed to skip, as for beams and reactions: the stamp
                // matches, the stored row count is positive, and the table has rows now.
                if (cached.HasMatch && cached.RowCount > 0 &&
                    GetTableRowCount(saveLocation, errorLocation, "StressList_Column") > 0)
                {
                    reportProgress?.Invoke(100, "Column extraction skipped (cache hit).");
                    return;
                }

                // Cleared only after a cache miss.
                new SQLCommandLibrary().ClearTable(saveLocation, errorLocation, "StressList_Column");

                // --- Resolve Etabs object
                E1.cSapModel sapV1 = null;
                E16.cSapModel sap16 = null;
                E17.cSapModel sap17 = null;

                // Attaches to the detected version's model and sets kN-m-C, so forces come back in
                // kN and kN·m.
                switch (etabsVersion)
                {
                    case "ETABSv1":
                        {
                            var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv1 object not found.");
                            sapV1 = etabsv1.SapModel;
                            sapV1.SetPresentUnits(E1.eUnits.kN_m_C);
                            sapV1.SetPresentUnits_2(E1.eForce.kN, E1.eLength.m, E1.eTemperature.C);
                            break;
                        }
                    case "ETABS2016":
                        {
                            var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABS2016 object not found.");
                            sap16 = etabs16.SapModel;
                            sap16.SetPresentUnits(E16.eUnits.kN_m_C);
                            sap16.SetPresentUnits_2(E16.eForce.kN, E16.eLength.m, E16.eTemperature.C);
                            break;
                        }
                    case "ETABSv17":
                        {
                            var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv17 object not found.");
                            sap17 = etabs17.SapModel;
                            sap17.SetPresentUnits(E17.eUnits.kN_m_C);
                            sap17.SetPresentUnits_2(E17.eForce.kN, E17.eLength.m, E17.eTemperature.C);
                            break;
                        }
                    default:
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return;
                }

                // Clears output selection and selects one combination before any column forces are
                // read for it.
                void SelectCombo(string combo)
                {
                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sapV1.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABS2016":
                            sap16.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap16.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABSv17":
                            sap17.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap17.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                    }
                }

                (string[] StepType, double[] Station, double[] P, double[] V2, double[] V3, double[] T, double[] M2, double[] M3)
                    GetColumnFrameForce(string frameMember)
                {
                    // Same FrameForce call as for beams. Object stations become Station for the
                    // column sampler.
                    int n = 0;
                    string[] objName = null, elm = null, loadCase = null, stepType = null;
                    double[] objSta = null, elmSta = null, step = null;
                    double[] p = null, v2 = null, v3 = null, t = null, m2 = null, m3 = null;

                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.FrameForce(frameMember, E1.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                        case "ETABS2016":
                            sap16.Results.FrameForce(frameMember, E16.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                        case "ETABSv17":
                            sap17.Results.FrameForce(frameMember, E17.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                    }

                    return (stepType, objSta, p, v2, v3, t, m2, m3);
                }

                int comboCount = ultimateCombos.Length;
                // Math.Max keeps the capacity positive when there are no ultimate combinations.
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(columnCount * Math.Max(1, comboCount));
                int comboIndex = 0;

                foreach (var combo in ultimateCombos)
                {
                    string comboName = combo.CaseTitle.ToString();
                    SelectCombo(comboName);

                    comboIndex++;
                    // Percentages cover only ultimate combinations. With 4 combos the reports are
                    // 25, 50, 75 and 100.
                    int percent = (int)Math.Round(comboIndex * 100d / Math.Max(1, comboCount));
                    reportProgress?.Invoke(percent, $"Progress - {percent}%, Ultimate combo {comboName}");

                    foreach (int columnNo in columnNos)
                    {
                        // Columns without geometry produce no rows at all, since there is no
                        // envelope pass here.
                        if (!memberInfo.TryGetValue(columnNo, out var info)) continue;

                        // The member number is passed as the ETABS frame name, as in the beam
                        // extractor.
                        var forces = GetColumnFrameForce(columnNo.ToString());
                        // The column sampler returns a single major and a single minor moment per
                        // station, with no top and bottom split.
                        var sampled = ForceSampler.SampleColumnForces(
                            info.StartIsBottom, info.Length, forces.StepType, forces.Station, forces.P,
                            forces.V2, forces.V3, forces.T, forces.M2, forces.M3);

                        // One row per column per ultimate combination, built by
                        // BuildColumnRowParams.
                        batch.Add((
                            @"INSERT INTO StressList_Column
                    (MemberNo, LoadCombination,
                     AxialLeft, AxialMid, AxialRight,
                     ShearXLeft, ShearXMid, ShearXRight,
                     ShearYLeft, ShearYMid, ShearYRight,
                     TorsionLeft, TorsionMid, TorsionRight,
                     MomentXLeft, MomentXMid, MomentXRight,
                     MomentYLeft, MomentYMid, MomentYRight)
                    VALUES (@MemberNo, @LoadCombination,
                     @AxialLeft, @AxialMid, @AxialRight,
                     @ShearXLeft, @ShearXMid, @ShearXRight,
                     @ShearYLeft, @ShearYMid, @ShearYRight,
                     @TorsionLeft, @TorsionMid, @TorsionRight,
                     @MomentXLeft, @MomentXMid, @MomentXRight,
                     @MomentYLeft, @MomentYMid, @MomentYRight)",
                            BuildColumnRowParams(columnNo, comboName, sampled)
                        ));

                        reportProgress2?.Invoke(percent, $"Progress - {percent}% , Member {columnNo}");

                    }
                }

                // All rows go in one batch call after every combination has been read.
                if (batch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                // The stamp stores the number of rows written. Zero rows means the next run
                // extracts again.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Column", signature, batch.Count);
                reportProgress?.Invoke(100, "Column extraction complete.");
            }
            catch (Exception e)
            {
                new HelperAPI().LogErrorToFile(e, GlobalVariable.ErrorLocation);
            }
        }
        /// <summary>
        /// Extracts ultimate-combination forces for members whose assigned section material is
        /// STEEL, whether they are beams or columns. Columns are sampled with the column sampler.
        /// Other members use the beam sampler, with top and bottom moments merged. Rows go to
        /// StressList_Steel under the same stamp and skip rules as the other extractors.
        /// </summary>
        private void CallbackExtractIndividualSteelForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            try
            {
                if (!extractGeneral.CheckSteelCombinations(saveLocation, errorLocation))
                    return;

                string etabsVersion = GetETABS();
                // Only ultimate steel combinations are used, and their case numbers form the "|S"
                // part of the stamp.
                var ultimateCombos = extractGeneral.GetUltimateSteelLoadCombinations(saveLocation, errorLocation);

                // Joins marks to assignments and sections and keeps members whose section material
                // is STEEL in any case, as compared through UPPER. DISTINCT applies to the
                // (MemberNo, ElementType) pair, so one member can appear twice with different
                // element types.
                DataTable steel = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    @"SELECT DISTINCT MM.MemberNo, MM.ElementType
                      FROM FEA_MemberMark MM
                      INNER JOIN FEA_MemberAssign MA ON MM.MemberNo = MA.MemberNo
                      INNER JOIN FEA_Sections FS ON MA.SectionNo = FS.SectionNo
                      WHERE UPPER(FS.Material) = 'STEEL'", null);
                int steelCount = steel?.Rows.Count ?? 0;
                if (steelCount == 0) return;

                var steelNos = new List<int>(steelCount);
                var elementTypeByNo = new Dictionary<int, string>(steelCount);
                // Keeps the first row per member number. steelNos holds each member once, and
                // elementTypeByNo records the first element type seen.
                foreach (DataRow dr in steel.Rows)
                {
                    if (int.TryParse(dr["MemberNo"].ToString(), out int no))
                    {
                        if (!elementTypeByNo.ContainsKey(no))
                        {
                            steelNos.Add(no);
                            elementTypeByNo[no] = dr["ElementType"]?.ToString() ?? string.Empty;
                        }
                    }
                }

                // Every returned member number may fail to parse. In that case nothing is
                // extracted and no table is touched.
                if (steelNos.Count == 0) return;

                // Connectivity is merged from both member tables. A member number present in both
                // keeps the column table's nodes, because that table is read second.
                var memberNodes = new Dictionary<int, (int NodeStart, int NodeEnd)>(steelCount);
                foreach (var sourceTable in new[] { "FEA_Beam_Member", "FEA_Column_Member" })
                {
                    DataTable mem;
                    // A failed read of either member table is skipped, so the other table's
                    // members can still be processed.
                    try
                    {
                        mem = sqlCommand.GetDataTable(saveLocation, errorLocation,
                            $"SELECT MemberNo, NodeStart, NodeEnd FROM {sourceTable}", null);
                    }
                    catch
                    {
                        continue;
                    }
                    if (mem == null) continue;
                    foreach (DataRow dr in mem.Rows)
                        memberNodes[Convert.ToInt32(dr["MemberNo"])]
                            = (Convert.ToInt32(dr["NodeStart"]), Convert.ToInt32(dr["NodeEnd"]));
                }

                // Node coordinates are shared by beams and columns, in millimetres.
                DataTable nodes = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes", null);
                var nodeXyz = new Dictionary<int, (double X, double Y, double Z)>(nodes?.Rows.Count ?? 0);
                if (nodes != null)
                    foreach (DataRow dr in nodes.Rows)
                        nodeXyz[Convert.ToInt32(dr["Node"])]
                            = (Convert.ToDouble(dr["X_Coordinate"]),
                               Convert.ToDouble(dr["Y_Coordinate"]),
                               Convert.ToDouble(dr["Z_Coordinate"]));

                // Same length and bottom-end rule as in the beam and column extractors.
                var memberInfo = new Dictionary<int, (double Length, bool StartIsBottom)>(steelCount);
                foreach (var memberNo in steelNos)
                {
                    if (!memberNodes.TryGetValue(memberNo, out var conn)) continue;
                    if (!nodeXyz.TryGetValue(conn.NodeStart, out var p1)) continue;
                    if (!nodeXyz.TryGetValue(conn.NodeEnd, out var p2)) continue;

                    double dx = p2.X - p1.X, dy = p2.Y - p1.Y, dz = p2.Z - p1.Z;
                    double length = Math.Sqrt(dx * dx + dy * dy + dz * dz);
                    double dU1 = p1.X * p1.X + p1.Y * p1.Y + p1.Z * p1.Z;
                    double dU2 = p2.X * p2.X + p2.Y * p2.Y + p2.Z * p2.Z;
                    bool startIsBottom = dU1 <= dU2;
                    memberInfo[memberNo] = (length, startIsBottom);
                }

                EnsureExtractionCacheTable(saveLocation, errorLocation);
                var etabsState = ReadEtabsModelStateForSignature(etabsVersion);
                // Stamp suffix "|S" followed by the ultimate steel case numbers.
                string signature = ComputeEtabsSignature(etabsState.PointCount, etabsState.ComboNames) + "|S" +
                                   BuildSelectedComboScope(ultimateCombos);

                var cached = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Steel", signature);
                // Skip conditions match the other extractors: the stamp matches, the stored count
                // is positive, and the table is non-empty now.
                if (cached.HasMatch && cached.RowCount > 0 &&
                    GetTableRowCount(saveLocation, errorLocation, "StressList_Steel") > 0)
                {
                    reportProgress?.Invoke(100, "Steel extraction skipped (cache hit).");
                    return;
                }

                // Cleared only on a cache miss.
                new SQLCommandLibrary().ClearTable(saveLocation, errorLocation, "StressList_Steel");

                E1.cSapModel sapV1 = null;
                E16.cSapModel sap16 = null;
                E17.cSapModel sap17 = null;

                switch (etabsVersion)
                {
                    case "ETABSv1":
                        {
                            var etabsv1 = TryGetEtabsObject<E1.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv1 object not found.");
                            sapV1 = etabsv1.SapModel;
                            sapV1.SetPresentUnits(E1.eUnits.kN_m_C);
                            sapV1.SetPresentUnits_2(E1.eForce.kN, E1.eLength.m, E1.eTemperature.C);
                            break;
                        }
                    case "ETABS2016":
                        {
                            var etabs16 = TryGetEtabsObject<E16.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABS2016 object not found.");
                            sap16 = etabs16.SapModel;
                            sap16.SetPresentUnits(E16.eUnits.kN_m_C);
                            sap16.SetPresentUnits_2(E16.eForce.kN, E16.eLength.m, E16.eTemperature.C);
                            break;
                        }
                    case "ETABSv17":
                        {
                            var etabs17 = TryGetEtabsObject<E17.cOAPI>("CSI.ETABS.API.ETABSObject")
                                          ?? throw new InvalidOperationException("ETABSv17 object not found.");
                            sap17 = etabs17.SapModel;
                            sap17.SetPresentUnits(E17.eUnits.kN_m_C);
                            sap17.SetPresentUnits_2(E17.eForce.kN, E17.eLength.m, E17.eTemperature.C);
                            break;
                        }
                    default:
                        MessageBox.Show("Unsupported Etabs version: " + etabsVersion);
                        return;
                }

                void SelectCombo(string combo)
                {
                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sapV1.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABS2016":
                            sap16.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap16.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                        case "ETABSv17":
                            sap17.Results.Setup.DeselectAllCasesAndCombosForOutput();
                            sap17.Results.Setup.SetComboSelectedForOutput(combo, true);
                            break;
                    }
                }

                (string[] StepType, double[] Station, double[] P, double[] V2, double[] V3, double[] T, double[] M2, double[] M3)
                    GetSteelFrameForce(string frameMember)
                {
                    int n = 0;
                    string[] objName = null, elm = null, loadCase = null, stepType = null;
                    double[] objSta = null, elmSta = null, step = null;
                    double[] p = null, v2 = null, v3 = null, t = null, m2 = null, m3 = null;

                    switch (etabsVersion)
                    {
                        case "ETABSv1":
                            sapV1.Results.FrameForce(frameMember, E1.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                        case "ETABS2016":
                            sap16.Results.FrameForce(frameMember, E16.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                        case "ETABSv17":
                            sap17.Results.FrameForce(frameMember, E17.eItemTypeElm.ObjectElm, ref n, ref objName, ref objSta,
                                                     ref elm, ref elmSta, ref loadCase, ref stepType, ref step,
                                                     ref p, ref v2, ref v3, ref t, ref m2, ref m3);
                            break;
                    }

                    return (stepType, objSta, p, v2, v3, t, m2, m3);
                }

                // One row per steel member per ultimate combination, at most. Math.Max keeps the
                // capacity positive with zero combinations.
                int comboCount = ultimateCombos.Length;
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(
                    steelCount * Math.Max(1, comboCount));
                int comboIndex = 0;

                // Each combination is selected alone before its members are read, and rows are
                // queued in combination order.
                foreach (var combo in ultimateCombos)
                {
                    string comboName = combo.CaseTitle.ToString();
                    SelectCombo(comboName);

                    comboIndex++;
                    int percent = (int)Math.Round(comboIndex * 100d / Math.Max(1, comboCount));
                    reportProgress?.Invoke(percent, $"Progress - {percent}%, Ultimate combo {comboName}");

                    foreach (int sourceNo in steelNos)
                    {
                        // Members without geometry are skipped in every combination and get no
                        // steel rows.
                        if (!memberInfo.TryGetValue(sourceNo, out var info)) continue;

                        var forces = GetSteelFrameForce(sourceNo.ToString());

                        // A member whose element type is missing or empty is not a column, so it
                        // takes the beam path.
                        bool isColumn = string.Equals(
                            elementTypeByNo.TryGetValue(sourceNo, out var et) ? et : string.Empty,
                            "Column", StringComparison.OrdinalIgnoreCase);

                        Dictionary<string, object> row;
                        // Columns use the column sampler. Its moments map directly to the MomentX
                        // and MomentY columns.
                        if (isColumn)
                        {
                            var sampled = ForceSampler.SampleColumnForces(
                                info.StartIsBottom, info.Length, forces.StepType, forces.Station, forces.P,
                                forces.V2, forces.V3, forces.T, forces.M2, forces.M3);
                            row = BuildSteelRowParams(sourceNo, comboName, sampled);
                        }
                        else
                        {
                            // Non-columns use the beam sampler. BuildSteelRowParamsFromBeam then
                            // merges top and bottom major moments into one MomentX value per
                            // station.
                            var sampled = ForceSampler.SampleForces(
                                info.StartIsBottom, info.Length, forces.StepType, forces.Station, forces.P,
                                forces.V2, forces.V3, forces.T, forces.M2, forces.M3);
                            row = BuildSteelRowParamsFromBeam(sourceNo, comboName, sampled);
                        }

                        // Both paths fill the same 20 parameters, so one insert serves beams and
                        // columns alike.
                        batch.Add((
                            @"INSERT INTO StressList_Steel
                    (MemberNo, LoadCombination,
                     AxialLeft, AxialMid, AxialRight,
                     ShearXLeft, ShearXMid, ShearXRight,
                     ShearYLeft, ShearYMid, ShearYRight,
                     TorsionLeft, TorsionMid, TorsionRight,
                     MomentXLeft, MomentXMid, MomentXRight,
                     MomentYLeft, MomentYMid, MomentYRight)
                    VALUES (@MemberNo, @LoadCombination,
                     @AxialLeft, @AxialMid, @AxialRight,
                     @ShearXLeft, @ShearXMid, @ShearXRight,
                     @ShearYLeft, @ShearYMid, @ShearYRight,
                     @TorsionLeft, @TorsionMid, @TorsionRight,
                     @MomentXLeft, @MomentXMid, @MomentXRight,
                     @MomentYLeft, @MomentYMid, @MomentYRight)",
                            row
                        ));

                        reportProgress2?.Invoke(percent, $"Progress - {percent}% , Member {sourceNo}");
                    }
                }


                // All steel rows go in one batch call after every combination.
                if (batch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                // Records the stamp with the number of rows written.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Steel", signature, batch.Count);
                reportProgress?.Invoke(100, "Steel extraction complete.");
            }
            catch (Exception e)
            {
                new HelperAPI().LogErrorToFile(e, GlobalVariable.ErrorLocation);
            }
        }

        // ===================================================================
        // Frame and section readers
        // ===================================================================

        private static IEnumerable<string> DistinctNames(
            (string Name, string Prop, string Point1, string Point2, double Angle, double OffsetStart, double OffsetEnd)[] frames)
        {
            // Yields each non-empty property name once, in the order of first appearance. The
            // comparison is case-sensitive, so "B300" and "b300" are read as two sections.
            var seen = new HashSet<string>();
            foreach (var frame in frames)
            {
                if (!string.IsNullOrEmpty(frame.Prop) && seen.Add(frame.Prop))
                    yield return frame.Prop;
            }
        }

        /// <summary>
        /// Zips the parallel ETABS arrays into frame tuples. If the name, property or either point
        /// array is null, it returns an empty array. Frames named "dummy" or "none" in any case
        /// after trimming are skipped. Missing or short angle and offset arrays give 0 for those
        /// values.
        /// </summary>
        private static (string Name, string Prop, string Point1, string Point2, double Angle, double OffsetStart, double OffsetEnd)[] BuildFrames(
            string[] names, string[] props, string[] point1, string[] point2,
            double[] angles, double[] offsetStart, double[] offsetEnd)
        {
            if (names == null || props == null || point1 == null || point2 == null)
                return Array.Empty<(string, string, string, string, double, double, double)>();

            var frames = new List<(string Name, string Prop, string Point1, string Point2, double Angle, double OffsetStart, double OffsetEnd)>();
            // names.Length bounds the loop. The property and point arrays are read at the same
            // index and must be at least as long.
            for (int i = 0; i < names.Length; i++)
            {
                // A null name leaves lower null. It matches neither placeholder, so the frame is
                // kept.
                string lower = names[i]?.Trim().ToLower();
                if (lower == "dummy" || lower == "none") continue;

                double angle = angles != null && i < angles.Length ? angles[i] : 0.0;
                double start = offsetStart != null && i < offsetStart.Length ? offsetStart[i] : 0.0;
                double end = offsetEnd != null && i < offsetEnd.Length ? offsetEnd[i] : 0.0;
                frames.Add((names[i], props[i], point1[i], point2[i], angle, start, end));
            }
            return frames.ToArray();
        }

        /// <summary>
        /// Sets kN-m-C units, then reads every frame in global coordinates. Only the names,
        /// properties, end points, angles and the first pair of offset arrays go to BuildFrames.
        /// </summary>
        private static (string Name, string Prop, string Point1, string Point2, double Angle, double OffsetStart, double OffsetEnd)[] ReadFramesV1(E1.cSapModel sapModel)
        {
            sapModel.SetPresentUnits(E1.eUnits.kN_m_C);
            sapModel.SetPresentUnits_2(E1.eForce.kN, E1.eLength.m, E1.eTemperature.C);

            int count = 0;
            string[] names = null, props = null, stories = null, point1 = null, point2 = null;
            double[] p1x = null, p1y = null, p1z = null, p2x = null, p2y = null, p2z = null;
            double[] angles = null, offset1X = null, offset2X = null, offset1Y = null, offset2Y = null, offset1Z = null, offset2Z = null;
            int[] cardinalPoints = null;
            sapModel.FrameObj.GetAllFrames(ref count, ref names, ref props, ref stories, ref point1, ref point2,
                                           ref p1x, ref p1y, ref p1z, ref p2x, ref p2y, ref p2z, ref angles,
                                           ref offset1X, ref offset2X, ref offset1Y, ref offset2Y, ref offset1Z, ref offset2Z,
                                           ref cardinalPoints, "Global");
            // offset1X and offset2X become the start and end offsets that MemberConnection rounds
            // and stores.
            return BuildFrames(names, props, point1, point2, angles, offset1X, offset2X);
        }

        /// <summary>
        /// Same read as ReadFramesV1 against the ETABS2016 interop types.
        /// </summary>
        private static (string Name, string Prop, string Point1, string Point2, double Angle, double OffsetStart, double OffsetEnd)[] ReadFramesV16(E16.cSapModel sapModel)
        {
            sapModel.SetPresentUnits(E16.eUnits.kN_m_C);
            sapModel.SetPresentUnits_2(E16.eForce.kN, E16.eLength.m, E16.eTemperature.C);

            int count = 0;
            string[] names = null, props = null, stories = null, point1 = null, point2 = null;
            double[] p1x = null, p1y = null, p1z = null, p2x = null, p2y = null, p2z = null;
            double[] angles = null, offset1X = null, offset2X = null, offset1Y = null, offset2Y = null, offset1Z = null, offset2Z = null;
            int[] cardinalPoints = null;
            sapModel.FrameObj.GetAllFrames(ref count, ref names, ref props, ref stories, ref point1, ref point2,
                                           ref p1x, ref p1y, ref p1z, ref p2x, ref p2y, ref p2z, ref angles,
                                           ref offset1X, ref offset2X, ref offset1Y, ref offset2Y, ref offset1Z, ref offset2Z,
                                           ref cardinalPoints, "Global");
            return BuildFrames(names, props, point1, point2, angles, offset1X, offset2X);
        }

        /// <summary>
        /// Same read as ReadFramesV1 against the ETABSv17 interop types.
        /// </summary>
        private static (string Name, string Prop, string Point1, string Point2, double Angle, double OffsetStart, double OffsetEnd)[] ReadFramesV17(E17.cSapModel sapModel)
        {
            sapModel.SetPresentUnits(E17.eUnits.kN_m_C);
            sapModel.SetPresentUnits_2(E17.eForce.kN, E17.eLength.m, E17.eTemperature.C);

            int count = 0;
            string[] names = null, props = null, stories = null, point1 = null, point2 = null;
            double[] p1x = null, p1y = null, p1z = null, p2x = null, p2y = null, p2z = null;
            double[] angles = null, offset1X = null, offset2X = null, offset1Y = null, offset2Y = null, offset1Z = null, offset2Z = null;
            int[] cardinalPoints = null;
            sapModel.FrameObj.GetAllFrames(ref count, ref names, ref props, ref stories, ref point1, ref point2,
                                           ref p1x, ref p1y, ref p1z, ref p2x, ref p2y, ref p2z, ref angles,
                                           ref offset1X, ref offset2X, ref offset1Y, ref offset2Y, ref offset1Z, ref offset2Z,
                                           ref cardinalPoints, "Global");
            return BuildFrames(names, props, point1, point2, angles, offset1X, offset2X);
        }

        /// <summary>
        /// Reads one frame property's size in millimetres and a material label. The label comes
        /// from the property's material name: names containing "conc" give CONCRETE, names
        /// containing "steel" give STEEL, others give NONE, and an empty name also leaves NONE.
        /// Size depends on the property type read through GetTypeOAPI.
        /// </summary>
        private static (double Width, double Height, string Material) ReadSectionV1(E1.cSapModel sapModel, string propertyName)
        {
            int color = 0;
            double t2 = 0, t3 = 0;
            string matProp = null, fileName = null, notes = null, guid = null;
            double width = 0, height = 0;

            string materialName = "";
            string material = "NONE";
            sapModel.PropFrame.GetMaterial(propertyName, ref materialName);
            if (!string.IsNullOrEmpty(materialName))
            {
                // Substring match on the lower-cased name: "C30 Concrete" becomes CONCRETE and
                // "Steel S355" becomes STEEL. "conc" is tested first.
                if (materialName.ToLower().Contains("conc")) material = "CONCRETE";
                else if (materialName.ToLower().Contains("steel")) material = "STEEL";
                else material = "NONE";
            }

            E1.eFramePropType propType = default;
            // A non-zero return leaves typeName as "Unknown", so the size falls to the general
            // branch below. That branch still switches on whatever propType holds.
            int ret = sapModel.PropFrame.GetTypeOAPI(propertyName, ref propType);
            string typeName = "Unknown";
            if (ret == 0) typeName = propType.ToString();

            // Rectangles keep ETABS's axes: width from t2 and height from t3. With t2 0.3 and t3
            // 0.45 m, width is 300 and height 450. There is no swap, so width can exceed height
            // here.
            if (typeName.ToLower() == "rectangular")
            {
                sapModel.PropFrame.GetRectangle(propertyName, ref fileName, ref matProp, ref t3, ref t2, ref color, ref notes, ref guid);
                width = Math.Round(t2, 2) * 1000.0;
                height = Math.Round(t3, 2) * 1000.0;
            }
            else if (typeName.ToLower() == "circle")
            {
                // A circle stores its diameter as both width and height. A 0.6 m circle gives 600
                // and 600.
                double diameter = 0;
                sapModel.PropFrame.GetCircle(propertyName, ref fileName, ref matProp, ref diameter, ref color, ref notes, ref guid);
                width = Math.Round(diameter, 2) * 1000.0;
                height = Math.Round(diameter, 2) * 1000.0;
            }
            else
            {
                double dimA = 0, dimB = 0;
                double flangeThickness = 0, webThickness = 0, bottomWidth = 0, bottomFlangeThickness = 0;
                switch (propType)
                {
                    case E1.eFramePropType.I:
                        sapModel.PropFrame.GetISection(propertyName, ref fileName, ref matProp, ref t3, ref t2,
                                                       ref flangeThickness, ref webThickness, ref bottomWidth, ref bottomFlangeThickness,
                                                       ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                    case E1.eFramePropType.Channel:
                        sapModel.PropFrame.GetChannel(propertyName, ref fileName, ref matProp, ref t3, ref t2,
                                                      ref flangeThickness, ref webThickness, ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                    default:
                        sapModel.PropFrame.GetRectangle(propertyName, ref fileName, ref matProp, ref t3, ref t2, ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                }
                double larger = Math.Max(dimA, dimB);
                double smaller = Math.Min(dimA, dimB);
                width = Math.Round(smaller, 2) * 1000.0;
                height = Math.Round(larger, 2) * 1000.0;
            }

            return (width, height, material);
        }

        /// <summary>
        /// Same size rules as ReadSectionV1. The material label instead comes from the material
        /// name that the geometry call returns, and it starts as "None" when that name is empty.
        /// </summary>
        private static (double Width, double Height, string Material) ReadSectionV16(E16.cSapModel sapModel, string propertyName)
        {
            int color = 0;
            double t2 = 0, t3 = 0;
            string matProp = null, fileName = null, notes = null, guid = null;
            double width = 0, height = 0;
            string material = "None";

            E16.eFramePropType propType = default;
            // A non-zero return again sends the property to the general branch, using whatever
            // propType holds.
            int ret = sapModel.PropFrame.GetTypeOAPI(propertyName, ref propType);
            string typeName = "Unknown";
            if (ret == 0) typeName = propType.ToString();

            if (typeName.ToLower() == "rectangular")
            {
                sapModel.PropFrame.GetRectangle(propertyName, ref fileName, ref matProp, ref t3, ref t2, ref color, ref notes, ref guid);
                width = Math.Round(t2, 2) * 1000.0;
                height = Math.Round(t3, 2) * 1000.0;
            }
            else if (typeName.ToLower() == "circle")
            {
                double diameter = 0;
                sapModel.PropFrame.GetCircle(propertyName, ref fileName, ref matProp, ref diameter, ref color, ref notes, ref guid);
                width = Math.Round(diameter, 2) * 1000.0;
                height = Math.Round(diameter, 2) * 1000.0;
            }
            else
            {
                double dimA = 0, dimB = 0;
                double flangeThickness = 0, webThickness = 0, bottomWidth = 0, bottomFlangeThickness = 0;
                switch (propType)
                {
                    case E16.eFramePropType.I:
                        sapModel.PropFrame.GetISection(propertyName, ref fileName, ref matProp, ref t3, ref t2,
                                                       ref flangeThickness, ref webThickness, ref bottomWidth, ref bottomFlangeThickness,
                                                       ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                    case E16.eFramePropType.Channel:
                        sapModel.PropFrame.GetChannel(propertyName, ref fileName, ref matProp, ref t3, ref t2,
                                                      ref flangeThickness, ref webThickness, ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                    default:
                        sapModel.PropFrame.GetRectangle(propertyName, ref fileName, ref matProp, ref t3, ref t2, ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                }
                double larger = Math.Max(dimA, dimB);
                double smaller = Math.Min(dimA, dimB);
                width = Math.Round(smaller, 2) * 1000.0;
                height = Math.Round(larger, 2) * 1000.0;
            }

            // Checked after the geometry call, since matProp is filled there. The same "conc" then
            // "steel" substring rule applies.
            if (!string.IsNullOrEmpty(matProp))
            {
                if (matProp.ToLower().Contains("conc")) material = "CONCRETE";
                else if (matProp.ToLower().Contains("steel")) material = "STEEL";
                else material = "NONE";
            }

            return (width, height, material);
        }

        /// <summary>
        /// Same as ReadSectionV16 against the ETABSv17 interop types. Size and material rules are
        /// identical.
        /// </summary>
        private static (double Width, double Height, string Material) ReadSectionV17(E17.cSapModel sapModel, string propertyName)
        {
            int color = 0;
            double t2 = 0, t3 = 0;
            string matProp = null, fileName = null, notes = null, guid = null;
            double width = 0, height = 0;
            string material = "None";

            E17.eFramePropType propType = default;
            int ret = sapModel.PropFrame.GetTypeOAPI(propertyName, ref propType);
            string typeName = "Unknown";
            if (ret == 0) typeName = propType.ToString();

            if (typeName.ToLower() == "rectangular")
            {
                sapModel.PropFrame.GetRectangle(propertyName, ref fileName, ref matProp, ref t3, ref t2, ref color, ref notes, ref guid);
                width = Math.Round(t2, 2) * 1000.0;
                height = Math.Round(t3, 2) * 1000.0;
            }
            else if (typeName.ToLower() == "circle")
            {
                double diameter = 0;
                sapModel.PropFrame.GetCircle(propertyName, ref fileName, ref matProp, ref diameter, ref color, ref notes, ref guid);
                width = Math.Round(diameter, 2) * 1000.0;
                height = Math.Round(diameter, 2) * 1000.0;
            }
            else
            {
                double dimA = 0, dimB = 0;
                double flangeThickness = 0, webThickness = 0, bottomWidth = 0, bottomFlangeThickness = 0;
                switch (propType)
                {
                    case E17.eFramePropType.I:
                        sapModel.PropFrame.GetISection(propertyName, ref fileName, ref matProp, ref t3, ref t2,
                                                       ref flangeThickness, ref webThickness, ref bottomWidth, ref bottomFlangeThickness,
                                                       ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                    case E17.eFramePropType.Channel:
                        sapModel.PropFrame.GetChannel(propertyName, ref fileName, ref matProp, ref t3, ref t2,
                                                      ref flangeThickness, ref webThickness, ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                    default:
                        sapModel.PropFrame.GetRectangle(propertyName, ref fileName, ref matProp, ref t3, ref t2, ref color, ref notes, ref guid);
                        dimA = t3;
                        dimB = t2;
                        break;
                }
                double larger = Math.Max(dimA, dimB);
                double smaller = Math.Min(dimA, dimB);
                width = Math.Round(smaller, 2) * 1000.0;
                height = Math.Round(larger, 2) * 1000.0;
            }

            // Material is derived from the name returned by the geometry call. An empty name keeps
            // "None".
            if (!string.IsNullOrEmpty(matProp))
            {
                if (matProp.ToLower().Contains("conc")) material = "CONCRETE";
                else if (matProp.ToLower().Contains("steel")) material = "STEEL";
                else material = "NONE";
            }

            return (width, height, material);
        }
    }
}
