/*
 * Extracts column force envelopes from the open STAAD model into the StressList_Column table, one
 * row per concrete column member and ultimate load combination. The flow validates combinations
 * and checks that results exist, then skips everything when a stored signature still matches.
 * Otherwise it clears the table and loads column members, member end nodes and node coordinates
 * from the database, then orders each column's nodes into a member chain. Under
 * StaadDispatcher.Lock it reads 14 force samples per member and combination, aggregates
 * Left/Mid/Right envelopes per column in parallel, batch-inserts the rows and records the new
 * signature.
 */
using TalroNix.Common.HelperFunction;
using TalroNix.Common.GraphicsData;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        /// <summary>
        /// reportProgress covers the setup, STAAD-read and write phases, and reportProgress2 covers
        /// the parallel aggregation phase. Either may be null. Every early return leaves the table
        /// and the cache signature as they were at that point.
        /// </summary>
        private void CallbackExtractColumnForces(string saveLocation, string errorLocation, Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            int memberCount, nodeCount, loadCaseCount;
            int[] loadcases;

            try
            {
                // A failed combination check returns before the table is cleared, so earlier rows
                // stay in place.
                if (!new ExtractGeneralResult().CheckColumnCombinations(saveLocation, errorLocation))
                    return;

                // The || short-circuits, so objOpenSTAAD.Output is only queried when STAAD is
                // running.
                bool requiresNew = !IsStaadRunning();
                if (requiresNew || !objOpenSTAAD.Output.AreResultsAvailable())
                {
                    reportProgress?.Invoke(0, "No results exist. Analysis must be run first.");
                    // MessageBox.Show is modal and blocks the calling thread until the user
                    // dismisses it.
                    MessageBox.Show("No results exist. Analysis must be run first.");
                    return;
                }

                // Ensure cache table exists
                EnsureExtractionCacheTable(saveLocation, errorLocation);

                // Only case numbers in ultimateSet are read from STAAD and written out. Duplicate
                // case numbers collapse in the set.
                var ultimate = extractGeneral.GetUltimateLoadCombinations(saveLocation, errorLocation);
                var ultimateSet = new HashSet<int>(ultimate.Select(c => c.CaseNumber));

                // STAAD calls are serialized through StaadDispatcher.Lock. The counts and case
                // numbers read here feed the signature below.
                lock (StaadDispatcher.Lock)
                {
                    memberCount = objOpenSTAAD.Geometry.GetMemberCount;
                    nodeCount = objOpenSTAAD.Geometry.GetNodeCount;
                    loadCaseCount = objOpenSTAAD.Load.GetLoadCombinationCaseCount;

                    loadcases = new int[loadCaseCount];
                    // The array is sized from the count first, because STAAD fills it through the
                    // ref parameter.
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref loadcases);
                }

                // Build cheap STAAD signature for invalidation (no member geometry reads yet)
                string staadSignature = ComputeStaadSignature(memberCount, nodeCount, loadcases) + "|C" + BuildSelectedComboScope(ultimate);

                // Check cache: skip full extraction when signature matches
                var colCacheHit = TryGetCachedSignature(saveLocation, errorLocation, "StressList_Column", staadSignature);
                // Skipping needs three things: a matching signature, a recorded row count above
                // zero, and rows actually present in the table. If the table was emptied in the
                // meantime, extraction runs again.
                if (colCacheHit.canSkip && colCacheHit.rowCount > 0 &&
                    GetTableRowCount(saveLocation, errorLocation, "StressList_Column") > 0)
                {
                    reportProgress?.Invoke(100, "Column extraction skipped (cache hit).");
                    return;
                }

                // The table is cleared only after the cache check fails. The signature is written
                // at the very end, so an exception after this point leaves the table empty with no
                // fresh signature.
                sqlCommand.ClearTable(saveLocation, errorLocation, "StressList_Column");

                reportProgress?.Invoke(0, "Loading reference data...");

                // ---- Step 1: Get ALL column member numbers from DB ----
                DataTable columnMemberData = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    @"SELECT DISTINCT MM.MemberNo
                      FROM FEA_MemberMark MM
                      INNER JOIN FEA_MemberAssign MA ON MM.MemberNo = MA.MemberNo
                      INNER JOIN FEA_Sections FS ON MA.SectionNo = FS.SectionNo
                      WHERE UPPER(FS.Material) = 'CONCRETE'
                        AND MM.ElementType = 'Column'
                      ORDER BY MM.MemberNo", null);

                // With no concrete columns, the method returns with the table already cleared and
                // no signature written.
                if (columnMemberData == null || columnMemberData.Rows.Count == 0)
                    return;

                // Each value is a member number from the query, kept as a string and used as the
                // column mark key throughout.
                List<string> columnMarks = new List<string>(columnMemberData.Rows.Count);
                foreach (DataRow markRow in columnMemberData.Rows)
                    columnMarks.Add(markRow[0].ToString());

                // ---- Step 2: Load member node connectivity from DB ----
                DataTable memberNodeData = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT MemberNo, NodeStart, NodeEnd FROM FEA_Column_Member", null);

                // Each member is keyed in both directions, so any ordered node pair finds it. For
                // member 7 running from node 3 to node 5, (3,5) maps to (7,false) and (5,3) maps
                // to (7,true). If two rows share a node pair, the later row wins.
                var nodeToMember = new Dictionary<(int, int), (int memberNo, bool reversed)>(memberNodeData.Rows.Count * 2);
                var memberToNodes = new Dictionary<int, (int nodeStart, int nodeEnd)>(memberNodeData.Rows.Count);

                foreach (DataRow row in memberNodeData.Rows)
                {
                    int mNo = Convert.ToInt32(row["MemberNo"]);
                    int ns = Convert.ToInt32(row["NodeStart"]);
                    int ne = Convert.ToInt32(row["NodeEnd"]);
                    nodeToMember[(ns, ne)] = (mNo, false);
                    nodeToMember[(ne, ns)] = (mNo, true);
                    memberToNodes[mNo] = (ns, ne);
                }

                // ---- Step 3: Load node coordinates from DB ----
                DataTable nodeData = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes", null);

                // Nodes without a coordinate row are dropped when a mark's nodes are ordered
                // below.
                var nodeCoords = new Dictionary<int, (double x, double y, double z)>(nodeData.Rows.Count);
                foreach (DataRow row in nodeData.Rows)
                    nodeCoords[Convert.ToInt32(row["Node"])] = (
                        Convert.ToDouble(row["X_Coordinate"]), Convert.ToDouble(row["Y_Coordinate"]), Convert.ToDouble(row["Z_Coordinate"]));

                // ---- Step 4: Build per-mark member chains & collect all member numbers ----
                var columnMark_membersOrdered = new Dictionary<string, List<int>>(columnMarks.Count);
                var elementPropsByMark = new Dictionary<string, (string skincuton, string bottomcuton, double haunchStart, double haunchEnd,
                                                                  double optionalhaunchStart, double optionalhaunchEnd, double memberOL,
                                                                  double poisRat)>(columnMarks.Count);
                // One properties read is made per mark, on this shared instance, sequentially
                // before the parallel stage.
                ExtractGeneralResult object_FEA = new ExtractGeneralResult();

                foreach (string mark in columnMarks)
                {
                    // The set removes nodes shared by consecutive members. For example, members
                    // 3–5 and 5–9 give the nodes {3, 5, 9}.
                    HashSet<int> nodeSet = new HashSet<int>();
                    foreach (int memberNo in ParseColumnMarkList(mark))
                    {
                        if (memberToNodes.TryGetValue(memberNo, out var nodes))
                        {
                            nodeSet.Add(nodes.nodeStart);
                            nodeSet.Add(nodes.nodeEnd);
                        }
                    }

                    List<int> orderedNodes = new List<int>(nodeSet.Count);
                    foreach (int n in nodeSet)
                    {
                        // Only nodes with known coordinates can be sorted, so any others are left
                        // out of the chain.
                        if (nodeCoords.ContainsKey(n))
                            orderedNodes.Add(n);
                    }

                    // Sort nodes along the mark (bottom = the end closest to origin)
                    SortAlongMark(orderedNodes, nodeCoords);

                    // Store ordered node numbers for this mark
                    columnMark_membersOrdered[mark] = orderedNodes;

                    // Read element properties for this mark
                    elementPropsByMark[mark] = object_FEA.GetColumnElementProperties(saveLocation, errorLocation, mark);
                }

                // Build mark -> ordered member chain map via node connectivity
                var segmentMembersByMark = new Dictionary<string, List<(int memberNo, bool reversed)>>(columnMarks.Count);
                // Members shared by several marks are collected once, so each member is read from
                // STAAD only once.
                var allMemberNumbers = new HashSet<int>();

                foreach (string mark in columnMarks)
                {
                    var orderedNodes = columnMark_membersOrdered[mark];
                    // Math.Max keeps the capacity at zero when a mark has no nodes, because Count
                    // − 1 would be −1 and throw.
                    var mchain = new List<(int, bool)>(Math.Max(0, orderedNodes.Count - 1));

                    // Consecutive sorted nodes that no member joins are skipped silently, so that
                    // chain simply lacks that segment.
                    for (int i = 0; i < orderedNodes.Count - 1; i++)
                    {
                        var node1 = orderedNodes[i];
                        var node2 = orderedNodes[i + 1];

                        if (nodeToMember.TryGetValue((node1, node2), out var memberInfo))
                        {
                            mchain.Add((memberInfo.memberNo, memberInfo.reversed));
                            allMemberNumbers.Add(memberInfo.memberNo);
                        }
                    }
                    segmentMembersByMark[mark] = mchain;
                }

                // ---- Step 5 & 6: Prefetch STAAD bulk forces and member lengths ----
                reportProgress?.Invoke(0, "Reading STAAD forces...");

                var loadCaseTitleMap = new Dictionary<int, string>();
                var memberLengths = new Dictionary<int, double>(allMemberNumbers.Count);
                var forcesByMemberCombo = new Dictionary<(int memberNo, int comboId), double[][]>();

                int readProgressed = 0;
                int readTotal = allMemberNumbers.Count;
                // The zero guard avoids dividing by zero. With 40 members, each member adds 2.5
                // percent.
                double readProgressStep = readTotal == 0 ? 0 : 100d / readTotal;

                int[] allLoadIDs;

                // The case numbers are read again here inside the lock. Titles are cached so the
                // parallel stage never calls STAAD.
                lock (StaadDispatcher.Lock)
                {
                    int totalLoadCases = objOpenSTAAD.Load.GetLoadCombinationCaseCount;
                    allLoadIDs = new int[totalLoadCases];
                    objOpenSTAAD.Load.GetLoadCombinationCaseNumbers(ref allLoadIDs);
                    foreach (int loadId in allLoadIDs)
                        loadCaseTitleMap[loadId] = objOpenSTAAD.Load.GetLoadCaseTitle(loadId);

                    // The filter keeps STAAD's case order while dropping non-ultimate
                    // combinations.
                    int[] relevantCombos = allLoadIDs.Where(id => ultimateSet.Contains(id)).ToArray();

                    foreach (int memberNo in allMemberNumbers)
                    {
                        // Cache member length for positional sampling
                        double memberLength = objOpenSTAAD.Geometry.GetBeamLength(memberNo);
                        memberLengths[memberNo] = memberLength;

                        // 14 sample positions: 0, 1/13, 2/13, ..., 12/13, 1 (normalized from start)
                        double stepSize = memberLength / 13;

                        foreach (int loadCaseId in relevantCombos)
                        {
                            double[][] samples = new double[14][];
                            // TryRead fills the 14 slots in one call. When it returns false, each
                            // slot is overwritten by the per-position loop.
                            if (!StaadBulkForces.TryRead(
                                objOpenSTAAD.Output, memberNo, loadCaseId, 13, samples))
                            {
                                // Bulk read failed: fill positions 0-13 one at a time in the member's natural direction (i→j)
                                for (int pos = 0; pos < 14; pos++)
                                {
                                    // Position 13 uses the exact length instead of 13 × stepSize,
                                    // so rounding cannot leave the last sample short of the member
                                    // end.
                                    double distanceFromStart = pos == 13 ? memberLength : pos * stepSize;

                                    // Six values are read per position. The aggregation maps
                                    // indices 0 to 5 onto axialForce, ay, tAng, bAng, mz and my.
                                    double[] mbr = new double[6];
                                    objOpenSTAAD.Output.GetIntermediateMemberForcesAtDistance(
                                        memberNo, distanceFromStart, loadCaseId, ref mbr);

                                    samples[pos] = mbr;
                                }
                            }
                            forcesByMemberCombo[(memberNo, loadCaseId)] = samples;
                        }

                        int readProgress = ++readProgressed;
                        // Math.Min caps the percentage at 100 against rounding in the accumulated
                        // step.
                        int readPercent = (int)Math.Min(100, readProgress * readProgressStep);
                        reportProgress?.Invoke(readPercent, $"STAAD reads - {readPercent}%, member {memberNo}");
                    }
                }

                // This matches relevantCombos but is computed outside the lock, because that array
                // was scoped inside it.
                int[] relevantCombosFinal = allLoadIDs.Where(id => ultimateSet.Contains(id)).ToArray();

                // ---- Step 7: Aggregate envelope values in parallel by column mark ----
                reportProgress?.Invoke(0, "Aggregating column forces...");

                // Each worker writes only its own slot, indexed by mark position. No locking is
                // needed, and rows are inserted in mark order.
                var insertRows = new List<Dictionary<string, object>>[columnMarks.Count];

                int aggProcessed = 0;
                // columnMarks is non-empty here because an empty result returned earlier, so this
                // cannot divide by zero.
                double aggProgressStep = 100d / columnMarks.Count;

                // During the loop the workers only read the dictionaries filled above. Their only
                // shared writes are their own insertRows slot and the Interlocked counter.
                Parallel.For(0, columnMarks.Count, new ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount }, i =>
                {
                    string currentMark = columnMarks[i];
                    var props = elementPropsByMark[currentMark];
                    List<(int memberNo, bool reversed)> chain = segmentMembersByMark[currentMark];
                    var rows = new List<Dictionary<string, object>>(relevantCombosFinal.Length);

                    // Declared outside the combination loop, this ends up holding the last chained
                    // member that had forces for the last combination processed.
                    string nodeCon1 = "";

                    foreach (int loadCaseID in relevantCombosFinal)
                    {
                        // Build 14 positions per member along the column chain
                        var memberForceList = new List<(double x, double axialForce, double ay, double tAng, double bAng, double mz, double my, double dummy)>(chain.Count * 14);
                        // The running offset turns each member's local distance into a position
                        // along the whole column chain.
                        double memberLengthLengthwise = 0;

                        for (int k = 0; k < chain.Count; k++)
                        {
                            var (memberNo, reversed) = chain[k];
                            // A member with no stored forces adds no samples and no length to the
                            // chain.
                            if (!forcesByMemberCombo.TryGetValue((memberNo, loadCaseID), out var forces))
                                continue;

                            double memberLength = memberLengths[memberNo];
                            double stepSize = memberLength / 13;

                            // 14 samples per member: positions 0-13 with calculated x-coordinates
                            for (int pos = 0; pos < 14; pos++)
                            {
                                // Calculate local distance from start of member
                                double localDistance = pos == 13 ? memberLength : pos * stepSize;

                                // Cumulative distance from start of column chain
                                double cumulativeDistance = memberLengthLengthwise + localDistance;

                                // Take samples in reverse order if member is reversed
                                var sampleForces = reversed ? forces[13 - pos] : forces[pos];

                                memberForceList.Add((
                                    x: cumulativeDistance,
                                    axialForce: sampleForces[0],
                                    ay: sampleForces[1],
                                    tAng: sampleForces[2],
                                    bAng: sampleForces[3],
                                    mz: sampleForces[4],
                                    my: sampleForces[5],
                                    dummy: 0
                                ));
                            }

                            nodeCon1 = memberNo.ToString();
                            memberLengthLengthwise += memberLength;
                        }

                        // Evaluate Left (0-17%), Mid (33-67%), Right (83-100%)
                        var (TorsionLeft, AxialLeft, ShearYLeft, ShearXLeft, MomentYLeft, MomentXLeft, MomentXMinLeft) = BeamMemStressResult(memberForceList, 0, memberLengthLengthwise * 0.17);
                        var (TorsionMid, AxialMid, ShearYMid, ShearXMid, MomentYMid, MomentXMid, MomentXMinMid) = BeamMemStressResult(memberForceList, memberLengthLengthwise * 0.33, memberLengthLengthwise * 0.67);
                        var (TorsionRight, AxialRight, ShearYRight, ShearXRight, MomentYRight, MomentXRight, MomentXMinRight) = BeamMemStressResult(memberForceList, memberLengthLengthwise * 0.83, memberLengthLengthwise);

                        // Moment X takes the larger magnitude of the two moment values returned
                        // per window, and moment Y uses the absolute value. Torsion, axial and
                        // shear are passed through unchanged.
                        rows.Add(BuildColumnForceParameters(
                            currentMark, loadCaseTitleMap[loadCaseID],
                            TorsionLeft, TorsionMid, TorsionRight,
                            AxialLeft, AxialMid, AxialRight,
                            ShearYLeft, ShearYMid, ShearYRight,
                            ShearXLeft, ShearXMid, ShearXRight,
                            Math.Max(Math.Abs(MomentXLeft), Math.Abs(MomentXMinLeft)), Math.Max(Math.Abs(MomentXMid), Math.Abs(MomentXMinMid)), Math.Max(Math.Abs(MomentXRight), Math.Abs(MomentXMinRight)),
                            Math.Abs(MomentYLeft), Math.Abs(MomentYMid), Math.Abs(MomentYRight),
                            props, nodeCon1));
                    }

                    insertRows[i] = rows;

                    // Interlocked keeps the count exact across workers. reportProgress2 may be
                    // called from thread-pool threads, and the percentages may arrive out of
                    // order.
                    int aggProgress = Interlocked.Increment(ref aggProcessed);
                    int aggPercent = (int)Math.Min(100, aggProgress * aggProgressStep);
                    reportProgress2?.Invoke(aggPercent, $"Aggregate - {aggPercent}%, Column {currentMark}");
                });

                // ---- Step 8: Batch insert ----
                reportProgress?.Invoke(0, "Writing to database...");

                // Every row uses the same parameterized INSERT, with its own dictionary supplying
                // the values.
                var bulk = new List<(string sql, Dictionary<string, object> param)>();
                foreach (var list in insertRows)
                {
                    // Null slots are skipped, so only filled slots reach the database.
                    if (list == null) continue;
                    foreach (var dict in list)
                        bulk.Add(("INSERT INTO StressList_Column\r\n                    (MemberNo, LoadCombination,\r\n                     AxialLeft, AxialMid, AxialRight,\r\n                     ShearXLeft, ShearXMid, ShearXRight,\r\n                     ShearYLeft, ShearYMid, ShearYRight,\r\n                     TorsionLeft, TorsionMid, TorsionRight,\r\n                     MomentXLeft, MomentXMid, MomentXRight,\r\n                     MomentYLeft, MomentYMid, MomentYRight,\r\n                     NodeConnectionNear, NodeConnectionFar, Width, Height, BetaAngle, OffsetNear, OffsetFar, LevelNo, BeamIncludeNo)\r\n                    VALUES (@MemberNo, @LoadCombination,\r\n                     @AxialLeft, @AxialMid, @AxialRight,\r\n                     @ShearXLeft, @ShearXMid, @ShearXRight,\r\n                     @ShearYLeft, @ShearYMid, @ShearYRight,\r\n                     @TorsionLeft, @TorsionMid, @TorsionRight,\r\n                     @MomentXLeft, @MomentXMid, @MomentXRight,\r\n                     @MomentYLeft, @MomentYMid, @MomentYRight,\r\n                     @NodeConnectionNear, @NodeConnectionFar, @Width, @Height, @BetaAngle, @OffsetNear, @OffsetFar, @LevelNo, @BeamIncludeNo)", dict));
                }
                // The batch call is made only when there is at least one row.
                if (bulk.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, bulk);

                // Record cache signature so future opens can skip extraction
                WriteCacheSignature(saveLocation, errorLocation, "StressList_Column", staadSignature, bulk.Count);

                // This final report is made only when the whole run completes without an
                // exception.
                reportProgress?.Invoke(100, "Column extraction complete.");
            }
            catch (Exception caughtError)
            {
                // Exceptions are logged, not rethrown, so the caller sees a normal return. The
                // table may be left cleared or partly written.
                new HelperAPI().LogErrorToFile(caughtError, errorLocation);
            }
        }
    }
}
