/*
 * Reduces a list of stations, each a position along the member with a shear and a moment, to left,
 * middle and right zone values. BeamMemLength gives the windows at 0–17%, 33–67% and 83–100% of
 * the total length, and MaxOrMin scans every station inside a window for its largest or smallest
 * value. Shear keeps the larger magnitude of the two, while moment is split into a top value from
 * the negative side and a bottom value from the positive side.
 */
using System;
using System.Collections.Generic;

namespace TalroNix.Common.FEAccess.ExtractClass.FrameCe
{
    internal static class FrameCeForceSampler
    {
        /// <summary>
        /// One result point: its distance along the member with the shear and moment found there.
        /// </summary>
        internal struct Station
        {
            public double Length;
            public double Shear;
            public double Moment;

            public Station(double length, double shear, double moment)
            {
                Length = length;
                Shear = shear;
                Moment = moment;
            }
        }

        /// <summary>
        /// Non-negative zone values: shear magnitude, top moment from negative values and bottom
        /// moment from positive ones.
        /// </summary>
        internal struct WindowedResult
        {
            public double ShearLeft;
            public double ShearMid;
            public double ShearRight;
            public double MomentTopLeft;
            public double MomentTopMid;
            public double MomentTopRight;
            public double MomentBotLeft;
            public double MomentBotMid;
            public double MomentBotRight;
        }

        /// <summary>
        /// Windows include both of their ends; stations may come in any order, and those that fall
        /// between windows are ignored.
        /// </summary>
        internal static WindowedResult Sample(IReadOnlyList<Station> stations, double totalLength)
        {
            // Example: totalLength 6 gives windows [0, 1.02], [1.98, 4.02] and [4.98, 6].
            var (leftLess, leftMore, midLess, midMore, rightLess, rightMore) = BeamMemLength(totalLength);

            // Each shear zone takes its largest magnitude, whatever its sign, as the ETABS sampler
            // does.
            double shearLeft = Peak(s => s.Shear, leftLess, leftMore);
            double shearMid = Peak(s => s.Shear, midLess, midMore);
            double shearRight = Peak(s => s.Shear, rightLess, rightMore);

            // The largest signed value of a zone gives its bottom (sagging) moment and the smallest
            // its top (hogging) one, so a zone holding both signs reports both.
            double moLeft = MaxOrMin(
                stations, s => s.Moment, leftLess, leftMore, getMax: true);
            double moMid = MaxOrMin(
                stations, s => s.Moment, midLess, midMore, getMax: true);
            double moRight = MaxOrMin(
                stations, s => s.Moment, rightLess, rightMore, getMax: true);
            double moLeftMin = MaxOrMin(stations, s => s.Moment, leftLess, leftMore, getMax: false);
            double moMidMin = MaxOrMin(stations, s => s.Moment, midLess, midMore, getMax: false);
            double moRightMin = MaxOrMin(stations, s => s.Moment, rightLess, rightMore, getMax: false);

            // A window with no stations yields 0 for its shear and for both of its moments.
            return new WindowedResult
            {
                ShearLeft = shearLeft,
                ShearMid = shearMid,
                ShearRight = shearRight,
                MomentTopLeft = moLeftMin >= 0 ? 0 : Math.Round(Math.Abs(moLeftMin), 3),
                MomentTopMid = moMidMin >= 0 ? 0 : Math.Round(Math.Abs(moMidMin), 3),
                MomentTopRight = moRightMin >= 0 ? 0 : Math.Round(Math.Abs(moRightMin), 3),
                MomentBotLeft = moLeft >= 0 ? Math.Round(Math.Abs(moLeft), 3) : 0,
                MomentBotMid = moMid >= 0 ? Math.Round(Math.Abs(moMid), 3) : 0,
                MomentBotRight = moRight >= 0 ? Math.Round(Math.Abs(moRight), 3) : 0,
            };

            // Takes the larger of the window's maximum and its negated minimum; e.g. a maximum of
            // 4 and a minimum of -7 give 7.
            double Peak(Func<Station, double> selector, double minLength, double maxLength) =>
                Math.Max(MaxOrMin(stations, selector, minLength, maxLength, getMax: true),
                         -MaxOrMin(stations, selector, minLength, maxLength, getMax: false));
        }

        /// <summary>
        /// Same 17, 33, 67 and 83 percent split as the ETABS sampler, but expressed as lengths, not
        /// station indices.
        /// </summary>
        internal static (double leftLess, double leftMore, double midLess, double midMore, double rightLess, double rightMore)
            BeamMemLength(double length)
        {
            return (
                0,
                length * 0.17,
                length * 0.33,
                length * 0.67,
                length * 0.83,
                length
            );
        }

        /// <summary>
        /// Returns the largest or smallest selected value among stations whose Length lies inside
        /// [minLength, maxLength], rounded to 3 places.
        /// </summary>
        internal static double MaxOrMin(IReadOnlyList<Station> stations, Func<Station, double> selector, double minLength, double maxLength, bool getMax)
        {
            double best = getMax ? double.MinValue : double.MaxValue;
            // found tells an empty window apart, so it returns 0 and not the starting sentinel.
            bool found = false;
            for (int i = 0; i < stations.Count; i++)
            {
                var s = stations[i];
                if (s.Length < minLength || s.Length > maxLength) continue;
                found = true;
                double val = selector(s);
                if (getMax) { if (val > best) best = val; }
                else { if (val < best) best = val; }
            }
            return found ? Math.Round(best, 3) : 0d;
        }
    }
}
