/*
 * Assigns a beta angle to the members currently selected in the running STAAD model. It also holds
 * static helpers that turn member results into parameter dictionaries keyed with SQL-style "@"
 * names, turn comma-separated mark lists into integer lists, and take a rounded extreme of a
 * moment over a range of stations. Three nested wrappers read nodes, support reactions and
 * intermediate member forces in one late-bound OpenSTAAD call each. Each wrapper keeps its own
 * static state flag: after its first failure it returns false at once for the rest of the process,
 * so callers must keep a slower per-item path to fall back on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.GraphicsData;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    partial class ExtractSTAADResult
    {


        /// <summary>
        /// Applies one beta angle to every member selected in the model, with no per-member angle;
        /// it does nothing when the running check fails.
        /// </summary>
        private void CallbackColumnRotate(double ColumnAngle)
        {
            try
            {

                if (IsStaadRunning())

                {
                    // The selection count sizes the buffer handed to GetSelectedBeams, so the
                    // count and the id list come from the same selection state.
                    int BeamcoltoRotate = objOpenSTAAD.Geometry.GetNoOfSelectedBeams;
                    int[] BeamcoltoRotateNo = new int[BeamcoltoRotate];
                    objOpenSTAAD.Geometry.GetSelectedBeams(out BeamcoltoRotateNo);
                    // A single AssignBetaAngle call takes the whole id array, so every selected
                    // member ends up with the same ColumnAngle.
                    objOpenSTAAD.Property.AssignBetaAngle(BeamcoltoRotateNo, ColumnAngle);

                }
            }catch(Exception e)
            {
                // Any failure in the OpenSTAAD calls is shown to the user and swallowed, so the
                // caller gets no sign that the rotation failed.
                MessageBox.Show("Error Message: " + e.Message);
            }
        }


        /// <summary>
        /// Returns the direction of the line from (x2,y2) to (x1,y1) in degrees, rounded to 2
        /// places and folded into 0..180, so opposite directions give the same angle.
        /// </summary>
        double CalculateAngle(double x1, double y1, double x2, double y2)
        {
            double deltaX = x1 - x2;
            double deltaY = y1 - y2;

            // Atan2 gives -180..180 radians-to-degrees; e.g. (0,0),(1,1) gives deltaX=-1,
            // deltaY=-1, atan2 = -135.
            double angle = Math.Round(Math.Atan2(deltaY, deltaX) * (180.0 / Math.PI), 2);
            // Negative results are turned by half a turn: -135 becomes 45, the same undirected
            // line as (1,1)->(0,0); a result of exactly 180 (deltaY=0, deltaX<0) is left as 180.
            if (angle < 0)
                angle = 180 + angle;

            return angle;
        }

        /// <summary>
        /// Each ExtractSTAADResult instance creates its own helper, SQL command and general-result
        /// objects when it is constructed.
        /// </summary>
        readonly HelperFunction.HelperAPI helperAPI = new HelperFunction.HelperAPI();
        readonly SQLCommandLibrary sqlCommand = new SQLCommandLibrary();
        readonly ExtractGeneralResult extractGeneral = new ExtractGeneralResult();

        // Build the member-force param dictionary with top/bottom X moments
        // and zero displacements.
        internal static Dictionary<string, object> BuildMemberForceParameters(
            string memberNo, string loadCombination,
            double axialL, double axialM, double axialR,
            double shearXL, double shearXM, double shearXR,
            double shearYL, double shearYM, double shearYR,
            double torsionL, double torsionM, double torsionR,
            double momentXTopL, double momentXTopM, double momentXTopR,
            double momentXBotL, double momentXBotM, double momentXBotR,
            double momentYL, double momentYM, double momentYR,
            (string NodeConnectionNear, string NodeConnectionFar, double Width, double Height, double BetaAngle, double OffsetNear, double OffsetFar, double LevelNo) props,
            string beamIncludeNo)
        {
            // The props tuple is spread into eight separate keys, so the caller only builds the
            // member geometry once per member and reuses it for every load combination.
            return new Dictionary<string, object>
            {
                { "@MemberNo",           memberNo },
                { "@LoadCombination",    loadCombination },
                { "@AxialLeft",          axialL },
                { "@AxialMid",           axialM },
                { "@AxialRight",         axialR },
                { "@ShearXLeft",         shearXL },
                { "@ShearXMid",          shearXM },
                { "@ShearXRight",        shearXR },
                { "@ShearYLeft",         shearYL },
                { "@ShearYMid",          shearYM },
                { "@ShearYRight",        shearYR },
                { "@TorsionLeft",        torsionL },
                { "@TorsionMid",         torsionM },
                { "@TorsionRight",       torsionR },
                { "@MomentXTopLeft",     momentXTopL },
                { "@MomentXTopMid",      momentXTopM },
                { "@MomentXTopRight",    momentXTopR },
                { "@MomentXBotLeft",     momentXBotL },
                { "@MomentXBotMid",      momentXBotM },
                { "@MomentXBotRight",    momentXBotR },
                { "@MomentYLeft",        momentYL },
                { "@MomentYMid",         momentYM },
                { "@MomentYRight",       momentYR },
                { "@DisplacementLeft",   0.0 },
                { "@DisplacementMid",    0.0 },
                { "@DisplacementRight",  0.0 },
                { "@NodeConnectionNear",  props.NodeConnectionNear },
                { "@NodeConnectionFar",   props.NodeConnectionFar },
                { "@Width",               props.Width },
                { "@Height",              props.Height },
                { "@BetaAngle",           props.BetaAngle },
                { "@OffsetNear",          props.OffsetNear },
                { "@OffsetFar",           props.OffsetFar },
                { "@LevelNo",             props.LevelNo },
                { "@BeamIncludeNo",       beamIncludeNo },
            };
        }



        /// <summary>
        /// Returns the integers in a comma-separated list in their original order, keeping
        /// duplicates; null, empty or blank input gives an empty list.
        /// </summary>
        internal static List<int> ParseBeamMarkList(string markCsv)
        {
            var ints = new List<int>();
            // Returning early keeps Split from running on null.
            if (string.IsNullOrWhiteSpace(markCsv)) return ints;
            // Entries are trimmed and parsed one by one; anything that is not an integer is
            // dropped without error, e.g. "12, 7,,x,3" gives [12, 7, 3].
            foreach (var s in markCsv.Split(','))
                if (int.TryParse(s.Trim(), out var n)) ints.Add(n);
            return ints;
        }

        // Build the member-force param dictionary with single X and Y moments
        // (no top/bottom split).
        internal static Dictionary<string, object> BuildColumnForceParameters(
            string memberNo, string loadCombination,
            double axialL, double axialM, double axialR,
            double shearXL, double shearXM, double shearXR,
            double shearYL, double shearYM, double shearYR,
            double torsionL, double torsionM, double torsionR,
            double momentXL, double momentXM, double momentXR,
            double momentYL, double momentYM, double momentYR,
            (string NodeConnectionNear, string NodeConnectionFar, double Width, double Height, double BetaAngle, double OffsetNear, double OffsetFar, double LevelNo) props,
            string beamIncludeNo)
        {
            // Unlike BuildMemberForceParameters, this dictionary has no displacement keys, so it
            // only fits a command whose parameter list has none.
            return new Dictionary<string, object>
            {
                { "@MemberNo",           memberNo },
                { "@LoadCombination",    loadCombination },
                { "@AxialLeft",          axialL },
                { "@AxialMid",           axialM },
                { "@AxialRight",         axialR },
                { "@ShearXLeft",         shearXL },
                { "@ShearXMid",          shearXM },
                { "@ShearXRight",        shearXR },
                { "@ShearYLeft",         shearYL },
                { "@ShearYMid",          shearYM },
                { "@ShearYRight",        shearYR },
                { "@TorsionLeft",        torsionL },
                { "@TorsionMid",         torsionM },
                { "@TorsionRight",       torsionR },
                { "@MomentXLeft",        momentXL },
                { "@MomentXMid",         momentXM },
                { "@MomentXRight",       momentXR },
                { "@MomentYLeft",        momentYL },
                { "@MomentYMid",         momentYM },
                { "@MomentYRight",       momentYR },
                { "@NodeConnectionNear", props.NodeConnectionNear },
                { "@NodeConnectionFar",  props.NodeConnectionFar },
                { "@Width",              props.Width },
                { "@Height",             props.Height },
                { "@BetaAngle",          props.BetaAngle },
                { "@OffsetNear",         props.OffsetNear },
                { "@OffsetFar",          props.OffsetFar },
                { "@LevelNo",            props.LevelNo },
                { "@BeamIncludeNo",      beamIncludeNo },
            };
        }

        /// <summary>
        /// Same parsing as ParseBeamMarkList: trimmed integer entries in order, invalid entries
        /// skipped, blank or null input gives an empty list.
        /// </summary>
        internal static List<int> ParseColumnMarkList(string markCsv)
        {
            var ints = new List<int>();
            if (string.IsNullOrWhiteSpace(markCsv)) return ints;
            foreach (var s in markCsv.Split(','))
                if (int.TryParse(s.Trim(), out var n)) ints.Add(n);
            return ints;
        }

        // Same keys as BuildColumnForceParameters.
        internal static Dictionary<string, object> BuildSteelForceParameters(
            string memberNo, string loadCombination,
            double axialL, double axialM, double axialR,
            double shearXL, double shearXM, double shearXR,
            double shearYL, double shearYM, double shearYR,
            double torsionL, double torsionM, double torsionR,
            double momentXL, double momentXM, double momentXR,
            double momentYL, double momentYM, double momentYR,
            (string NodeConnectionNear, string NodeConnectionFar, double Width, double Height, double BetaAngle, double OffsetNear, double OffsetFar, double LevelNo) props,
            string beamIncludeNo)
        {
            // The keys and values are the same as in BuildColumnForceParameters.
            return new Dictionary<string, object>
            {
                { "@MemberNo",           memberNo },
                { "@LoadCombination",    loadCombination },
                { "@AxialLeft",          axialL },
                { "@AxialMid",           axialM },
                { "@AxialRight",         axialR },
                { "@ShearXLeft",         shearXL },
                { "@ShearXMid",          shearXM },
                { "@ShearXRight",        shearXR },
                { "@ShearYLeft",         shearYL },
                { "@ShearYMid",          shearYM },
                { "@ShearYRight",        shearYR },
                { "@TorsionLeft",        torsionL },
                { "@TorsionMid",         torsionM },
                { "@TorsionRight",       torsionR },
                { "@MomentXLeft",        momentXL },
                { "@MomentXMid",         momentXM },
                { "@MomentXRight",       momentXR },
                { "@MomentYLeft",        momentYL },
                { "@MomentYMid",         momentYM },
                { "@MomentYRight",       momentYR },
                { "@NodeConnectionNear", props.NodeConnectionNear },
                { "@NodeConnectionFar",  props.NodeConnectionFar },
                { "@Width",              props.Width },
                { "@Height",             props.Height },
                { "@BetaAngle",          props.BetaAngle },
                { "@OffsetNear",         props.OffsetNear },
                { "@OffsetFar",          props.OffsetFar },
                { "@LevelNo",            props.LevelNo },
                { "@BeamIncludeNo",      beamIncludeNo },
            };
        }

        /// <summary>
        /// Same parsing as ParseBeamMarkList: trimmed integer entries in order, invalid entries
        /// skipped, blank or null input gives an empty list.
        /// </summary>
        internal static List<int> ParseSteelMarkList(string markCsv)
        {
            var ints = new List<int>();
            if (string.IsNullOrWhiteSpace(markCsv)) return ints;
            foreach (var s in markCsv.Split(','))
                if (int.TryParse(s.Trim(), out var n)) ints.Add(n);
            return ints;
        }

        // The stations of one member chain: position along it, then the six force values.
        struct BeamMomentContext
        {
            /// <summary>
            /// Position (Item1) is the only element SelectMomentLengthExtreme filters on; the other
            /// elements are chosen by the caller's selector.
            /// </summary>
            public List<(double Position, double N, double Mx, double My, double Mxx, double Myy, double SF, double t)> memberMomentLength;
        }

        // Max or min of the selected moment over members whose length lies in
        // [minLength, maxLength]; 0 when no member matches.
        static double SelectMomentLengthExtreme(Func<(double Position, double N, double Mx, double My, double Mxx, double Myy, double SF, double t), double> selector,
            double minLength, double maxLength, bool getMax,
            ref BeamMomentContext stations)
        {
            // Seeding with MinValue for a max and MaxValue for a min lets the first matching
            // station always replace the seed.
            double result = getMax ? double.MinValue : double.MaxValue;
            bool found = false;

            foreach (var member in stations.memberMomentLength)
            {
                // Both bounds are inclusive. E.g. stations at 0, 1 and 2 with values 5, -3 and 8,
                // and range [0.5, 2]: the max is 8 and the min is -3.
                if (member.Item1 >= minLength && member.Item1 <= maxLength)
                {
                    found = true;
                    double value = selector(member);
                    result = getMax ? Math.Max(result, value) : Math.Min(result, value);
                }
            }

            // With no station in range the seed is never used and 0 is returned, so a result of 0
            // cannot tell "no stations" from a real zero moment.
            return found ? Math.Round(result, 3) : 0;
        }

        /// <summary>
        /// Reads the coordinates of many nodes with one late-bound call instead of one call per
        /// node.
        /// </summary>
        static class StaadBulkNodes
        {
            // 0=untried, 1=working, 2=permanently broken
            static volatile int _state;

            [System.Reflection.Obfuscation(Exclude = true)]
            public static bool TryReadAllCoordinates(
                dynamic staadGeometry, int[] nodeIds,
                double[] xOut, double[] yOut, double[] zOut)
            {
                // Once the bulk call has failed, every later call in the process returns false
                // without trying again, and the caller uses its own fallback.
                if (_state == 2) return false;

                // A null or empty id array returns false without touching the state, so it does
                // not count as a failure.
                int n = (nodeIds != null) ? nodeIds.Length : 0;
                if (n == 0) return false;

                try
                {
                    // The buffer holds x, y, z for each node one after another: node i=2 reads
                    // flat[6], flat[7] and flat[8].
                    double[] flat = new double[3 * n];
                    // Because staadGeometry is dynamic, a missing method or a COM error shows up
                    // here as an exception and ends in the catch.
                    staadGeometry.GetNodeCoordinatesEx(ref nodeIds, ref flat);
                    for (int i = 0; i < n; i++)
                    {
                        xOut[i] = flat[3 * i + 0];
                        yOut[i] = flat[3 * i + 1];
                        zOut[i] = flat[3 * i + 2];
                    }
                    // Only state 2 is checked, so marking success does not change how later calls
                    // behave.
                    _state = 1;
                    return true;
                }
                catch
                {
                    // Any exception marks the bulk path as broken for good, including an
                    // out-of-range write when xOut, yOut or zOut is shorter than nodeIds.
                    _state = 2;
                    return false;
                }
            }
        }

        static partial class StaadPlateIncidence
        {
            static volatile int _variant;
        }

        // ---- Bulk-reaction COM wrapper (one COM call per combo) -----------
        static class StaadBulkReactions
        {
            /// <summary>
            /// Separate from the node wrapper's flag, so a failure here does not turn off bulk node
            /// reads.
            /// </summary>
            static volatile int _state;  // 0 untried, 1 working, 2 permanently broken

            [System.Reflection.Obfuscation(Exclude = true)]
            public static bool TryReadAllSupportsForCombo(
                dynamic staadOutput, int comboId,
                int[] supportNodes,
                double[][] reactionsOut)
            {
                // After one failure the caller must read reactions support by support for every
                // later combination.
                if (_state == 2) return false;
                int n = (supportNodes != null) ? supportNodes.Length : 0;
                if (n == 0) return false;
                try
                {
                    // Seven values per support: support index 1 fills its array from flat[7]
                    // through flat[13]; supportNodes is not sent to the call and only sets the
                    // buffer size.
                    double[] flat = new double[7 * n];
                    // The results are taken in the buffer's order, so reactionsOut[i] lines up
                    // with supportNodes[i] only if the call returns supports in that same order.
                    staadOutput.GetSupportReactionsForAllSupports(comboId, ref flat);
                    for (int i = 0; i < n; i++)
                    {
                        reactionsOut[i] = new[] {
                            flat[7*i+0], flat[7*i+1], flat[7*i+2],
                            flat[7*i+3], flat[7*i+4], flat[7*i+5],
                            flat[7*i+6]
                        };
                    }
                    _state = 1;
                    return true;
                }
                catch
                {
                    // reactionsOut shorter than supportNodes also ends here and disables the bulk
                    // path for good.
                    _state = 2;
                    return false;
                }
            }
        }

        // Bulk-forces COM wrapper. One COM call returns all (numDivisions+1)
        // intermediate points of a member's forces for one combo.
        static class StaadBulkForces
        {
            // 0=untried, 1=working, 2=permanently broken
            static volatile int _state;

            /// <summary>
            /// Fills outPts with numDivisions+1 force rows of six values for one member and one
            /// load combination.
            /// </summary>
            [System.Reflection.Obfuscation(Exclude = true)]
            public static bool TryRead(
                dynamic staadOutput, int memberNo, int comboId,
                int numDivisions, double[][] outPts)
            {
                if (_state == 2) return false;
                // A member split into numDivisions parts has numDivisions+1 points including both
                // ends: 4 divisions give 5 points.
                int P = numDivisions + 1;

                try
                {
                    // Six values per point: with 5 points the buffer has 30 entries and point 3
                    // reads flat[18] through flat[23]; a numDivisions below -1 gives a negative
                    // size, which throws and is caught below.
                    double[] flat = new double[6 * P];
                    staadOutput.GetIntermediateMemberForces(memberNo, comboId, numDivisions, ref flat);
                    for (int i = 0; i < P; i++)
                    {
                        outPts[i] = new[] {
                            flat[6 * i + 0], flat[6 * i + 1], flat[6 * i + 2],
                            flat[6 * i + 3], flat[6 * i + 4], flat[6 * i + 5]
                        };
                    }
                    _state = 1;
                    return true;
                }
                catch
                {
                    // A failure on any single member or combination turns off the bulk path for
                    // every later member and combination, not just the one that failed.
                    _state = 2;
                    return false;
                }
            }
        }
    }
}
