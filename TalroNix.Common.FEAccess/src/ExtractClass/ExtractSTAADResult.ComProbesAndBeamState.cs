#pragma warning disable CS1591

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Microsoft.CSharp.RuntimeBinder;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        /// <summary>Reads plate node indices via the STAAD.Pro COM API, trying multiple candidate signatures in order.</summary>
        private static partial class StaadPlateIncidence
        {
            /// <summary>
            /// Reads the four node indices of a plate via the STAAD.Pro COM API.
            /// Until a variant is cached, <c>GetPlateIncidence</c> is tried first and <c>GetPlateIncidences</c>
            /// when it fails; the successful variant is cached per process. A failure of the second
            /// candidate is passed on to the caller.
            /// </summary>
            [Obfuscation(Exclude = true)]
            public static void Read(dynamic geometry, int plateNo, out int nA, out int nB, out int nC, out int nD)
            {
                // The values are gathered in locals and copied to the out parameters at the end,
                // because the dynamic calls write through out on their own.
                int nodeA = 0;
                int nodeB = 0;
                int nodeC = 0;
                int nodeD = 0;

                // _variant is a static field of this class kept between calls, so only the first
                // successful read pays for the probe.
                if (_variant == 1)
                {
                    geometry.GetPlateIncidence(plateNo, out nodeA, out nodeB, out nodeC, out nodeD);
                }
                else if (_variant == 2)
                {
                    geometry.GetPlateIncidences(plateNo, out nodeA, out nodeB, out nodeC, out nodeD);
                }
                else
                {
                    // Only the fallback call is left unguarded, so if both names fail, the
                    // exception from GetPlateIncidences reaches the caller and nothing is cached.
                    try { geometry.GetPlateIncidence(plateNo, out nodeA, out nodeB, out nodeC, out nodeD); _variant = 1; }
                    catch { geometry.GetPlateIncidences(plateNo, out nodeA, out nodeB, out nodeC, out nodeD); _variant = 2; }
                }

                nA = nodeA;
                nB = nodeB;
                nC = nodeC;
                nD = nodeD;
            }
        }

        /// <summary>Reads a member's section name via the STAAD.Pro COM API, trying multiple candidate signatures in order.</summary>
        private static class StaadSectionName
        {
            private static volatile int _variant; // 0: unset / 1: GetMemberSectionName / 2: GetBeamSectionName / 3: not exposed

            /// <summary>
            /// Reads a member's section name via the STAAD.Pro COM API. Falls back to
            /// <c>GetBeamSectionName</c> when the typed API is absent; returns null when the method
            /// is absent or fails. First call probes candidates and caches the successful variant per
            /// process; subsequent calls dispatch directly.
            /// </summary>
            [Obfuscation(Exclude = true)]
            public static string Read(dynamic property, int memberNo)
            {
                try
                {
                    // Once a variant is cached, an exception from the call is caught by the outer
                    // handler and yields null; the other variant is not tried again.
                    if (_variant == 1) return property.GetMemberSectionName(memberNo);
                    if (_variant == 2) return property.GetBeamSectionName(memberNo);
                    if (_variant == 3) return null;

                    // The first candidate that returns without throwing is cached, even if the
                    // name it returns is null.
                    bool bothMissing = true;
                    try { string r = property.GetMemberSectionName(memberNo); _variant = 1; return r; }
                    catch (Exception e) { bothMissing &= e is RuntimeBinderException; }

                    try { string r = property.GetBeamSectionName(memberNo); _variant = 2; return r; }
                    catch (Exception e) { bothMissing &= e is RuntimeBinderException; }

                    // When neither method is exposed, every later call returns null without
                    // calling into COM; other failures leave the probe to run again next call.
                    if (bothMissing) _variant = 3;
                    return null;
                }
                catch { return null; }
            }
        }

        /// <summary>
        /// Orders a mark's nodes by squared distance from one end node of the mark, which gives
        /// the order along a straight mark; the end nearer the origin comes first. A node missing
        /// from <paramref name="coords"/> throws KeyNotFoundException.
        /// </summary>
        private static void SortAlongMark(List<int> nodes, Dictionary<int, (double, double, double)> coords)
        {
            if (nodes.Count < 2) return;
            Func<int, int, double> dist2 = (p, q) =>
            {
                var (px, py, pz) = coords[p];
                var (qx, qy, qz) = coords[q];
                return (px - qx) * (px - qx) + (py - qy) * (py - qy) + (pz - qz) * (pz - qz);
            };
            int endA = nodes.OrderByDescending(n => dist2(nodes[0], n)).First();
            int endB = nodes.OrderByDescending(n => dist2(endA, n)).First();
            var (ax, ay, az) = coords[endA];
            var (bx, by, bz) = coords[endB];
            int startNode = (ax * ax + ay * ay + az * az) <= (bx * bx + by * by + bz * bz) ? endA : endB;
            nodes.Sort((a, b) => dist2(startNode, a).CompareTo(dist2(startNode, b)));
        }

        /// <summary>
        /// Provides a lock object for serializing COM calls into the STAAD.Pro instance.
        /// </summary>
        public static class StaadDispatcher
        {
            public static readonly object Lock = new object();
        }

        private sealed partial class BeamExtractionState
        {
            public Dictionary<int, (double, double, double)> nodeCoords;
            public HashSet<int> serviceSet;
            public HashSet<int> ultimateSet;
            public List<string> beamMarks;
            public Dictionary<string, List<(int, bool)>> segmentMembersByMark;
            public Dictionary<string, (string, string, double, double, double, double, double, double)> elementPropsByMark;
            public int[] relevantCombos;
            public Dictionary<int, double> memberLengths;
            public Dictionary<(int, int), double[][]> forcesByMemberCombo;
            public List<Task> aggTasks;
            public List<Dictionary<string, object>>[] insertRows;
            public ConcurrentQueue<Exception> aggErrors;
            public int aggProcessed;
            public Dictionary<int, string> loadCaseTitles;
            public ExtractSTAADResult Owner;
            public Comparison<int> NodeOrder;

            /// <summary>
            /// A node counts as selected if it is in either the service set or the ultimate set.
            /// </summary>
            internal bool IsSelectedNode(int id) => serviceSet.Contains(id) || ultimateSet.Contains(id);

            /// <summary>
            /// Copies the lengths and forces of one mark's segments into a snapshot and
            /// aggregates it on a background task.
            /// </summary>
            internal void StartMarkAggregation(int markIdx)
            {
                var snapshot = new MarkSnapshot();
                snapshot.builder = this;
                snapshot.markIdx = markIdx;
                // markIdx must be a valid index into beamMarks, and the mark must have entries in
                // both segmentMembersByMark and elementPropsByMark, or the lookup throws.
                snapshot.mark = beamMarks[snapshot.markIdx];
                snapshot.segments = segmentMembersByMark[snapshot.mark];
                snapshot.props = elementPropsByMark[snapshot.mark];
                snapshot.lengthSnapshot = new Dictionary<int, double>(snapshot.segments.Count);
                // The capacity is sized for every segment and combo pair. For example, 3 segments
                // and 4 combos give 12, which is an upper bound because missing pairs are skipped.
                snapshot.forcesSnapshot = new Dictionary<(int, int), double[][]>(snapshot.segments.Count * relevantCombos.Length);

                // The background task reads only these copied dictionaries, not memberLengths or
                // forcesByMemberCombo. The force arrays are shared by reference, not cloned.
                foreach (var segment in snapshot.segments)
                {
                    int memberId = segment.Item1;
                    // Segments with no recorded length are left out of the snapshot instead of
                    // being given a default length.
                    if (memberLengths.TryGetValue(memberId, out double len))
                        snapshot.lengthSnapshot[memberId] = len;

                    foreach (int combo in relevantCombos)
                    {
                        if (forcesByMemberCombo.TryGetValue((memberId, combo), out double[][] forces))
                            snapshot.forcesSnapshot[(memberId, combo)] = forces;
                    }
                }

                // The task is only recorded here; nothing in this method waits for it or observes
                // its errors.
                aggTasks.Add(Task.Run(() => snapshot.Execute()));
            }

            /// <summary>
            /// One mark's copied inputs; Execute builds its rows into insertRows[markIdx], queues any
            /// error in aggErrors and counts the mark in aggProcessed.
            /// </summary>
            private sealed class MarkSnapshot
            {
                public BeamExtractionState builder;
                public int markIdx;
                public string mark;
                public List<(int, bool)> segments;
                public (string, string, double, double, double, double, double, double) props;
                public Dictionary<int, double> lengthSnapshot;
                public Dictionary<(int, int), double[][]> forcesSnapshot;

                public void Execute()
                {
                    try { builder.insertRows[markIdx] = builder.BuildRows(mark, props, segments, lengthSnapshot, forcesSnapshot); }
                    catch (Exception e) { builder.aggErrors.Enqueue(e); }
                    finally { System.Threading.Interlocked.Increment(ref builder.aggProcessed); }
                }
            }
        }
    }
}
