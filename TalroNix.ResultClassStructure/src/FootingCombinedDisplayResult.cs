/*
 * Holds the results of a combined footing design as process-wide static state: drawing images,
 * diagram series, one-way and punching shear checks, soil pressure, a multi-column summary and
 * stability checks. Every nested class is static except the four sealed types under MultiColumn,
 * so only one set of values exists per process and each new run overwrites the last. Producers set
 * the properties and consumers read them later; nothing here computes a result. Only FEAAnalysis
 * and MultiColumn have a ClearAll, and each resets only its own members, so code that reuses the
 * process must call them before it fills in a new run.
 */
using System.Collections.Generic;

namespace TalroNix.ResultClassStructure
{
    /// <summary>
    /// Works only as a container: it declares no instance members, so an instance gives access to
    /// nothing, and all data is reached through the nested static classes, for example
    /// FootingCombinedDisplayResult.ShearDesign.PunchingShear.Interior.Ratio.
    /// </summary>
    public class FootingCombinedDisplayResult
    {
        /// <summary>
        /// Image bytes for the section, rebar and 3D views. Each array is null until a producer
        /// assigns one, and no ClearAll touches them, so a later run that skips a drawing leaves
        /// the earlier image in place.
        /// </summary>
        public static class DrawingDisplay
        {
            public static byte[] Footing2DSection { get; set; }
            public static byte[] Footing2DRebar { get; set; }
            public static byte[] Footing3DSection { get; set; }
        }

        /// <summary>
        /// Diagram data shared by every reader in the process. This class creates the lists once
        /// and never replaces them, so code that keeps a reference to one sees it filled and
        /// emptied in place.
        /// </summary>
        public static class FEAAnalysis
        {
            /// <summary>
            /// The five locations start at 0 and ClearAll sets them back to 0 along with the lists;
            /// their values and units are whatever the producer stores.
            /// </summary>
            public static double Location_MomentA { get; set; }
            public static double Location_MomentB { get; set; }
            public static double Location_MomentC { get; set; }
            public static double Location_MomentD { get; set; }
            public static double Location_MomentE { get; set; }

            /// <summary>
            /// Nothing here makes LengthData, MomentData and ShearData the same length, so any
            /// pairing by index depends on the code that fills them.
            /// </summary>
            public static List<double> ShadingDataValue = new List<double>();
            public static List<double> LengthArrayData = new List<double>();
            public static List<double> LengthData = new List<double>();
            public static List<double> MomentData = new List<double>();
            public static List<double> ShearData = new List<double>();

            public static List<double> LengthArrayDataColumn1 = new List<double>();
            public static List<double> LengthDataColumn1 = new List<double>();
            public static List<double> MomentDataColumn1 = new List<double>();
            public static List<double> ShearDataColumn1 = new List<double>();

            public static List<double> LengthArrayDataColumn2 = new List<double>();
            public static List<double> LengthDataColumn2 = new List<double>();
            public static List<double> MomentDataColumn2 = new List<double>();
            public static List<double> ShearDataColumn2 = new List<double>();

            /// <summary>
            /// Labels and per-label results are kept as strings, so numbers arrive already
            /// formatted and a reader that needs a number must parse it back.
            /// </summary>
            public static List<string> MomentLabel = new List<string>();
            public static List<string> MomentAResult = new List<string>();
            public static List<string> MomentBResult = new List<string>();
            public static List<string> MomentCResult = new List<string>();
            public static List<string> MomentDResult = new List<string>();
            public static List<string> MomentEResult = new List<string>();
            public static List<string> MomentFResult = new List<string>();
            public static List<string> MomentGResult = new List<string>();
            public static List<string> MomentHResult = new List<string>();

            /// <summary>
            /// Empties all 22 lists in place and sets the five locations back to 0, so the next
            /// analysis starts from empty series instead of appending to the last run's. Clearing
            /// in place rather than allocating new lists means a reference held elsewhere stays
            /// valid but becomes empty. A second call does no further harm. The fields are public
            /// and writable, so if some code has set one of them to null, this method throws
            /// NullReferenceException at that field.
            /// </summary>
            public static void ClearAll()
            {
                ShadingDataValue.Clear();
                LengthArrayData.Clear();
                LengthData.Clear();
                MomentData.Clear();
                ShearData.Clear();

                LengthArrayDataColumn1.Clear();
                LengthDataColumn1.Clear();
                MomentDataColumn1.Clear();
                ShearDataColumn1.Clear();

                LengthArrayDataColumn2.Clear();
                LengthDataColumn2.Clear();
                MomentDataColumn2.Clear();
                ShearDataColumn2.Clear();

                MomentLabel.Clear();
                MomentAResult.Clear();
                MomentBResult.Clear();
                MomentCResult.Clear();
                MomentDResult.Clear();
                MomentEResult.Clear();
                MomentFResult.Clear();
                MomentGResult.Clear();
                MomentHResult.Clear();

                Location_MomentA = 0;
                Location_MomentB = 0;
                Location_MomentC = 0;
                Location_MomentD = 0;
                Location_MomentE = 0;
            }
        }

        /// <summary>
        /// The top four properties form one summary set, and WideBeamShear and PunchingShear each
        /// keep their own MaximumShear, Capacity, Ratio and Remark. The three sets are separate
        /// storage, so writing one does not change the others. Nothing in this class is ever reset.
        /// </summary>
        public static class ShearDesign
        {
            public static double MaximumShear { get; set; }
            public static double Capacity { get; set; }
            public static double Ratio { get; set; }
            public static string Remark { get; set; }
            /// <summary>
            /// ExteriorRatio and InteriorRatio are stored next to Ratio; this class does not derive
            /// one from the others.
            /// </summary>
            public static double ExteriorRatio { get; set; }
            public static double InteriorRatio { get; set; }

            /// <summary>
            /// Exterior and Interior hold the same four values, one set per side, and the start and
            /// end values are set independently.
            /// </summary>
            public static class WideBeamShear
            {
                /// <summary>
                /// A stress-based set, UltimateMaxStress through WideStressRemark, sits beside the
                /// force-based set below; no code here links the two.
                /// </summary>
                public static double UltimateMaxStress { get; set; }
                public static double AbsoluteMaximumStress { get; set; }
                public static double WideStressRatio { get; set; }
                public static string WideStressRemark { get; set; }

                public static double MaximumShear { get; set; }
                public static double Capacity { get; set; }
                public static double Ratio { get; set; }
                public static string Remark { get; set; }

                public static class Exterior
                {
                    public static double StartVu { get; set; }
                    public static double EndVu { get; set; }
                    public static double StartShearStress { get; set; }
                    public static double EndShearStress { get; set; }
                }

                public static class Interior
                {
                    public static double StartVu { get; set; }
                    public static double EndVu { get; set; }
                    public static double StartShearStress { get; set; }
                    public static double EndShearStress { get; set; }
                }
            }

            /// <summary>
            /// Exterior and Interior declare identical members, one set per side, while the outer
            /// four properties hold a single summary. The summary equals a side's values only if
            /// the producer writes it that way.
            /// </summary>
            public static class PunchingShear
            {
                public static double MaximumShear { get; set; }
                public static double Capacity { get; set; }
                public static double Ratio { get; set; }
                public static string Remark { get; set; }
                public static class Exterior
                {
                    public static double b1 { get; set; }
                    public static double b2 { get; set; }
                    public static double b0 { get; set; }
                    public static double Thickness { get; set; }
                    public static double αs { get; set; }
                    public static double CritiacalArea { get; set; }

                    public static double jc1 { get; set; }
                    public static double jc2 { get; set; }

                    public static double SideLeft { get; set; }
                    public static double SideRight { get; set; }

                    public static double ResultForce { get; set; }
                    public static double DesignShear { get; set; }

                    public static double MomentMx { get; set; }
                    public static double Gamma_f { get; set; }
                    public static double Gamma_v { get; set; }
                    public static double vu { get; set; }
                    public static double vnmax { get; set; }

                    public static double Beta { get; set; }

                    /// <summary>
                    /// The three ACI111121 values and phiVc are separate properties; this class
                    /// does not choose the smallest or combine them in any other way.
                    /// </summary>
                    public static double ACI111121a { get; set; }
                    public static double ACI111121b { get; set; }
                    public static double ACI111121c { get; set; }
                    public static double phiVc { get; set; }

                    public static double Ratio { get; set; }
                    public static string Remark { get; set; }
                }

                public static class Interior
                {
                    public static double b1 { get; set; }
                    public static double b2 { get; set; }
                    public static double b0 { get; set; }
                    public static double Thickness { get; set; }
                    public static double αs { get; set; }

                    public static double CritiacalArea { get; set; }

                    public static double jc1 { get; set; }
                    public static double jc2 { get; set; }

                    public static double SideLeft { get; set; }
                    public static double SideRight { get; set; }

                    public static double ResultForce { get; set; }
                    public static double DesignShear { get; set; }

                    public static double MomentMx { get; set; }
                    public static double Gamma_f { get; set; }
                    public static double Gamma_v { get; set; }
                    public static double vu { get; set; }
                    public static double vnmax { get; set; }

                    public static double Beta { get; set; }

                    public static double ACI111121a { get; set; }
                    public static double ACI111121b { get; set; }
                    public static double ACI111121c { get; set; }
                    public static double phiVc { get; set; }

                    public static double Ratio { get; set; }
                    public static string Remark { get; set; }
                }
            }
        }

        /// <summary>
        /// Overall check values on top, with TotalMoment, Pressure and Ratio kept per side in
        /// Exterior and Interior. Nothing resets these, so each run must set every value it reports
        /// or readers see the previous run's value.
        /// </summary>
        public static class SoilPressure
        {
            public static double SoilWeight { get; set; }
            public static double FootingWeight { get; set; }
            public static double Reaction { get; set; }
            public static double Eccentricity { get; set; }
            public static double ArmFactored { get; set; }
            public static double MaximumPressure { get; set; }
            public static double Ratio { get; set; }
            public static string Remark { get; set; }
            public static class Exterior
            {
                public static double TotalMoment { get; set; }
                public static double Pressure { get; set; }
                public static double Ratio { get; set; }
            }
            public static class Interior
            {
                public static double TotalMoment { get; set; }
                public static double Pressure { get; set; }
                public static double Ratio { get; set; }
            }
        }

        /// <summary>
        /// Results for a footing with ColumnCount columns: overall bearing, punching checks in
        /// PunchingResults, one-way shear and flexure per direction, and column loads in
        /// ColumnDemands. Nothing here checks that either list's count matches ColumnCount.
        /// </summary>
        public static class MultiColumn
        {
            public static int ColumnCount { get; set; }

            public static double FootingArea { get; set; }
            public static double Reaction { get; set; }
            public static double EccentricityX { get; set; }
            public static double EccentricityY { get; set; }
            public static bool FullContact { get; set; }

            /// <summary>
            /// Four corner values plus the maximum, minimum and allowable bearing; PressureRatio
            /// and PressureRemark are stored as given, not derived from them here.
            /// </summary>
            public static double CornerPressureQ1 { get; set; }
            public static double CornerPressureQ2 { get; set; }
            public static double CornerPressureQ3 { get; set; }
            public static double CornerPressureQ4 { get; set; }
            public static double MaximumPressure { get; set; }
            public static double MinimumPressure { get; set; }
            public static double AllowableBearing { get; set; }
            public static double PressureRatio { get; set; }
            public static string PressureRemark { get; set; }

            public static double PunchingMaxRatio { get; set; }
            public static string PunchingRemark { get; set; }
            /// <summary>
            /// Created once when the type is first used and emptied in place by ClearAll, not
            /// replaced.
            /// </summary>
            public static List<ColumnPunching> PunchingResults { get; set; } = new List<ColumnPunching>();

            /// <summary>
            /// Each result object starts as a fresh default instance, so readers see null here only
            /// if some code assigns null.
            /// </summary>
            public static OneWayShear OneWayX { get; set; } = new OneWayShear();
            public static OneWayShear OneWayY { get; set; } = new OneWayShear();

            public static FlexureResult FlexureX { get; set; } = new FlexureResult();
            public static FlexureResult FlexureY { get; set; } = new FlexureResult();

            public static List<ColumnDemand> ColumnDemands { get; set; } = new List<ColumnDemand>();

            /// <summary>
            /// Restores the starting state with two differences: the remarks become string.Empty
            /// where they began as null, and the four result objects are replaced by new ones
            /// instead of being cleared. So a reference to OneWayX taken before the call keeps the
            /// old values, while a reference to PunchingResults or ColumnDemands sees the same list
            /// emptied. It throws NullReferenceException if either list property was set to null.
            /// </summary>
            public static void ClearAll()
            {
                ColumnCount = 0;
                // Chained assignment runs right to left: FootingArea gets 0 first, then each
                // target to the left receives the same 0.0.
                EccentricityY = EccentricityX = Reaction = FootingArea = 0;
                FullContact = false;
                CornerPressureQ4 = CornerPressureQ3 = CornerPressureQ2 = CornerPressureQ1 = 0;
                PressureRatio = AllowableBearing = MinimumPressure = MaximumPressure = 0;
                PressureRemark = string.Empty;

                PunchingResults.Clear();
                PunchingMaxRatio = 0;
                PunchingRemark = string.Empty;

                OneWayX = new OneWayShear();
                OneWayY = new OneWayShear();
                FlexureX = new FlexureResult();
                FlexureY = new FlexureResult();

                ColumnDemands.Clear();
            }

            /// <summary>
            /// One entry per checked column, with Index and the position identifying it and
            /// EdgeType as free text from the producer. Unlike the static punching classes, this is
            /// an ordinary object, so any number of entries can exist at once.
            /// </summary>
            public sealed class ColumnPunching
            {
                public int Index { get; set; }
                public string EdgeType { get; set; }
                public double PositionX { get; set; }
                public double PositionY { get; set; }
                public double b1 { get; set; }
                public double b2 { get; set; }
                public double b0 { get; set; }
                public double αs { get; set; }
                public double DesignShear { get; set; }
                public double Vu { get; set; }
                public double phiVc { get; set; }
                public double Ratio { get; set; }
                public string Remark { get; set; }
            }

            public sealed class OneWayShear
            {
                public double DesignShear { get; set; }
                public double Vu { get; set; }
                public double phiVc { get; set; }
                public double Ratio { get; set; }
                public string Remark { get; set; }
            }

            /// <summary>
            /// Holds one set of single values, Mu through Location, plus paired top and bottom
            /// values. BarsRequired is an integer count while every spacing is a double.
            /// </summary>
            public sealed class FlexureResult
            {
                public double Mu { get; set; }
                public double EffectiveDepth { get; set; }
                public double Width { get; set; }
                public double rho_required { get; set; }
                public double rho_min { get; set; }
                public double rho_used { get; set; }
                public double AsRequired { get; set; }
                public int BarsRequired { get; set; }
                public double Spacing { get; set; }
                public string Location { get; set; }

                public double MuTop { get; set; }
                public double MuBottom { get; set; }

                public double AsRequiredTop { get; set; }
                public double AsRequiredBottom { get; set; }

                public double AsProvidedTop { get; set; }
                public double AsProvidedBottom { get; set; }

                public double SpacingProvidedTop { get; set; }
                public double SpacingProvidedBottom { get; set; }

                public double SpacingRequiredTop { get; set; }
                public double SpacingRequiredBottom { get; set; }

                public string TopRemark { get; set; }
                public string BottomRemark { get; set; }
            }

            /// <summary>
            /// Per-column loads: for each direction a left and right shear, a separate ShearX or
            /// ShearY and a moment. The single shear is its own property and is not computed from
            /// left and right here.
            /// </summary>
            public sealed class ColumnDemand
            {
                public int Index { get; set; }
                public double PositionX { get; set; }
                public double PositionY { get; set; }
                public double Axial { get; set; }
                public double ShearXLeft { get; set; }
                public double ShearXRight { get; set; }
                public double ShearX { get; set; }
                public double MomentX { get; set; }

                public double ShearYLeft { get; set; }
                public double ShearYRight { get; set; }
                public double ShearY { get; set; }
                public double MomentY { get; set; }
            }
        }

        /// <summary>
        /// Sliding and overturning check values held as static properties with no reset method, so
        /// they persist until overwritten.
        /// </summary>
        public static class StabilityDesign
        {
            public static class Sliding
            {
                public static double Kp { get; set; }
                public static double PressureMidDepth { get; set; }
                public static double Passiveforce { get; set; }
                public static double Fictionforce { get; set; }
                public static double Ratio { get; set; }
                public static string Remark { get; set; }
            }

            public static class Overturning
            {
                /// <summary>
                /// The component moments and both totals are independent properties; the totals are
                /// not summed here, and Ratio is whatever the producer stored.
                /// </summary>
                public static double ExteriorMoment { get; set; }
                public static double InteriorMoment { get; set; }

                public static double FootingMoment { get; set; }
                public static double SoilMoment { get; set; }

                public static double TotalOverturningMoment { get; set; }
                public static double TotalResistingMoment { get; set; }

                public static double Ratio { get; set; }
                public static string Remark { get; set; }
            }
        }
    }
}
