using System;
using System.Collections.Generic;

namespace TalroNix.Common.FEAccess.ExtractClass.Midas
{
    /// <summary>
    /// Shared 3-window force sampler for MIDAS (beams + columns).
    /// Grid points along the member: 0%, 17%, 33%, 67%, 83%, 100%.
    /// Windows: [0%, 17%], [33%, 67%], [83%, 100%].
    /// </summary>
    internal static class MidasForceSampler
    {
        /// <summary>
        /// Forces at a single station along the member length.
        /// </summary>
        internal struct Station
        {
            public double Length;       // absolute location along member
            public double Axial;        // signed
            public double ShearX;       // signed
            public double ShearY;       // signed
            public double Torsion;      // signed
            public double MomentMinor;  // signed
            public double MomentMajor;  // signed
        }

        /// <summary>
        /// Single-window result.
        /// </summary>
        internal struct WindowResult
        {
            public double Axial;
            public double ShearX;
            public double ShearY;
            public double Torsion;
            /// <summary>
            /// The sign is dropped here, while the major moment keeps its sign so sagging and
            /// hogging stay apart.
            /// </summary>
            public double MomentMinor;       // absolute
            public double MomentMajorMax;    // signed
            public double MomentMajorMin;    // signed
        }

        internal struct ThreeWindowResult
        {
            public WindowResult Left;
            public WindowResult Mid;
            public WindowResult Right;
        }

        /// <summary>
        /// Sample forces at MIDAS's 6 fixed positions along a member of length `totalLength`:
        /// 0%, 17%, 33%, 67%, 83%, 100% → windows [0,17], [33,67], [83,100]%.
        /// </summary>
        internal static ThreeWindowResult SampleThreeWindows(
            IReadOnlyList<Station> stations, double totalLength)
        {
            // Station.Length is compared with fractions of totalLength, so both must use the same
            // units and the same origin at the member start.
            var len = BeamMemLength(totalLength);
            return new ThreeWindowResult
            {
                Left  = Sample(stations, len.startLength, len.firstEndLength),
                Mid   = Sample(stations, len.midStartLength, len.midEndLength),
                Right = Sample(stations, len.lastStartLength, len.endLength),
            };
        }

        /// <summary>
        /// Sample one window. Axial/ShearX/ShearY/Torsion/MomentMinor are their largest magnitudes;
        /// MomentMajorMax is the largest signed value, MomentMajorMin the smallest.
        /// </summary>
        internal static WindowResult Sample(
            IReadOnlyList<Station> stations, double startLength, double endLength)
        {
            // Each of these takes the window's largest magnitude, whatever its sign, so a window
            // holding -50 and 10 gives 50. MomentMajor alone keeps both signed extremes.
            double Peak(Func<Station, double> selector) =>
                Math.Max(Math.Abs(MaxOrMin(stations, selector, startLength, endLength, true)),
                         Math.Abs(MaxOrMin(stations, selector, startLength, endLength, false)));
            return new WindowResult
            {
                Axial        = Peak(s => s.Axial),
                ShearX       = Peak(s => s.ShearX),
                ShearY       = Peak(s => s.ShearY),
                Torsion      = Peak(s => s.Torsion),
                MomentMinor  = Peak(s => s.MomentMinor),
                MomentMajorMax = MaxOrMin(stations, s => s.MomentMajor, startLength, endLength, true),
                MomentMajorMin = MaxOrMin(stations, s => s.MomentMajor, startLength, endLength, false),
            };
        }

        /// <summary>
        /// Boundary lengths of the sampling grid: 0%, 17%, 33%, 67%, 83% and 100% of the length.
        /// </summary>
        internal static (double startLength, double firstEndLength, double midStartLength,
            double midEndLength, double lastStartLength, double endLength) BeamMemLength(double length)
        {
            // For a 6 m member this gives 0, 1.02, 1.98, 4.02, 4.98 and 6.
            return (0d,
                    length * 0.17,
                    length * 0.33,
                    length * 0.67,
                    length * 0.83,
                    length);
        }

        internal static double MaxOrMin(IReadOnlyList<Station> stations,
            Func<Station, double> selector, double minLength, double maxLength, bool getMax)
        {
            // The starting value is the opposite extreme, so the first station in the window
            // always replaces it.
            double extremum = getMax ? double.MinValue : double.MaxValue;
            bool hasInWindow = false;
            for (int i = 0; i < stations.Count; i++)
            {
                var s = stations[i];
                // Both bounds are inclusive, so a station exactly on a boundary such as 17%
                // belongs to that window. Stations between 17% and 33%, or between 67% and 83%,
                // fall in no window and never count.
                if (s.Length >= minLength && s.Length <= maxLength)
                {
                    hasInWindow = true;
                    double v = selector(s);
                    if (getMax)
                    { if (v > extremum) extremum = v; }
                    else
                    { if (v < extremum) extremum = v; }
                }
            }
            // A window with no station inside gives 0 rather than the starting sentinel. Rounding
            // to 3 decimals happens after the extreme is chosen, so ties are decided on the
            // unrounded values.
            return hasInWindow ? Math.Round(extremum, 3) : 0d;
        }
    }
}
