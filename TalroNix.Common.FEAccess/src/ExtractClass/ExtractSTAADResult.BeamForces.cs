/*
 * Reads section forces for concrete beam marks from a running STAAD.Pro model and stores one row
 * per member and load combination in StressList_Beam. The method checks that results exist and
 * skips the run when a cached model signature still matches. Otherwise it builds node chains and
 * member segments for each mark from database tables, then reads forces for each member and
 * relevant combination while holding the STAAD lock. A shared BeamExtractionState carries these
 * lookups to per-mark aggregation, which starts once all of a mark's members have been read. After
 * every aggregation task finishes, the collected rows are inserted in one batch and the new
 * signature is recorded.
 */
using System;
using System.Collections.Generic;
using TalroNix.Common.FEAccess.StressStored;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using TalroNix.Common.HelperFunction;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    partial class ExtractSTAADResult
    {
        //###########################START BEAM FORCES##################################
        /// <summary>
        /// Extract beam forces, shears, and displacement values from STAAD.Pro and save it to database
        /// </summary>
        /// <param name="saveLocation">database file location</param>
        /// <param name="errorLocation">txt log file location</param>
        private void CallbackExtractBeamForces(string saveLocation, string errorLocation, Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            // Any exception, including the AggregateException built from aggregation failures, is
            // caught below and only logged to the error file.
            try
            {
                // If the beam combination check fails, the method returns without any progress
                // message.
                if (!new ExtractGeneralResult().CheckBeamCombinations(saveLocation, errorLocation))
                    return;
                // IsStaadRunning is evaluated first, so AreResultsAvailable is only called on a
                // running session.
                if (!IsStaadRunning() || !objOpenSTAAD.Output.AreResultsAvailable())
                {
                    reportProgress?.Invoke(0, "No results exist. Analysis must be run first.");
                    MessageBox.Show("No results exist. Analysis must be run first.");
                    return;
                }
                // The cache table must exist before TryGetCachedSignature and WriteCacheSignature
                // read or write it.
                EnsureExtractionCacheTable(saveLocation, errorLocation);
                LoadCombinationData[] dataServices = extractGeneral.GetServiceBeamLoadCombinations(saveLocation, errorLocation);
                LoadCombinationData[] dataUltimates = extractGeneral.GetUltimateBeamLoadCombinations(saveLocation, errorLocation);
                // Only case numbers are kept, so the combination filter further down is a set
                // lookup.
                HashSet<int> serviceSet = new(dataServices.Select(c => c.CaseNumber));
                HashSet<int> ultimateSet = new(dataUltimates.Select(c => c.CaseNumber));
                var state = new BeamExtractionState { Owner = this, serviceSet = serviceSet, ultimateSet = ultimateSet };
                int nodeCount;
                int memberCount2;
                int relevantCount;
                int[] allCaseNumbers;
                // The geometry and load calls run while holding StaadDispatcher.Lock, so they
                // cannot interleave with other code that takes the same lock.
                lock (StaadDispatcher.Lock)
                {
                    memberCount2 = objOpenSTAAD.Geometry.GetMemberCount();
                    nodeCount = objOpenSTAAD.Geometry.GetNodeCount();
                    int loadCaseCount = objOpenSTAAD.Load.GetLoadCombinationCaseCount();
                    allCaseNumbers = new int[loadCaseCount];
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref allCaseNumbers); // whole array
                }
                string selectedComboScope = BuildSelectedComboScope(dataServices, dataUltimates);
                // The signature combines member count, node count, every combination number and
                // the selected combination scope. A cache hit also needs a recorded row count
                // above zero and a non-empty table, so an emptied table forces a re-extraction.
                string staadSignature = ComputeStaadSignature(memberCount2, nodeCount, allCaseNumbers) + "|B" + selectedComboScope;
                var (cacheHit, cachedRows) = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Beam", staadSignature);
                if (cacheHit && cachedRows > 0 && GetTableRowCount(saveLocation, errorLocation, "StressList_Beam") > 0)
                {
                    reportProgress?.Invoke(100, "Beam extraction skipped (cache hit).");
                    return;
                }
                // The table is cleared before the new data is built. If a later step fails, the
                // table stays empty and no signature is written.
                sqlCommand.ClearTable(saveLocation, errorLocation, "StressList_Beam");
                reportProgress?.Invoke(0, "Loading reference data...");

                DataTable dtMembers = sqlCommand.GetDataTable(saveLocation, errorLocation,
                @"SELECT DISTINCT MM.Mark
                      FROM FEA_MemberMark MM
                      INNER JOIN FEA_MemberAssign MA ON MM.MemberNo = MA.MemberNo
                      INNER JOIN FEA_Sections FS ON MA.SectionNo = FS.SectionNo
                      WHERE UPPER(FS.Material) = 'CONCRETE'
                        AND MM.ElementType = 'Beam'
                      ORDER BY MM.Mark");

                // With no concrete beam marks, the method returns after the clear and writes no
                // signature.
                if (dtMembers == null || dtMembers.Rows.Count == 0) return;

                var beamMarks = state.beamMarks = new List<string>(dtMembers.Rows.Count);
                foreach (DataRow row in dtMembers.Rows)
                    beamMarks.Add(row[0].ToString());

                DataTable dtBeamTopology = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    @"SELECT MemberNo, NodeStart, NodeEnd FROM FEA_Beam_Member");
                // Each member is stored under both node orders. For example, member 5 from node 10
                // to 11 gives (10,11) -> (5,false) and (11,10) -> (5,true), so a chain walked in
                // either direction finds the member and whether it runs against the chain.
                Dictionary<(int NodeStart, int NodeEnd), (int Member, bool Flipped)> edgeLookup =
                    new(dtBeamTopology.Rows.Count * 2);
                Dictionary<int, (int NodeStart, int NodeEnd)> memberNodePair = new(dtBeamTopology.Rows.Count);
                foreach (DataRow row in dtBeamTopology.Rows)
                {
                    int memberNo = Convert.ToInt32(row["MemberNo"]);
                    int nodeStart = Convert.ToInt32(row["NodeStart"]);
                    int nodeEnd = Convert.ToInt32(row["NodeEnd"]);
                    // When two rows share a node pair, the later row overwrites the earlier one.
                    edgeLookup[(nodeStart, nodeEnd)] = (memberNo, false);
                    edgeLookup[(nodeEnd, nodeStart)] = (memberNo, true);
                    memberNodePair[memberNo] = (nodeStart, nodeEnd);
                }

                DataTable dtNodeCoords = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    @"SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes");
                var nodeCoords = state.nodeCoords = new Dictionary<int, (double X, double Y, double Z)>(dtNodeCoords.Rows.Count);
                foreach (DataRow nRow in dtNodeCoords.Rows)
                {
                    nodeCoords[Convert.ToInt32(nRow["Node"])] = (
                        Convert.ToDouble(nRow["X_Coordinate"]),
                        Convert.ToDouble(nRow["Y_Coordinate"]),
                        Convert.ToDouble(nRow["Z_Coordinate"]));
                }

                Dictionary<string, List<int>> sortedNodesByMark = new(beamMarks.Count);
                var elementPropsByMark = state.elementPropsByMark = new Dictionary<string, (string ElementType, string MaterialName, double Fc, double Height, double Width, double BetaAngle, double OffsetNear, double OffsetFar)>(beamMarks.Count);
                ExtractGeneralResult sqlAccess = new();
                foreach (string mark in beamMarks)
                {
                    HashSet<int> uniqueNodes = new();
                    // Member numbers with no row in FEA_Beam_Member are skipped, so they add no
                    // nodes.
                    foreach (int memberNo in ParseBeamMarkList(mark))
                    {
                        if (!memberNodePair.TryGetValue(memberNo, out var pair)) continue;
                        uniqueNodes.Add(pair.NodeStart);
                        uniqueNodes.Add(pair.NodeEnd);
                    }
                    List<int> sortedNodes = new(uniqueNodes.Count);
                    // Nodes without coordinates are dropped, because SortAlongMark is handed the
                    // coordinate dictionary.
                    foreach (int node in uniqueNodes)
                        if (nodeCoords.ContainsKey(node)) sortedNodes.Add(node);
                    // The list is reordered in place. Each consecutive pair in the result is
                    // looked up as an edge further down.
                    SortAlongMark(sortedNodes, nodeCoords);
                    sortedNodesByMark[mark] = sortedNodes;

                    // This runs one property query per mark against the database.
                    elementPropsByMark[mark] = sqlAccess.GetElementProperties(saveLocation, errorLocation, mark);
                }

                var segmentMembersByMark = state.segmentMembersByMark = new Dictionary<string, List<(int, bool)>>(beamMarks.Count);
                HashSet<int> uniqueMembers = new();
                foreach (string mark in beamMarks)
                {
                    List<int> chain = sortedNodesByMark[mark];
                    // Math.Max keeps the capacity at zero for an empty chain, where Count - 1
                    // would be -1 and the constructor would throw.
                    List<(int, bool)> segments = new(Math.Max(0, chain.Count - 1));
                    for (int i = 0; i < chain.Count - 1; i++)
                    {
                        // Consecutive nodes that no member joins are skipped, so a gap in the
                        // chain only yields fewer segments.
                        if (edgeLookup.TryGetValue((chain[i], chain[i + 1]), out var edge))
                        {
                            segments.Add((edge.Member, edge.Flipped));
                            uniqueMembers.Add(edge.Member);
                        }
                    }
                    segmentMembersByMark[mark] = segments;
                }
                reportProgress?.Invoke(0, "Reading STAAD forces...");
                var loadCaseTitles = state.loadCaseTitles = new Dictionary<int, string>();
                var memberLengths = state.memberLengths = new Dictionary<int, double>(uniqueMembers.Count);
                var forcesByMemberCombo = state.forcesByMemberCombo = new Dictionary<(int Member, int Combo), double[][]>();
                // These counts serve as countdowns. Each one starts at the number of distinct
                // members in the mark and falls as members are read.
                int[] segCountPerMark = new int[beamMarks.Count];
                // This is a reverse index from member to the indices of the marks that use it.
                // Because distinctMembers is a set, each mark appears at most once per member.
                Dictionary<int, List<int>> markIdxByMember = new(uniqueMembers.Count);
                for (int m = 0; m < beamMarks.Count; m++)
                {
                    HashSet<int> distinctMembers = new();
                    foreach (var seg in segmentMembersByMark[beamMarks[m]])
                        distinctMembers.Add(seg.Item1);
                    segCountPerMark[m] = distinctMembers.Count;
                    foreach (int memberNo in distinctMembers)
                    {
                        if (!markIdxByMember.TryGetValue(memberNo, out var list))
                            markIdxByMember[memberNo] = list = new List<int>(1);
                        list.Add(m);
                    }
                }
                state.relevantCombos = null;
                // Slots are indexed by mark position. Any slot still null at write time is
                // skipped.
                var insertRows = state.insertRows = new List<Dictionary<string, object>>[beamMarks.Count];
                var aggTasks = state.aggTasks = new List<Task>(beamMarks.Count);
                var aggErrors = state.aggErrors = new ConcurrentQueue<Exception>();
                state.aggProcessed = 0;
                // The guards against zero counts avoid dividing by zero when computing progress
                // increments.
                double dAggInc = beamMarks.Count == 0 ? 0 : 100.0 / beamMarks.Count;
                int processed = 0;
                int memberCount = uniqueMembers.Count;
                double dInc = memberCount == 0 ? 0 : 100.0 / memberCount;
                // Thirteen equal segments give fourteen stations. For a length of 6.5, dSegment is
                // 0.5, so the stations are 0, 0.5, ... 6.0, and the last station is set to exactly
                // 6.5.
                const int Slices = 14;

                try
                {
                    lock (StaadDispatcher.Lock)
                    {
                        // Combination numbers and titles are read again here, inside the lock held
                        // for the whole force loop.
                        allCaseNumbers = new int[objOpenSTAAD.Load.GetLoadCombinationCaseCount()];
                        objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref allCaseNumbers); // whole array
                        foreach (int c in allCaseNumbers)
                            loadCaseTitles[c] = objOpenSTAAD.Load.GetLoadCaseTitle(c);

                        // Relevant combinations keep STAAD's order and include only service or
                        // ultimate cases.
                        int[] relevantCombos = state.relevantCombos = allCaseNumbers.Where(c => serviceSet.Contains(c) || ultimateSet.Contains(c)).ToArray();

                        for (int m = 0; m < beamMarks.Count; m++)
                            if (segCountPerMark[m] == 0) state.StartMarkAggregation(m);

                        foreach (int member in uniqueMembers)
                        {
                            double length = objOpenSTAAD.Geometry.GetBeamLength(member);
                            memberLengths[member] = length;
                            double dSegment = length / 13.0;

                            foreach (int intIndex in relevantCombos)
                            {
                                double[][] mem_load = new double[Slices][];
                                // The bulk read is tried first. When it returns false, the code
                                // falls back to fourteen single-station calls, each filling a
                                // six-value array.
                                if (!StaadBulkForces.TryRead(objOpenSTAAD.Output, member, intIndex, 13, mem_load))
                                {
                                    for (int i = 0; i < Slices; i++)
                                    {
                                        double dLoc = i == Slices - 1 ? length : i * dSegment;
                                        double[] result = new double[6];
                                        objOpenSTAAD.Output.GetIntermediateMemberForcesAtDistance(member, dLoc, intIndex, ref result);
                                        mem_load[i] = result;
                                    }
                                }
                                // Each (member, combination) entry holds fourteen station arrays,
                                // which the aggregation reads through the shared state.
                                forcesByMemberCombo[(member, intIndex)] = mem_load;
                            }

                            // Once every combination for this member is stored, each mark using it
                            // is decremented. The mark whose count reaches zero starts aggregating
                            // while STAAD reads continue for later members.
                            if (markIdxByMember.TryGetValue(member, out var affectedBeams))
                            {
                                foreach (int m in affectedBeams)
                                    if (--segCountPerMark[m] == 0) state.StartMarkAggregation(m);
                            }

                            int processedNow = ++processed;
                            int tPct = (int)Math.Min(100, processedNow * dInc);
                            reportProgress?.Invoke(tPct, $"STAAD reads - {tPct}%, member {member}");

                            // The shared counter is read with Volatile.Read. It only drives the
                            // second progress report.
                            int aggCount = System.Threading.Volatile.Read(ref state.aggProcessed);
                            int aggPct = (int)Math.Min(100, aggCount * dAggInc);
                            reportProgress2?.Invoke(aggPct, $"Aggregate - {aggPct}%, {aggCount}/{beamMarks.Count} beams");
                        }
                    }
                }
                finally
                {
                    // Waiting inside finally means aggregation tasks have finished even when the
                    // STAAD loop throws, before the exception leaves this block.
                    Task.WaitAll(aggTasks.ToArray());
                }
                reportProgress?.Invoke(100, "Finishing aggregation...");
                // Errors queued by the aggregation are rethrown together. They are then logged by
                // the outer catch, so nothing is inserted and no signature is written.
                if (!aggErrors.IsEmpty) throw new AggregateException(aggErrors);

                reportProgress2?.Invoke(100, $"Aggregate - 100%, {beamMarks.Count}/{beamMarks.Count} beams");

                reportProgress?.Invoke(0, "Writing to database...");

                List<(string, Dictionary<string, object>)> insertBatch = new();
                // Rows from all marks are flattened into a single batch that shares one
                // parameterised INSERT statement.
                foreach (List<Dictionary<string, object>> rows in insertRows)
                {
                    if (rows == null) continue;
                    foreach (Dictionary<string, object> parameters in rows)
                        insertBatch.Add((
                            @"INSERT INTO StressList_Beam
                    (MemberNo, LoadCombination,
                     AxialLeft, AxialMid, AxialRight,
                     ShearXLeft, ShearXMid, ShearXRight,
                     ShearYLeft, ShearYMid, ShearYRight,
                     TorsionLeft, TorsionMid, TorsionRight,
                     MomentXTopLeft, MomentXTopMid, MomentXTopRight,
                     MomentXBotLeft, MomentXBotMid, MomentXBotRight,
                     MomentYLeft, MomentYMid, MomentYRight,
                     DisplacementLeft, DisplacementMid, DisplacementRight,
                     NodeConnectionNear, NodeConnectionFar, Width, Height, BetaAngle, OffsetNear, OffsetFar, LevelNo, BeamIncludeNo)
                    VALUES (@MemberNo, @LoadCombination,
                     @AxialLeft, @AxialMid, @AxialRight,
                     @ShearXLeft, @ShearXMid, @ShearXRight,
                     @ShearYLeft, @ShearYMid, @ShearYRight,
                     @TorsionLeft, @TorsionMid, @TorsionRight,
                     @MomentXTopLeft, @MomentXTopMid, @MomentXTopRight,
                     @MomentXBotLeft, @MomentXBotMid, @MomentXBotRight,
                     @MomentYLeft, @MomentYMid, @MomentYRight,
                     @DisplacementLeft, @DisplacementMid, @DisplacementRight,
                     @NodeConnectionNear, @NodeConnectionFar, @Width, @Height, @BetaAngle, @OffsetNear, @OffsetFar, @LevelNo, @BeamIncludeNo)",
                            parameters));
                }
                // An empty batch skips the database call, but the signature is still written with
                // a count of zero. Because a cache hit needs a count above zero, the next run
                // extracts again.
                if (insertBatch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, insertBatch);
                // The signature is recorded only after the insert succeeds, so a failed write
                // never produces a cache hit.
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Beam", staadSignature, insertBatch.Count);
                reportProgress?.Invoke(100, "Beam extraction complete.");
            }
            catch (Exception ex)
            {
                // Failures are only logged. No progress message reports them to the caller.
                new HelperAPI().LogErrorToFile(ex, errorLocation);
            }
        }
    }
}
