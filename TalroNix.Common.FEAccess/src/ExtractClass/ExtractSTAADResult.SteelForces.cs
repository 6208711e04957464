/*
 * Reads member forces from a running STAAD model for the ultimate steel load combinations, reduces
 * them per steel mark to left, middle and right values, and stores one row per mark and
 * combination in StressList_Steel. A state signature built from the model counts, the combination
 * numbers and the chosen combination scope lets an unchanged model skip the work. Reference data
 * comes from the project database: marks, member end nodes and node coordinates. These turn each
 * mark into an ordered chain of member segments. STAAD is read only inside StaadDispatcher.Lock,
 * and the per-mark reduction then runs in parallel on the buffered forces before one batch insert
 * and a new signature.
 */
using TalroNix.Common.HelperFunction;
using TalroNix.Common.FEAccess.StressStored;
using System.Windows.Forms;
using ETABSv1;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        /// <summary>
        /// reportProgress carries the phase messages and the per-member STAAD read progress, while
        /// reportProgress2 only carries the per-mark aggregation progress, so callers can show the
        /// two bars separately.
        /// </summary>
        private void CallbackExtractSteelForces(string saveLocation, string errorLocation, Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            try
            {
                // If the steel combination check fails, the method returns without clearing the
                // table or reporting progress.
                if (!new ExtractGeneralResult().CheckSteelCombinations(saveLocation, errorLocation))
                    return;

                // The || short-circuits, so AreResultsAvailable is only called on STAAD when
                // IsStaadRunning returned true.
                bool staadNotReady = !IsStaadRunning() || !objOpenSTAAD.Output.AreResultsAvailable();
                if (staadNotReady)
                {
                    reportProgress?.Invoke(0, "No results exist. Analysis must be run first.");
                    MessageBox.Show("No results exist. Analysis must be run first.");
                    return;
                }

                // 1) Ultimate steel combos
                EnsureExtractionCacheTable(saveLocation, errorLocation);

                var ultimateSteel = extractGeneral.GetUltimateSteelLoadCombinations(saveLocation, errorLocation);
                var ultimateSet = new HashSet<int>(ultimateSteel.Select(c => c.CaseNumber));

                int[] loadCaseIDs;
                int memberCount, nodeCount;

                lock (StaadDispatcher.Lock)
                {
                    memberCount = objOpenSTAAD.Geometry.GetMemberCount;
                    nodeCount = objOpenSTAAD.Geometry.GetNodeCount;
                    int loadCaseCount = objOpenSTAAD.Load.GetLoadCombinationCaseCount;
                    loadCaseIDs = new int[loadCaseCount];
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref loadCaseIDs);
                }

                // Any change in member count, node count, the list of combination numbers or the
                // selected steel combinations gives a new signature and forces a full
                // re-extraction.
                string stateSig = ComputeStaadSignature(memberCount, nodeCount, loadCaseIDs) + "|S" + BuildSelectedComboScope(ultimateSteel);
                var cacheHit = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Steel", stateSig);
                // A cached run is reused only when the signature matches, the stored row count is
                // above zero and the table still holds rows, so an earlier empty result is always
                // extracted again.
                if (cacheHit.Item1 && cacheHit.Item2 > 0 && GetTableRowCount(saveLocation, errorLocation, "StressList_Steel") > 0)
                {
                    reportProgress?.Invoke(100, "Steel extraction skipped (cache hit).");
                    return;
                }

                // The old rows are removed before any new data is read, so each mark and
                // combination appears once after a complete run.
                sqlCommand.ClearTable(saveLocation, errorLocation, "StressList_Steel");

                // 3) Steel member metadata (mark + design type)
                reportProgress?.Invoke(0, "Loading reference data...");

                // DISTINCT works on the Mark and ElementType pair, so a mark whose members have
                // two element types comes back as two rows.
                var steelMemberDataTable = sqlCommand.GetDataTable(
                    saveLocation, errorLocation,
                    @"SELECT DISTINCT MM.Mark, MM.ElementType
                      FROM FEA_MemberMark MM
                      INNER JOIN FEA_MemberAssign MA ON MM.MemberNo = MA.MemberNo
                      INNER JOIN FEA_Sections FS ON MA.SectionNo = FS.SectionNo
                      WHERE UPPER(FS.Material) = 'STEEL'
                      ORDER BY MM.Mark");

                if (steelMemberDataTable == null || steelMemberDataTable.Rows.Count == 0)
                    return;

                List<string> steelMarks = new List<string>(steelMemberDataTable.Rows.Count);
                Dictionary<string, string> designTypeByMark = new Dictionary<string, string>(steelMemberDataTable.Rows.Count);

                foreach (DataRow row in steelMemberDataTable.Rows)
                {
                    var mark = row["Mark"]?.ToString();
                    // Blank marks are dropped and only the first row of a repeated mark is kept,
                    // so its design type is whichever ElementType sorts first for it in the
                    // result.
                    if (string.IsNullOrWhiteSpace(mark) || designTypeByMark.ContainsKey(mark))
                        continue;

                    steelMarks.Add(mark);
                    // A null ElementType becomes an empty string, which the later "Column" test
                    // treats as a non-column mark.
                    designTypeByMark[mark] = row["ElementType"]?.ToString() ?? string.Empty;
                }

                if (steelMarks.Count == 0)
                    return;

                // 3-ter) Member node connections and node coordinates
                var memberByConnection = new Dictionary<ValueTuple<int, int>, ValueTuple<int, bool>>();
                var memberConnection = new Dictionary<int, ValueTuple<int, int>>();
                // Beam and column member tables feed the same maps, and a member number found in
                // both keeps the column table's end nodes.
                foreach (var memberTable in new[] { "FEA_Beam_Member", "FEA_Column_Member" })
                {
                    DataTable rows;
                    try
                    {
                        rows = sqlCommand.GetDataTable(saveLocation, errorLocation,
                            $"SELECT MemberNo, NodeStart, NodeEnd FROM {memberTable}");
                    }
                    catch
                    {
                        // Table may not exist in this model - skip silently
                        continue;
                    }
                    if (rows == null)
                    {
                        continue;
                    }
                    foreach (DataRow r in rows.Rows)
                    {
                        int memberNo = Convert.ToInt32(r["MemberNo"]);
                        int start = Convert.ToInt32(r["NodeStart"]);
                        int end = Convert.ToInt32(r["NodeEnd"]);
                        // Both node orders are stored so a lookup succeeds either way; e.g. member
                        // 7 from node 3 to node 5 gives (3,5) → (7,false) and (5,3) → (7,true),
                        // where true means the chain walks the member from its end node back to
                        // its start.
                        memberByConnection[(start, end)] = (memberNo, false);
                        memberByConnection[(end, start)] = (memberNo, true);
                        memberConnection[memberNo] = (start, end);
                    }
                }
                // Coordinates are keyed by node number and are only used to order each mark's
                // nodes.
                var nodeCoordByNo = new Dictionary<int, ValueTuple<double, double, double>>();
                var nodeCoordTable = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes");
                foreach (DataRow r in nodeCoordTable.Rows)
                {
                    nodeCoordByNo[Convert.ToInt32(r["Node"])] = (
                        Convert.ToDouble(r["X_Coordinate"]),
                        Convert.ToDouble(r["Y_Coordinate"]),
                        Convert.ToDouble(r["Z_Coordinate"]));
                }

                // 3-bis) Node sequence and element properties per mark
                var connectionSequenceByMark = new Dictionary<string, List<int>>(steelMarks.Count);
                // The per-mark properties are fetched once here and passed unchanged into every
                // output row of that mark.
                var cachedMetaByMark = new Dictionary<string, ValueTuple<string, string, double, double, double, double, double, ValueTuple<double>>>(steelMarks.Count);
                ExtractGeneralResult deps = new ExtractGeneralResult();
                foreach (var mark in steelMarks)
                {
                    // Collect unique node numbers of the members of the mark
                    var memberSet = new HashSet<int>();
                    // Only members that have end nodes in the beam or column tables add nodes;
                    // other member numbers of the mark are ignored.
                    foreach (int beamNo in ParseSteelMarkList(mark))
                    {
                        if (memberConnection.TryGetValue(beamNo, out var conn))
                        {
                            memberSet.Add(conn.Item1);
                            memberSet.Add(conn.Item2);
                        }
                    }
                    // Sort by physical distance from one end of the mark
                    var sequence = new List<int>(memberSet.Count);
                    // Nodes without coordinates are left out, and SortAlongMark then orders the
                    // rest in place.
                    foreach (int nodeNo in memberSet)
                    {
                        if (nodeCoordByNo.ContainsKey(nodeNo))
                            sequence.Add(nodeNo);
                    }
                    SortAlongMark(sequence, nodeCoordByNo);
                    connectionSequenceByMark[mark] = sequence;

                    // Marks whose design type is "Column" in any letter case take their properties
                    // from GetColumnElementProperties, and all others from GetElementProperties.
                    bool isColumnMeta = string.Equals(designTypeByMark[mark], "Column", StringComparison.OrdinalIgnoreCase);
                    cachedMetaByMark[mark] = isColumnMeta
                        ? deps.GetColumnElementProperties(saveLocation, errorLocation, mark)
                        : deps.GetElementProperties(saveLocation, errorLocation, mark);
                }

                // Build the member segments (member number, reversed) between consecutive nodes of each mark
                var memberSegmentsByMark = new Dictionary<string, List<ValueTuple<int, bool>>>(steelMarks.Count);
                var uniqueSteelMembers = new HashSet<int>();
                foreach (var mark in steelMarks)
                {
                    var sequence = connectionSequenceByMark[mark];
                    // Math.Max keeps the capacity at zero when a mark has no nodes and
                    // sequence.Count - 1 would be -1.
                    var segments = new List<ValueTuple<int, bool>>(Math.Max(0, sequence.Count - 1));
                    for (int i = 0; i < sequence.Count - 1; i++)
                    {
                        // A segment exists only where two neighbouring nodes in the sorted
                        // sequence are the two ends of one member; neighbouring nodes that no
                        // member joins add nothing.
                        if (memberByConnection.TryGetValue((sequence[i], sequence[i + 1]), out var segment))
                        {
                            segments.Add((segment.Item1, segment.Item2));
                            uniqueSteelMembers.Add(segment.Item1);
                        }
                    }
                    memberSegmentsByMark[mark] = segments;
                }

                // 4) Read STAAD forces
                reportProgress?.Invoke(0, "Reading STAAD forces...");

                Dictionary<int, string> loadCaseTitles = new Dictionary<int, string>();
                Dictionary<int, double> memberLengths = new Dictionary<int, double>(uniqueSteelMembers.Count);
                Dictionary<ValueTuple<int, int>, double[][]> forcesByMemberCombo = new Dictionary<ValueTuple<int, int>, double[][]>();
                int memberProcessed = 0;
                int totalMembers = uniqueSteelMembers.Count;
                // Each member read adds a fixed share of 100; e.g. 8 members give 12.5 per member,
                // so the fourth reports 50%.
                double progressStep = totalMembers == 0 ? 0 : (100.0 / totalMembers);

                lock (StaadDispatcher.Lock)
                {
                    // The combination list is read again inside this lock, and loadCaseIDs now
                    // holds this second list, which is the one aggregation uses.
                    int lcCount = objOpenSTAAD.Load.GetLoadCombinationCaseCount;
                    loadCaseIDs = new int[lcCount];
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref loadCaseIDs);

                    foreach (var lcID in loadCaseIDs)
                    {
                        // Titles are kept for every combination and later become the
                        // LoadCombination value of each row.
                        loadCaseTitles[lcID] = objOpenSTAAD.Load.GetLoadCaseTitle(lcID);
                    }

                    // Filtering keeps STAAD's combination order and drops any combination that is
                    // not an ultimate steel combination.
                    int[] relevantCombos = loadCaseIDs.Where(id => ultimateSet.Contains(id)).ToArray();

                    foreach (var uniqueMemberNo in uniqueSteelMembers)
                    {
                        double memberLength = objOpenSTAAD.Geometry.GetBeamLength(uniqueMemberNo);
                        memberLengths[uniqueMemberNo] = memberLength;
                        // Thirteen equal intervals give 14 stations; e.g. a 6.5 m member has delta
                        // 0.5 and stations at 0, 0.5, …, 6.0 and 6.5.
                        double delta = memberLength / 13.0;

                        foreach (var comboID in relevantCombos)
                        {
                            double[][] bulkForces = new double[14][];
                            // The bulk read is tried first with 13 divisions into the 14 slots,
                            // and only when it fails is each station read one call at a time.
                            bool bulkOk = StaadBulkForces.TryRead(objOpenSTAAD.Output, uniqueMemberNo, comboID, 13, bulkForces);
                            if (!bulkOk)
                            {
                                for (int i = 0; i < 14; i++)
                                {
                                    // The last station uses the exact member length, not 13 *
                                    // delta, so rounding can't place it short of the member end.
                                    double distance = (i == 13) ? memberLength : i * delta;
                                    double[] forces = new double[6];
                                    // Each station holds six force components, which aggregation
                                    // reads as f[0] to f[5].
                                    objOpenSTAAD.Output.GetIntermediateMemberForcesAtDistance(uniqueMemberNo, distance, comboID, ref forces);
                                    bulkForces[i] = forces;
                                }
                            }
                            forcesByMemberCombo[(uniqueMemberNo, comboID)] = bulkForces;
                        }

                        int processed = System.Threading.Interlocked.Increment(ref memberProcessed);
                        // The reported percentage is capped at 100 in case rounding pushes
                        // processed * progressStep just over it.
                        int memberProgress = (int)Math.Min(100, processed * progressStep);
                        reportProgress?.Invoke(memberProgress, $"STAAD reads - {memberProgress}%, member {uniqueMemberNo}");
                    }
                }

                int[] relevantCombosForAggregation = loadCaseIDs.Where(id => ultimateSet.Contains(id)).ToArray();

                // 5) Aggregate per-mark results (parallel, caches precomputed)
                reportProgress?.Invoke(0, "Aggregating steel forces...");

                // Each mark writes only its own slot by index, so the parallel loop shares no
                // list, and the insert keeps the sorted mark order.
                var rowsPerMark = new List<Dictionary<string, object>>[steelMarks.Count];
                int aggProcessed = 0;
                double aggProgressStep = steelMarks.Count == 0 ? 0 : (100.0 / steelMarks.Count);

                System.Threading.Tasks.Parallel.For(
                    0, steelMarks.Count,
                    new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount },
                    index =>
                {
                    var mark = steelMarks[index];
                    var cachedMeta = cachedMetaByMark[mark];
                    var segments = memberSegmentsByMark[mark];

                    var outputRows = new List<Dictionary<string, object>>(relevantCombosForAggregation.Length);
                    // This keeps the number of the last member added, carries over between
                    // combinations and is passed as the final argument of each row.
                    string tempStoredNode = string.Empty;

                    foreach (var comboID in relevantCombosForAggregation)
                    {
                        // Each entry holds a distance along the whole mark, the six force
                        // components and a trailing zero, with 14 entries per segment.
                        var lengthS = new List<ValueTuple<double, double, double, double, double, double, double, ValueTuple<double> >>(segments.Count * 14);
                        double prefixLength = 0.0;

                        foreach (var segment in segments)
                        {
                            int memberNoS = segment.Item1;
                            bool reverseS = segment.Item2;

                            double[][] staadForcesS;
                            // A segment with no buffered forces for this combination is skipped
                            // without advancing prefixLength, so the later segments move back by
                            // its length.
                            if (!forcesByMemberCombo.TryGetValue((memberNoS, comboID), out staadForcesS))
                                continue;

                            double memberLengthS = memberLengths[memberNoS];
                            double deltaS = memberLengthS / 13.0;

                            for (int i = 0; i < 14; i++)
                            {
                                double distanceS = (i == 13) ? memberLengthS : i * deltaS;
                                // For a reversed member the stations are read from the far end
                                // (index 13 - i), so distances keep rising along the mark while
                                // each member's own station spacing is kept.
                                double[] f = reverseS ? staadForcesS[13 - i] : staadForcesS[i];
                                // Distances are cumulative; e.g. after a first member of 4.0 m, a
                                // second member's stations start at 4.0 and rise to 4.0 plus its
                                // length.
                                lengthS.Add((prefixLength + distanceS, f[0], f[1], f[2], f[3], f[4], f[5], (0.0d)));
                            }

                            tempStoredNode = memberNoS.ToString();
                            prefixLength += memberLengthS;
                        }

                        // Left, mid and right results over fixed fractions of the total length
                        var leftS = BeamMemStressResult(lengthS, 0.0, prefixLength *0.17);
                        var midLS = BeamMemStressResult(lengthS, prefixLength * 0.33, prefixLength * 0.67);
                        var midRS = BeamMemStressResult(lengthS, prefixLength * 0.83, prefixLength);

                        // MomentX is the larger magnitude of Mz's peaks (Item6, Item7) and MomentY
                        // the My peak (Item5), as beams keep it.
                        outputRows.Add(BuildSteelForceParameters(mark, loadCaseTitles[comboID],
                            leftS.Item1, midLS.Item1, midRS.Item1, leftS.Item2, midLS.Item2, midRS.Item2, leftS.Item3, midLS.Item3, midRS.Item3, leftS.Item4, midLS.Item4, midRS.Item4, Math.Max(Math.Abs(leftS.Item6), Math.Abs(leftS.Item7)), Math.Max(Math.Abs(midLS.Item6), Math.Abs(midLS.Item7)), Math.Max(Math.Abs(midRS.Item6), Math.Abs(midRS.Item7)), leftS.Item5, midLS.Item5, midRS.Item5,
                            cachedMeta, tempStoredNode));
                    }

                    // Each index is visited once by Parallel.For, so this slot is assigned exactly
                    // once.
                    rowsPerMark[index] = outputRows;

                    int processedMarkt = System.Threading.Interlocked.Increment(ref aggProcessed);
                    int markProgress = (int)Math.Min(100, processedMarkt * aggProgressStep);
                    // Aggregation progress goes to reportProgress2, counted across threads by
                    // Interlocked, so the percentage follows completed marks, not their index.
                    reportProgress2?.Invoke(markProgress, $"Aggregate - {markProgress}%, Steel {mark}");
                });

                // 6) Insert
                reportProgress?.Invoke(0, "Writing to database...");

                // Each entry pairs the same INSERT text with one row's parameter dictionary for
                // the batch call.
                var sqlCommandStressSteel = new List<ValueTuple<string, Dictionary<string, object>>>();
                foreach (var row in rowsPerMark)
                {
                    // An unfilled slot is skipped so a missing mark result can't stop the insert
                    // loop.
                    if (row == null)
                        continue;
                    foreach (var data in row)
                        sqlCommandStressSteel.Add((
                            @"INSERT INTO StressList_Steel
                    (MemberNo, LoadCombination,
                     AxialLeft, AxialMid, AxialRight,
                     ShearXLeft, ShearXMid, ShearXRight,
                     ShearYLeft, ShearYMid, ShearYRight,
                     TorsionLeft, TorsionMid, TorsionRight,
                     MomentXLeft, MomentXMid, MomentXRight,
                     MomentYLeft, MomentYMid, MomentYRight,
                     NodeConnectionNear, NodeConnectionFar, Width, Height, BetaAngle, OffsetNear, OffsetFar, LevelNo, BeamIncludeNo)
                    VALUES (@MemberNo, @LoadCombination,
                     @AxialLeft, @AxialMid, @AxialRight,
                     @ShearXLeft, @ShearXMid, @ShearXRight,
                     @ShearYLeft, @ShearYMid, @ShearYRight,
                     @TorsionLeft, @TorsionMid, @TorsionRight,
                     @MomentXLeft, @MomentXMid, @MomentXRight,
                     @MomentYLeft, @MomentYMid, @MomentYRight,
                     @NodeConnectionNear, @NodeConnectionFar, @Width, @Height, @BetaAngle, @OffsetNear, @OffsetFar, @LevelNo, @BeamIncludeNo)", data));
                }

                // The batch call is made only when there are rows to insert.
                if (sqlCommandStressSteel.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, sqlCommandStressSteel);

                // The signature is written with the inserted row count; when that count is zero,
                // the next run's cache check fails and extraction runs again.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Steel", stateSig, sqlCommandStressSteel.Count);

                reportProgress?.Invoke(100, "Steel extraction complete.");
            }
            catch (Exception ex)
            {
                // Any exception in the steps above is logged to errorLocation and not rethrown, so
                // the caller gets no completion message and no error.
                new HelperAPI().LogErrorToFile(ex, errorLocation);
            }
        }
    }
}
