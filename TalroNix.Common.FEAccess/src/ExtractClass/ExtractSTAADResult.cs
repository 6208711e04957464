/*
 * Connects to a running STAAD.Pro through the late-bound OpenSTAAD COM object, reads model data
 * from it and writes that data into a SQLite results database; it can also write the registry
 * entries that make the OpenSTAAD class findable. The public methods only forward to private
 * Callback methods. On the node path, existing FEA data is cleared, STAAD is attached, node
 * numbers and coordinates are read under StaadDispatcher.Lock, and the converted rows are
 * batch-inserted into FEA_Nodes before follow-up updates run. A cache table keyed by name keeps a
 * model signature and a row count, so a fresh signature can be compared with the stored one.
 */
using Microsoft.Win32;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.HelperFunction;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    /// <summary>
    /// Extraction functions specifically for STAAD
    /// </summary>
    partial class ExtractSTAADResult
    {
        /// <summary>
        /// Shared by every instance because it is static; IsStaadRunning sets it on each call and
        /// leaves it null when attaching fails, so it must be refreshed before any Geometry call.
        /// </summary>
        static dynamic objOpenSTAAD;
        /// <summary>
        /// Used by EnsureExtractionCacheTable, TryGetCachedSignature and WriteCacheSignature, so
        /// all three work on the same table.
        /// </summary>
        private const string ExtractionCacheTableName = "FEA_ExtractionCache";

        #region Import Information Section

        /// <summary>
        /// Only one message box appears: the success box when AddOpenSTAADs finishes, or the error
        /// box with the exception text when it throws.
        /// </summary>
        public void StaadRegistryEditor()
        {
            try
            {
                AddOpenSTAADs();
                MessageBox.Show("Registry keys added successfully.");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Registry keys could not be added: " + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The public methods below pass their arguments unchanged to the matching Callback method;
        /// the optional progress delegates may be null.
        /// </summary>
        public void NodeCoordinate(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null)
        {
            CallbackNodeCoordinate(saveLocation, errorLocation, reportProgress);
        }

        public void MemberConnection(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null)
        {
            CallbackMemberConnection(saveLocation, errorLocation, reportProgress);
        }

        public void PlateConnection(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null)
        {
            CallbackPlateConnection(saveLocation, errorLocation, reportProgress);
        }

        public LoadCombinationData[] GetLoadCombinations(string errorLocation)
        {
            return CallbackGetLoadCombinations(errorLocation);
        }

        public void ExtractReactionForces(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            CallbackExtractReactionForces(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        public void ExtractBeamForces(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            CallbackExtractBeamForces(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        public void ExtractColumnForces(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            CallbackExtractColumnForces(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        public void ExtractSteelForces(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            CallbackExtractSteelForces(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        public void ExtractStoryDrift(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            CallbackExtractStoryDrift(saveLocation, errorLocation, reportProgress, reportProgress2);
        }

        public void AddFloor(string GroupNameStr, string TypeFloor)
        {
            CallbackAddFloor(GroupNameStr, TypeFloor);
        }

        public string[] GetFloorGroup()
        {
            return CallbackGetFloorGroup();
        }

        public void DeleteFloorGroup(string GroupName)
        {
            CallbackDeleteFloorGroup(GroupName);
        }



        #endregion

        #region Import Property & Assignment Section

        public string CheckType()
        {
            return CallbackCheckType();
        }

        public void Toggle(int Location, bool OnOff)
        {
            CallbackToggle(Location, OnOff);
        }

        public int[] STAADMember()
        {
            return CallbackSTAADMember();
        }

        public double[] STAADMemberProperty(int MemberNumber)
        {
            return CallbackSTAADMemberProperty(MemberNumber);
        }

        public void GetTheOffsetProperty(int[] BeamMember, double EndStart, double OffsetCol, double OffsetBeam)
        {
            CallbackGetTheOffsetProperty(BeamMember, EndStart, OffsetCol, OffsetBeam);
        }

        public void OffsetAuto(bool HeightOffset)
        {
            CallbackOffsetAuto(HeightOffset);
        }

        public void ReleaseProperty(bool R1, bool R2, bool R3, bool R4, bool R5, bool R6, bool OptionStartRelease)
        {
            CallbackReleaseProperty(R1, R2, R3, R4, R5, R6, OptionStartRelease);
        }

        public void AddFixedSupport()
        {
            CallbackAddFixedSupport();
        }

        public void MaterialDummy()
        {
            CallbackMaterialDummy();
        }

        public void MaterialRetaining()
        {
            CallbackMaterialRetaining();
        }

        public void MaterialShear()
        {
            CallbackMaterialShear();
        }

        public void BeamAngle(double iniAngle,ref int ELementNumber, ref double Angle)
        {
            CallbackBeamAngle(iniAngle,ref ELementNumber,ref Angle);
        }

        public void NodeAngle(double iniAngle, ref double Angle)
        {
            CallbackNodeAngle(iniAngle, ref Angle);
        }

        public void ColumnRotate(double ColumnAngle)
        {
            CallbackColumnRotate(ColumnAngle);
        }

        #endregion

        bool IsStaadRunning()
        {
            try
            {
                // GetActiveObject attaches to an instance already registered in the COM running
                // object table under this ProgID; it does not start STAAD, so it throws when STAAD
                // is not open.
                objOpenSTAAD = System.Runtime.InteropServices.Marshal.GetActiveObject("StaadPro.OpenSTAAD");
                
            }
            catch
            {
                // Every failure, whatever its cause, ends here with the same message and a null
                // object, so the caller only sees false.
                MessageBox.Show("Error Message:  Program Cannot retrieved OpenSTAAD Object ");
                objOpenSTAAD = null;
            }
            return objOpenSTAAD != null;
        }

        /// <summary>
        /// CREATE TABLE IF NOT EXISTS makes repeated calls harmless; it has to run before the two
        /// cache helpers, which query and write this table.
        /// </summary>
        private void EnsureExtractionCacheTable(string saveLocation, string errorLocation)
        {
            sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                $@"CREATE TABLE IF NOT EXISTS {ExtractionCacheTableName} (
                    CacheKey TEXT PRIMARY KEY,
                    Signature TEXT,
                    RowCount INTEGER,
                    UpdatedAt TEXT
                )",
                null);
        }

        /// <summary>
        /// Combination numbers reach the signature only through their count and sum, e.g. 120
        /// members, 80 nodes and combinations {101,102,103} give "M120|N80|C3|S306"; a null array
        /// gives C0 and S0.
        /// </summary>
        private static string ComputeStaadSignature(int memberCount, int nodeCount, int[] loadCombinationNumbers)
        {
            long sum = 0;
            int count = loadCombinationNumbers?.Length ?? 0;
            for (int i = 0; i < count; i++)
                sum += loadCombinationNumbers[i];

            return $"M{memberCount}|N{nodeCount}|C{count}|S{sum}";
        }

        /// <summary>
        /// canSkip is true only when a row exists for the key and its stored signature equals the
        /// given one; the stored row count comes back even on a mismatch, and a NULL count reads as
        /// 0.
        /// </summary>
        private (bool canSkip, long rowCount) TryGetCachedSignature(
            string saveLocation, string errorLocation, string cacheKey, string signature)
        {
            var dt = sqlCommand.GetDataTable(saveLocation, errorLocation,
                $"SELECT Signature, RowCount FROM {ExtractionCacheTableName} WHERE CacheKey = @key",
                new Dictionary<string, object> { { "@key", cacheKey } });

            // A missing key, or a null table from the query helper, is treated as "no cache" and
            // returns (false, 0).
            if (dt == null || dt.Rows.Count == 0)
                return (false, 0);

            string cachedSignature = dt.Rows[0]["Signature"]?.ToString();
            long rowCount = dt.Rows[0]["RowCount"] != DBNull.Value
                ? Convert.ToInt64(dt.Rows[0]["RowCount"])
                : 0;

            return (cachedSignature == signature, rowCount);
        }

        /// <summary>
        /// INSERT OR REPLACE on the CacheKey primary key keeps one row per key, overwriting
        /// signature, count and a UTC round-trip ("o") timestamp.
        /// </summary>
        private void WriteCacheSignature(string saveLocation, string errorLocation,
            string cacheKey, string signature, long rowCount)
        {
            sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                $@"INSERT OR REPLACE INTO {ExtractionCacheTableName} (CacheKey, Signature, RowCount, UpdatedAt)
                  VALUES (@key, @sig, @cnt, @ts)",
                new Dictionary<string, object>
                {
                    { "@key", cacheKey },
                    { "@sig", signature },
                    { "@cnt", rowCount },
                    { "@ts", DateTime.UtcNow.ToString("o") }
                });
        }

        /// <summary>
        /// The name is wrapped in double quotes with inner quotes doubled, so a name like a"b is
        /// queried as "a""b" and is read as an identifier, not as SQL.
        /// </summary>
        private long GetTableRowCount(string saveLocation, string errorLocation, string tableName)
        {
            var dt = sqlCommand.GetDataTable(saveLocation, errorLocation,
                $"SELECT COUNT(*) AS Cnt FROM \"{tableName?.Replace("\"", "\"\"")}\"", null);
            
            // A null or empty result table counts as zero rows.
            if (dt == null || dt.Rows.Count == 0)
                return 0;
            
            return Convert.ToInt64(dt.Rows[0][0]);
        }

        /// <summary>
        /// SortedSet drops duplicates and orders the numbers, e.g. groups [[3,1],[1,null,2]] give
        /// "1,2,3", so the same selection always yields the same string; null groups and null
        /// entries are skipped and no input gives "".
        /// </summary>
        private static string BuildSelectedComboScope(params LoadCombinationData[][] groups)
        {
            var combos = new SortedSet<int>();
            if (groups != null)
            {
                foreach (var group in groups)
                {
                    if (group == null) continue;
                    foreach (var combo in group)
                    {
                        if (combo != null)
                            combos.Add(combo.CaseNumber);
                    }
                }
            }
            return string.Join(",", combos);
        }

        /// <summary>
        /// Registry entries are written under HKEY_CLASSES_ROOT, which needs elevated rights; any
        /// failure is written to the console and passed on to the caller, which then shows an
        /// error instead of the success message.
        /// </summary>
        static void AddOpenSTAADs()
        {
            // Each nested key is created only inside its parent's using block, so all handles are
            // closed even when a SetValue throws partway through.
            try
            {
                // Create or access the OpenSTAAD key
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey("StaadPro.OpenSTAAD"))
                {
                    // Without a handle to the ProgID key nothing is written and the method returns
                    // quietly.
                    if (key != null)
                    {
                        key.SetValue("", "StaadPro - OpenSTAAD Module");

                        // Create or access the CLSID subkey
                        using (RegistryKey clsIdKey = key.CreateSubKey("CLSID"))
                        {
                            // The ProgID's CLSID subkey holds the class id in its default value;
                            // the same id names the key created under Wow6432Node below, which
                            // ties the two entries together.
                            clsIdKey.SetValue("", "{1797F52C-C5E2-4F41-B524-F5A107EA6453}");

                            // Create or access the Wow64 CLSID key
                            using (RegistryKey wowClsIdKey = Registry.ClassesRoot.CreateSubKey("Wow6432Node\\CLSID\\{1797F52C-C5E2-4F41-B524-F5A107EA6453}"))
                            {
                                if (wowClsIdKey != null)
                                {
                                    wowClsIdKey.SetValue("", "StaadPro - OpenSTAAD Module");

                                    // Create or access InprocHandler32 subkey
                                    using (RegistryKey inprocKey = wowClsIdKey.CreateSubKey("InprocHandler32"))
                                    {
                                        // ole32.dll as InprocHandler32 is the standard COM handler
                                        // for a class served by a separate executable.
                                        inprocKey.SetValue("", "ole32.dll");
                                    }

                                    // Create or access LocalServer32 subkey
                                    using (RegistryKey localServerKey = wowClsIdKey.CreateSubKey("LocalServer32"))
                                    {
                                        // LocalServer32 names the executable COM starts to serve
                                        // the class.
                                        localServerKey.SetValue("", "C:\\SPROV8~1\\STAAD\\Staadpro.exe");
                                    }

                                    // Create or access ProgID subkey
                                    using (RegistryKey progIdKey = wowClsIdKey.CreateSubKey("ProgID"))
                                    {
                                        // ProgID points back to the name that IsStaadRunning
                                        // passes to GetActiveObject.
                                        progIdKey.SetValue("", "StaadPro.OpenSTAAD");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("An error occurred: " + ex.Message);
                // A bare throw keeps the original stack trace and lets StaadRegistryEditor show
                // the error box.
                throw;
            }
        }

        #region [Callback Function]

        void CallbackNodeCoordinate(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null)
        {
            int nodeCount;
            int[] nodeArray;
            double[] xCoords, yCoords, zCoords;
            try
            {
                // Clearing runs before the STAAD check, so the existing FEA data is already gone
                // when the method returns early because STAAD is not running.
                extractGeneral.ClearFEAData(saveLocation, errorLocation);

                if (!IsStaadRunning())
                {
                    MessageBox.Show("STAAD is not running. Please start STAAD and try again.",
                        "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // All OpenSTAAD calls stay inside this lock; the database writes come after it is
                // released, so other threads wait only for the COM reads.
                lock (StaadDispatcher.Lock)
                {

                    nodeCount = objOpenSTAAD.Geometry.GetNodeCount;
                    // Returning inside the lock still releases it; progress is reported as 100 so
                    // a waiting UI finishes.
                    if (nodeCount == 0)
                    {
                        reportProgress?.Invoke(100, "No nodes found or error in extraction.");
                        return;
                    }

                    nodeArray = new int[nodeCount];
                    objOpenSTAAD.Geometry.GetNodeList(out nodeArray);

                    xCoords = new double[nodeCount];
                    yCoords = new double[nodeCount];
                    zCoords = new double[nodeCount];

                    // A bulk read is tried first; when it reports false, each node's coordinates
                    // are read with its own COM call.
                    if (!StaadBulkNodes.TryReadAllCoordinates(objOpenSTAAD.Geometry,
                        nodeArray, xCoords, yCoords, zCoords))
                    {
                        for (int i = 0; i < nodeCount; i++)
                        {
                            double x, y, z;
                            objOpenSTAAD.Geometry.GetNodeCoordinates(nodeArray[i], out x, out y, out z);
                            xCoords[i] = x;
                            yCoords[i] = y;
                            zCoords[i] = z;

                            // Progress fires every 100 nodes and on the last one, e.g. 250 nodes
                            // report 40%, 80% and 100%.
                            if (reportProgress != null && ((i + 1) % 100 == 0 || i + 1 == nodeCount))
                            {
                                int pct = (int)((i + 1) * 100.0 / nodeCount);
                                reportProgress(pct, $"Node Extract Data - {pct}%");
                            }
                        }
                    }
                    else
                    {
                        reportProgress?.Invoke(100, "Node Extract Data - 100% (bulk)");
                    }
                }

                var nodeRows = new List<(string, Dictionary<string, object>)>(nodeCount);
                for (int i = 0; i < nodeCount; i++)
                {
                    // STAAD X is negated, STAAD Z becomes stored Y and STAAD Y becomes stored Z;
                    // each value is rounded to two decimals before being scaled by 1000, e.g. x =
                    // 1.234 is stored as -1230.
                    double xCorArray = Math.Round(-xCoords[i], 2) * 1000;
                    double yCorArray = Math.Round(zCoords[i], 2) * 1000;
                    double zCorArray = Math.Round(yCoords[i], 2) * 1000;

                    nodeRows.Add((
                        @"INSERT INTO FEA_Nodes (Node, X_Coordinate, Y_Coordinate, Z_Coordinate)
                                           VALUES (@Node, @X, @Y, @Z)",
                        new Dictionary<string, object>
                        {
                        { "@Node", nodeArray[i] },
                        { "@X", xCorArray },
                        { "@Y", yCorArray },
                        { "@Z", zCorArray }
                        }));
                }
                // The batch call is skipped when there are no rows, though nodeCount is already
                // non-zero here.
                if (nodeRows.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, nodeRows);

                // These two updates run only after FEA_Nodes has been written.
                extractGeneral.UpdateNodeCoordinates(saveLocation, errorLocation);
                extractGeneral.InsertFEALevels(saveLocation, errorLocation);
            }
            catch (Exception ex)
            {
                // Errors, including late-bound COM failures thrown through the dynamic object, are
                // logged to the error file and not rethrown, so callers get no signal of failure.
                helperAPI.LogErrorToFile(ex, errorLocation);
            }
        }
        #endregion
    }
}
