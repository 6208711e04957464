/*
 * Reduces per-station force results of one frame member to left, middle and right zone values.
 * Station positions in objSta fix four indices at 17, 33, 67 and 83 percent of the member length,
 * giving the zones [0..i17], [i33..i67] and [i83..last]. When stepType has exactly one distinct
 * entry, each array is sampled whole; otherwise it is cut into two halves that are sampled apart
 * and merged zone by zone. A reversed member swaps its left and right results. The M3 array is
 * split into its positive peak and its negative peak magnitude, where the other arrays give only
 * largest magnitudes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TalroNix.Common.FEAccess.ExtractClass.ETABS
{
    internal static class ForceSampler
    {
        /// <summary>
        /// Zone magnitudes for a column: MomentX comes from M2, and MomentY is the larger of the
        /// positive and negative M3 peaks in each zone.
        /// </summary>
        internal struct SampledColumnForces
        {
            public double AxialLeft, AxialMid, AxialRight;
            public double ShearXLeft, ShearXMid, ShearXRight;
            public double ShearYLeft, ShearYMid, ShearYRight;
            public double TorsionLeft, TorsionMid, TorsionRight;
            public double MomentXLeft, MomentXMid, MomentXRight;
            public double MomentYLeft, MomentYMid, MomentYRight;
        }

        /// <summary>
        /// Zone magnitudes for a beam: M3 gives a bottom moment (largest positive value) and a top
        /// moment (magnitude of the most negative value), and M2 gives the minor moment.
        /// </summary>
        internal struct SampledForces
        {
            public double AxialLeft, AxialMid, AxialRight;
            public double ShearXLeft, ShearXMid, ShearXRight;
            public double ShearYLeft, ShearYMid, ShearYRight;
            public double TorsionLeft, TorsionMid, TorsionRight;
            public double MomentXTopLeft, MomentXTopMid, MomentXTopRight;
            public double MomentXBotLeft, MomentXBotMid, MomentXBotRight;
            public double MomentMinorLeft, MomentMinorMid, MomentMinorRight;
        }

        /// <summary>
        /// P, V2, V3, T, M2 and M3 are read by index against objSta, so they hold one value per
        /// station in station order; the result holds only non-negative values.
        /// </summary>
        internal static SampledForces SampleForces(
            bool orientationForward,
            double memberLength,
            string[] stepType,
            double[] objSta,
            double[] P, double[] V2, double[] V3,
            double[] T, double[] M2, double[] M3)
        {
            // A null stepType becomes an empty set, whose count of 0 sends sampling down the
            // halved path.
            var stepTypeSet = new HashSet<string>(stepType ?? Array.Empty<string>());
            // A null objSta gives a last index of 0; an empty one gives -1, which makes every
            // sampler below return zeros.
            int staLast = (objSta?.Length ?? 1) - 1;

            // Caps the length at the furthest station, so the zone fractions fall inside the
            // stations; e.g. length 5 with stations ending at 4 uses 4.
            if (objSta != null && objSta.Length > 0)
                memberLength = Math.Min(objSta.Max(), memberLength);

            // Example: stations 0,1,2,3,4 and length 4 give targets 0.68, 1.32, 2.68, 3.32 and
            // indices 0, 1, 2, 3, so the zones are [0..0], [1..2] and [3..4].
            int i17 = Clamp(GetIndex(objSta, 0.17 * memberLength), staLast);
            int i33 = Clamp(GetIndex(objSta, 0.33 * memberLength), staLast);
            int i67 = Clamp(GetIndex(objSta, 0.67 * memberLength), staLast);
            int i83 = Clamp(GetIndex(objSta, 0.83 * memberLength), staLast);

            // Repeated equal entries in stepType count once, so only a single distinct value
            // selects whole-array sampling.
            bool envelope = stepTypeSet.Count == 1;

            double axL = 0, axM = 0, axR = 0;
            double vxL = 0, vxM = 0, vxR = 0;
            double vyL = 0, vyM = 0, vyR = 0;
            double tqL = 0, tqM = 0, tqR = 0;
            double mxtL = 0, mxtM = 0, mxtR = 0;
            double mxbL = 0, mxbM = 0, mxbR = 0;
            double mmiL = 0, mmiM = 0, mmiR = 0;

            if (orientationForward)
            {
                // GetMajorX yields the positive peak then the negative peak magnitude for each
                // zone, which land in the bottom and top moments.
                if (envelope)
                {
                    (axL, axM, axR) = GetStress(P, staLast, i17, i33, i67, i83);
                    (vxL, vxM, vxR) = GetStress(V2, staLast, i17, i33, i67, i83);
                    (vyL, vyM, vyR) = GetStress(V3, staLast, i17, i33, i67, i83);
                    (tqL, tqM, tqR) = GetStress(T, staLast, i17, i33, i67, i83);
                    (mmiL, mmiM, mmiR) = GetStress(M2, staLast, i17, i33, i67, i83);
                    (mxbL, mxtL, mxbM, mxtM, mxbR, mxtR) = GetMajorX(M3, staLast, i17, i33, i67, i83);
                }
                else
                {
                    (axL, axM, axR) = GetStaStress(P, staLast, i17, i33, i67, i83);
                    (vxL, vxM, vxR) = GetStaStress(V2, staLast, i17, i33, i67, i83);
                    (vyL, vyM, vyR) = GetStaStress(V3, staLast, i17, i33, i67, i83);
                    (tqL, tqM, tqR) = GetStaStress(T, staLast, i17, i33, i67, i83);
                    (mmiL, mmiM, mmiR) = GetStaStress(M2, staLast, i17, i33, i67, i83);
                    (mxbL, mxtL, mxbM, mxtM, mxbR, mxtR) = GetStaMajorX(M3, staLast, i17, i33, i67, i83);
                }
            }
            else
            {
                // The targets are assigned right-first, so the zone at the start of the arrays is
                // reported as Right; the M3 pairs are swapped the same way.
                if (envelope)
                {
                    (axR, axM, axL) = GetStress(P, staLast, i17, i33, i67, i83);
                    (vxR, vxM, vxL) = GetStress(V2, staLast, i17, i33, i67, i83);
                    (vyR, vyM, vyL) = GetStress(V3, staLast, i17, i33, i67, i83);
                    (tqR, tqM, tqL) = GetStress(T, staLast, i17, i33, i67, i83);
                    (mmiR, mmiM, mmiL) = GetStress(M2, staLast, i17, i33, i67, i83);
                    (mxbR, mxtR, mxbM, mxtM, mxbL, mxtL) = GetMajorX(M3, staLast, i17, i33, i67, i83);
                }
                else
                {
                    (axR, axM, axL) = GetStaStress(P, staLast, i17, i33, i67, i83);
                    (vxR, vxM, vxL) = GetStaStress(V2, staLast, i17, i33, i67, i83);
                    (vyR, vyM, vyL) = GetStaStress(V3, staLast, i17, i33, i67, i83);
                    (tqR, tqM, tqL) = GetStaStress(T, staLast, i17, i33, i67, i83);
                    (mmiR, mmiM, mmiL) = GetStaStress(M2, staLast, i17, i33, i67, i83);
                    (mxbR, mxtR, mxbM, mxtM, mxbL, mxtL) = GetStaMajorX(M3, staLast, i17, i33, i67, i83);
                }
            }

            // The samplers already return non-negative values, so every field is a magnitude.
            return new SampledForces
            {
                AxialLeft = Math.Abs(axL),
                AxialMid = Math.Abs(axM),
                AxialRight = Math.Abs(axR),
                ShearXLeft = Math.Abs(vxL),
                ShearXMid = Math.Abs(vxM),
                ShearXRight = Math.Abs(vxR),
                ShearYLeft = Math.Abs(vyL),
                ShearYMid = Math.Abs(vyM),
                ShearYRight = Math.Abs(vyR),
                TorsionLeft = Math.Abs(tqL),
                TorsionMid = Math.Abs(tqM),
                TorsionRight = Math.Abs(tqR),
                MomentXTopLeft = Math.Abs(mxtL),
                MomentXTopMid = Math.Abs(mxtM),
                MomentXTopRight = Math.Abs(mxtR),
                MomentXBotLeft = Math.Abs(mxbL),
                MomentXBotMid = Math.Abs(mxbM),
                MomentXBotRight = Math.Abs(mxbR),
                MomentMinorLeft = Math.Abs(mmiL),
                MomentMinorMid = Math.Abs(mmiM),
                MomentMinorRight = Math.Abs(mmiR),
            };
        }

        /// <summary>
        /// Zone setup and branching match SampleForces; only the M3 handling differs, merging each
        /// zone's two peaks into one value.
        /// </summary>
        internal static SampledColumnForces SampleColumnForces(
            bool orientationForward,
            double memberLength,
            string[] stepType,
            double[] objSta,
            double[] P, double[] V2, double[] V3,
            double[] T, double[] M2, double[] M3)
        {
            var stepTypeSet = new HashSet<string>(stepType ?? Array.Empty<string>());
            int staLast = (objSta?.Length ?? 1) - 1;

            if (objSta != null && objSta.Length > 0)
                memberLength = Math.Min(objSta.Max(), memberLength);

            int i17 = Clamp(GetIndex(objSta, 0.17 * memberLength), staLast);
            int i33 = Clamp(GetIndex(objSta, 0.33 * memberLength), staLast);
            int i67 = Clamp(GetIndex(objSta, 0.67 * memberLength), staLast);
            int i83 = Clamp(GetIndex(objSta, 0.83 * memberLength), staLast);

            bool envelope = stepTypeSet.Count == 1;

            double axL = 0, axM = 0, axR = 0;
            double vxL = 0, vxM = 0, vxR = 0;
            double vyL = 0, vyM = 0, vyR = 0;
            double tqL = 0, tqM = 0, tqR = 0;
            double mxL = 0, mxM = 0, mxR = 0;
            double myL = 0, myM = 0, myR = 0;

            if (orientationForward)
            {
                if (envelope)
                {
                    (axL, axM, axR) = GetStress(P, staLast, i17, i33, i67, i83);
                    (vxL, vxM, vxR) = GetStress(V2, staLast, i17, i33, i67, i83);
                    (vyL, vyM, vyR) = GetStress(V3, staLast, i17, i33, i67, i83);
                    (tqL, tqM, tqR) = GetStress(T, staLast, i17, i33, i67, i83);
                    (mxL, mxM, mxR) = GetStress(M2, staLast, i17, i33, i67, i83);
                    // The tuple order is positive peak then negative peak magnitude per zone; e.g.
                    // a left zone with a peak of 12.5 and a trough of -20.1 gives a myL of 20.1.
                    var (mm4L, mm1L, mm2L, mm3L, mm4R, mm1R) = GetMajorX(M3, staLast, i17, i33, i67, i83);
                    myL = Math.Max(Math.Abs(mm1L), Math.Abs(mm4L));
                    myM = Math.Max(Math.Abs(mm3L), Math.Abs(mm2L));
                    myR = Math.Max(Math.Abs(mm4R), Math.Abs(mm1R));
                }
                else
                {
                    (axL, axM, axR) = GetStaStress(P, staLast, i17, i33, i67, i83);
                    (vxL, vxM, vxR) = GetStaStress(V2, staLast, i17, i33, i67, i83);
                    (vyL, vyM, vyR) = GetStaStress(V3, staLast, i17, i33, i67, i83);
                    (tqL, tqM, tqR) = GetStaStress(T, staLast, i17, i33, i67, i83);
                    (mxL, mxM, mxR) = GetStaStress(M2, staLast, i17, i33, i67, i83);
                    // Same pairing as the whole-array branch, with each peak first merged across
                    // the two halves by GetStaMajorX.
                    var (mm4Lr, mm1Lr, mm2Lr, mm3Lr, mm4Rr, mm1Rr) = GetStaMajorX(M3, staLast, i17, i33, i67, i83);
                    myL = Math.Max(Math.Abs(mm1Lr), Math.Abs(mm4Lr));
                    myM = Math.Max(Math.Abs(mm3Lr), Math.Abs(mm2Lr));
                    myR = Math.Max(Math.Abs(mm4Rr), Math.Abs(mm1Rr));
                }
            }
            else
            {
                if (envelope)
                {
                    (axR, axM, axL) = GetStress(P, staLast, i17, i33, i67, i83);
                    (vxR, vxM, vxL) = GetStress(V2, staLast, i17, i33, i67, i83);
                    (vyR, vyM, vyL) = GetStress(V3, staLast, i17, i33, i67, i83);
                    (tqR, tqM, tqL) = GetStress(T, staLast, i17, i33, i67, i83);
                    (mxR, mxM, mxL) = GetStress(M2, staLast, i17, i33, i67, i83);
                    // The forward deconstruction with the left and right zones traded.
                    var (mm4Rf, mm1Rf, mm2Rf, mm3Rf, mm4Lf, mm1Lf) = GetMajorX(M3, staLast, i17, i33, i67, i83);
                    // mm4Lf and mm1Lf hold the peaks from the zone at the array's end, so that
                    // zone becomes myL and the start zone becomes myR.
                    myL = Math.Max(Math.Abs(mm1Lf), Math.Abs(mm4Lf));
                    myM = Math.Max(Math.Abs(mm3Rf), Math.Abs(mm2Rf));
                    myR = Math.Max(Math.Abs(mm4Rf), Math.Abs(mm1Rf));
                }
                else
                {
                    (axR, axM, axL) = GetStaStress(P, staLast, i17, i33, i67, i83);
                    (vxR, vxM, vxL) = GetStaStress(V2, staLast, i17, i33, i67, i83);
                    (vyR, vyM, vyL) = GetStaStress(V3, staLast, i17, i33, i67, i83);
                    (tqR, tqM, tqL) = GetStaStress(T, staLast, i17, i33, i67, i83);
                    (mxR, mxM, mxL) = GetStaStress(M2, staLast, i17, i33, i67, i83);
                    // Same swap as the reversed whole-array branch, taken from the halved sampler.
                    var (mm4Rr, mm1Rr2, mm2Rr, mm3Rr, mm4Lr, mm1Lr) = GetStaMajorX(M3, staLast, i17, i33, i67, i83);
                    myL = Math.Max(Math.Abs(mm1Lr), Math.Abs(mm4Lr));
                    myM = Math.Max(Math.Abs(mm3Rr), Math.Abs(mm2Rr));
                    myR = Math.Max(Math.Abs(mm4Rr), Math.Abs(mm1Rr2));
                }
            }

            // Every value is made non-negative, as in SampleForces.
            return new SampledColumnForces
            {
                AxialLeft = Math.Abs(axL),
                AxialMid = Math.Abs(axM),
                AxialRight = Math.Abs(axR),
                ShearXLeft = Math.Abs(vxL),
                ShearXMid = Math.Abs(vxM),
                ShearXRight = Math.Abs(vxR),
                ShearYLeft = Math.Abs(vyL),
                ShearYMid = Math.Abs(vyM),
                ShearYRight = Math.Abs(vyR),
                TorsionLeft = Math.Abs(tqL),
                TorsionMid = Math.Abs(tqM),
                TorsionRight = Math.Abs(tqR),
                MomentXLeft = Math.Abs(mxL),
                MomentXMid = Math.Abs(mxM),
                MomentXRight = Math.Abs(mxR),
                MomentYLeft = Math.Abs(myL),
                MomentYMid = Math.Abs(myM),
                MomentYRight = Math.Abs(myR),
            };
        }

        /// <summary>
        /// Pulls an index into [0, max]; e.g. -1 gives 0 and 7 with max 4 gives 4, while a max of
        /// -1 still gives 0.
        /// </summary>
        internal static int Clamp(int value, int max) => Math.Max(0, Math.Min(value, max));

        /// <summary>
        /// Returns the last index whose station lies strictly below length, or 0 when even the
        /// first station does not.
        /// </summary>
        internal static int GetIndex(double[] objSta, double length)
        {
            if (objSta == null || objSta.Length == 0) return 0;
            int index = 0;
            for (int i = 0; i < objSta.Length; i++)
            {
                // The loop stops at the first station not below the target, so it reads objSta as
                // sorted ascending.
                if (objSta[i] < length) index = i;
                else break;
            }
            return index;
        }

        /// <summary>
        /// Each zone is an inclusive index range, and its value is the largest absolute entry
        /// rounded to 2 places.
        /// </summary>
        internal static (double left, double mid, double right) GetStress(
            double[] stress, int staNum,
            int index1, int index2, int index3, int index4)
        {
            // staNum has to be a valid index into stress; otherwise all three zones are 0.
            if (stress == null || stress.Length == 0 || staNum < 0 || staNum >= stress.Length)
                return (0, 0, 0);

            // The indices may come from a longer station list, so they are pulled back within
            // staNum before use.
            index1 = Math.Max(0, Math.Min(index1, staNum));
            index2 = Math.Max(0, Math.Min(index2, staNum));
            index3 = Math.Max(0, Math.Min(index3, staNum));
            index4 = Math.Max(0, Math.Min(index4, staNum));

            // The left zone always starts at 0 and the right zone always ends at staNum; entries
            // between index1 and index2, or between index3 and index4, are not read.
            return (
                MaxAbsInRange(stress, 0, index1),
                MaxAbsInRange(stress, index2, index3),
                MaxAbsInRange(stress, index4, staNum)
            );
        }

        /// <summary>
        /// Samples the first half and the second half of stress as separate arrays and keeps, for
        /// each zone, the larger of the two results.
        /// </summary>
        internal static (double left, double mid, double right) GetStaStress(
            double[] stress, int staNum,
            int index1, int index2, int index3, int index4)
        {
            if (stress == null || stress.Length == 0 || staNum < 0 || staNum >= stress.Length)
                return (0, 0, 0);

            // staNum is the last index, so the values number staNum + 1 and each half holds half.
            int half = (staNum + 1) / 2;
            index1 = Math.Max(0, Math.Min(index1, staNum));
            index2 = Math.Max(0, Math.Min(index2, staNum));
            index3 = Math.Max(0, Math.Min(index3, staNum));
            index4 = Math.Max(0, Math.Min(index4, staNum));

            // Example: staNum 19 gives the halves [0..9] and [10..19]. staNum 0 gives an invalid
            // first range, so both halves come back empty.
            var (data1, data2) = SplitMaxMin(stress, 0, half - 1, half, staNum);

            // Both halves are read with half - 1 as their last index, which also clamps the zone
            // indices to it; e.g. staNum 4 gives half 2, so data2 holds original entries 2..4 but
            // only 2..3 are read.
            var (sl1, sm1, sr1) = GetStress(data1, half - 1, index1, index2, index3, index4);
            var (sl2, sm2, sr2) = GetStress(data2, half - 1, index1, index2, index3, index4);

            // An empty half samples to zeros, so it adds nothing to the maximum.
            return (Math.Max(sl1, sl2), Math.Max(sm1, sm2), Math.Max(sr1, sr2));
        }

        /// <summary>
        /// Returns, per zone, the largest positive value and the magnitude of the most negative
        /// value, in the order left, middle, right.
        /// </summary>
        internal static (double Mm4L, double Mm1L, double Mm2L, double Mm3L, double Mm4R, double Mm1R)
            GetMajorX(double[] stress, int staNum,
                int index1, int index2, int index3, int index4)
        {
            if (stress == null || stress.Length == 0 || staNum < 0 || staNum >= stress.Length)
                return (0, 0, 0, 0, 0, 0);

            index1 = Math.Max(0, Math.Min(index1, staNum));
            index2 = Math.Max(0, Math.Min(index2, staNum));
            index3 = Math.Max(0, Math.Min(index3, staNum));
            index4 = Math.Max(0, Math.Min(index4, staNum));

            var (posL, negL) = GetMaxMinData(stress, 0, index1);
            var (posM, negM) = GetMaxMinData(stress, index2, index3);
            var (posR, negR) = GetMaxMinData(stress, index4, staNum);

            return (posL, negL, posM, negM, posR, negR);
        }

        /// <summary>
        /// Halved form of GetMajorX: each half is split into positive and negative peaks per zone,
        /// and the larger value of each peak is kept.
        /// </summary>
        internal static (double Mm4L, double Mm1L, double Mm2L, double Mm3L, double Mm4R, double Mm1R)
            GetStaMajorX(double[] stress, int staNum,
                int index1, int index2, int index3, int index4)
        {
            if (stress == null || stress.Length == 0 || staNum < 0 || staNum >= stress.Length)
                return (0, 0, 0, 0, 0, 0);

            // Example: staNum 9 gives half 5, so the halves are [0..4] and [5..9].
            int half = (staNum + 1) / 2;
            index1 = Math.Max(0, Math.Min(index1, staNum));
            index2 = Math.Max(0, Math.Min(index2, staNum));
            index3 = Math.Max(0, Math.Min(index3, staNum));
            index4 = Math.Max(0, Math.Min(index4, staNum));

            var (data1, data2) = SplitMaxMin(stress, 0, half - 1, half, staNum);

            // The zone bounds are not clamped to half - 1 here, so a bound past it makes
            // GetMaxMinData return zeros; e.g. index4 8 with half 5 is start 8 past end 4.
            var (p1L, n1L) = GetMaxMinData(data1, 0, index1);
            var (p1M, n1M) = GetMaxMinData(data1, index2, index3);
            var (p1R, n1R) = GetMaxMinData(data1, index4, half - 1);

            var (p2L, n2L) = GetMaxMinData(data2, 0, index1);
            var (p2M, n2M) = GetMaxMinData(data2, index2, index3);
            var (p2R, n2R) = GetMaxMinData(data2, index4, half - 1);

            // A peak found in either half survives, since absent peaks are 0 and every value is
            // non-negative.
            return (
                Math.Max(p1L, p2L), Math.Max(n1L, n2L),
                Math.Max(p1M, p2M), Math.Max(n1M, n2M),
                Math.Max(p1R, p2R), Math.Max(n1R, n2R)
            );
        }

        /// <summary>
        /// Copies two inclusive index ranges of array into new arrays; the bounds arrive as doubles
        /// and are cast to int, truncating toward zero.
        /// </summary>
        internal static (double[] data1, double[] data2) SplitMaxMin(
            double[] array,
            double l1, double l2,
            double l3, double l4)
        {
            if (array == null || array.Length == 0)
                return (Array.Empty<double>(), Array.Empty<double>());

            int s1 = (int)l1, e1 = (int)l2;
            int s2 = (int)l3, e2 = (int)l4;

            // If either range is out of bounds or reversed, both results are empty, not just the
            // bad one.
            if (s1 < 0 || e1 >= array.Length || s2 < 0 || e2 >= array.Length ||
                s1 > e1 || s2 > e2)
                return (Array.Empty<double>(), Array.Empty<double>());

            double[] data1 = new double[e1 - s1 + 1];
            double[] data2 = new double[e2 - s2 + 1];
            Array.Copy(array, s1, data1, 0, data1.Length);
            Array.Copy(array, s2, data2, 0, data2.Length);
            return (data1, data2);
        }

        /// <summary>
        /// Example: entries -3.456 and 2 over [0..1] give 3.46, since the largest magnitude is
        /// rounded to 2 places.
        /// </summary>
        internal static double MaxAbsInRange(double[] array, int start, int end)
        {
            // An invalid or reversed range yields 0, the same value as a range of zeros.
            if (array == null || array.Length == 0 || start < 0 || end >= array.Length || start > end)
                return 0d;
            double max = 0d;
            for (int i = start; i <= end; i++)
            {
                double abs = array[i] >= 0 ? array[i] : -array[i];
                if (abs > max) max = abs;
            }
            return Math.Round(max, 2);
        }

        /// <summary>
        /// Returns the largest positive entry and the magnitude of the most negative entry in an
        /// inclusive range, each 0 when none exists.
        /// </summary>
        internal static (double positive, double negative) GetMaxMinData(double[] array, int start, int end)
        {
            if (array == null || array.Length == 0 || start < 0 || end >= array.Length || start > end)
                return (0d, 0d);

            double max = 0d, min = 0d;
            bool foundPos = false, foundNeg = false;

            for (int i = start; i <= end; i++)
            {
                double v = array[i];
                // Zero entries count as neither sign, so a range of zeros gives (0, 0).
                if (v > 0)
                {
                    if (!foundPos || v > max) { max = v; foundPos = true; }
                }
                else if (v < 0)
                {
                    if (!foundNeg || v < min) { min = v; foundNeg = true; }
                }
            }

            // Example: -5.004, 3 and 0 give (3, 5), with both results rounded to 2 places.
            return (
                Math.Round(foundPos ? max : 0, 2),
                Math.Round(foundNeg ? Math.Abs(min) : 0, 2)
            );
        }
    }
}
