/*
 * Holds single-footing design results as process-wide static state for display: drawings, sliding,
 * service and ultimate soil pressure, wide-beam and punching shear, diagram series, overturning
 * stability and reinforcement per direction. Most values live in nested static classes, one copy
 * per process, which each run overwrites; there is no reset method, so a value a run does not
 * write keeps its previous content. Many display values are strings that start as the text "0", so
 * a consumer sees "0" rather than null before anything is written. Soil pressure is kept twice, as
 * static SoilPressureService and SoilPressureUltimate members and as SoilPressureResult instances,
 * and nothing here copies between the two forms.
 */
using System.Collections.Generic;

namespace TalroNix.ResultClassStructure
{
    /// <summary>
    /// Declares no instance members, so an instance gives access to nothing; all values are static.
    /// </summary>
    public class FootingDisplayResult
    {
        /// <summary>
        /// Stored apart from WideBeamShear and PunchingShear; nothing here sets it from their
        /// ratios.
        /// </summary>
        public static double ShearRatioAll { get; set; } = 0;

        /// <summary>
        /// Two separate objects created when the type is first used. The setters are public, so a
        /// producer may fill them in place or swap in new objects, and a reader holding an old
        /// reference will not see a swap.
        /// </summary>
        public static SoilPressureResult SoilPressureServiceResult { get; set; } = new SoilPressureResult();
        public static SoilPressureResult SoilPressureUltimateResult { get; set; } = new SoilPressureResult();

        /// <summary>
        /// Besides the image bytes, which are null until assigned, this class repeats the members
        /// found in Sliding. The two sets are separate storage, so a value written through one is
        /// not seen through the other.
        /// </summary>
        public static class DrawingDisplay
        {
            public static byte[] Footing2DSection { get; set; }
            public static byte[] Footing2DRebar { get; set; }
            public static byte[] Footing3DSection { get; set; }
            public static double SlidingResistingForce { get; set; }
            /// <summary>
            /// The string members start as "0" so a display shows zero before a run writes them; a
            /// reader that needs a number must parse the text.
            /// </summary>
            public static string Kp { get; set; } = "0";
            public static string PresMidDepth { get; set; } = "0";
            public static string PassiveX { get; set; } = "0";
            public static string PassiveY { get; set; } = "0";
            public static string FricForce { get; set; } = "0";
            public static string RatioSlidex { get; set; } = "0";
            public static string RatioSlidey { get; set; } = "0";
            public static string SlidingRemark { get; set; } = "0";
        }

        /// <summary>
        /// Passive force and ratio are kept per direction, X and Y, as text, while
        /// SlidingResistingForce alone is a double starting at 0.
        /// </summary>
        public static class Sliding
        {
            public static double SlidingResistingForce { get; set; } = 0;
            public static string Kp { get; set; } = "0";
            public static string PresMidDepth { get; set; } = "0";
            public static string PassiveX { get; set; } = "0";
            public static string PassiveY { get; set; } = "0";
            public static string FricForce { get; set; } = "0";
            public static string RatioSlidex { get; set; } = "0";
            public static string RatioSlidey { get; set; } = "0";
            public static string SlidingRemark { get; set; } = "0";
        }

        public static class SoilPressureService
        {
            public static double ModifiedAxialLoad { get; set; }
            public static double FootingArea { get; set; }
            /// <summary>
            /// Section values, load positions, eccentricities and corner pressures are stored as
            /// given; no relation among them is enforced here.
            /// </summary>
            public static double Sx { get; set; }
            public static double Sy { get; set; }
            public static double Xp { get; set; }
            public static double Yp { get; set; }
            public static double Xecc { get; set; }
            public static double Yecc { get; set; }
            public static double FootingX1 { get; set; }
            public static double FootingX2 { get; set; }
            public static double FootingY1 { get; set; }
            public static double FootingY2 { get; set; }
            public static double PressureCorner1 { get; set; }
            public static double PressureCorner2 { get; set; }
            public static double PressureCorner3 { get; set; }
            public static double PressureCorner4 { get; set; }
            public static double PressureEffectiveArea { get; set; }
            public static double SoilPressRatio { get; set; }
            public static double SoilPressMax { get; set; }
            /// <summary>
            /// These two start as the text "0", not null or empty.
            /// </summary>
            public static string FootingCase { get; set; } = "0";
            public static string SoilPressRemark { get; set; } = "0";
            /// <summary>
            /// Typed short, so they hold only whole numbers from -32768 to 32767; a producer with a
            /// double value must convert it before assigning.
            /// </summary>
            public static short ShortMaximumStress { get; set; }
            public static short ShortMinimumStress { get; set; }
            public static double Total_MomentX { get; set; }
            public static double Total_Resisting_MomentX { get; set; }
            public static double Total_MomentY { get; set; }
            public static double Total_Resisting_MomentY { get; set; }
        }

        /// <summary>
        /// Holds a subset of the service members: no footing extents, effective area, ratio,
        /// maximum, remark or short stresses.
        /// </summary>
        public static class SoilPressureUltimate
        {
            public static double ModifiedAxialLoad { get; set; }
            public static double FootingArea { get; set; }
            public static double Sx { get; set; }
            public static double Sy { get; set; }
            public static double Xp { get; set; }
            public static double Yp { get; set; }
            public static double Xecc { get; set; }
            public static double Yecc { get; set; }
            public static double PressureCorner1 { get; set; }
            public static double PressureCorner2 { get; set; }
            public static double PressureCorner3 { get; set; }
            public static double PressureCorner4 { get; set; }
            public static double Total_MomentX { get; set; }
            public static double Total_Resisting_MomentX { get; set; }
            public static double Total_MomentY { get; set; }
            public static double Total_Resisting_MomentY { get; set; }
        }

        /// <summary>
        /// One shared Remark covers both directions, while each direction keeps its own left and
        /// right Vu, Vc and Ratio.
        /// </summary>
        public static class WideBeamShear
        {
            public static class AlongX
            {
                public static double VuLeft { get; set; }
                public static double VuRight { get; set; }
                public static double Vc { get; set; }
                public static double Ratio { get; set; }
            }

            public static class AlongY
            {
                public static double VuLeft { get; set; }
                public static double VuRight { get; set; }
                public static double Vc { get; set; }
                public static double Ratio { get; set; }
            }
            public static string Remark { get; set; } = "0";
        }


        /// <summary>
        /// A flat set of punching-shear terms. Vca, Vcb and Vcc sit next to Vcmin, and this class
        /// does not compute the minimum itself. Only VcRemark has a non-null default, the text "0".
        /// </summary>
        public static class PunchingShear
        {
            public static double Pa { get; set; }
            public static double Pb { get; set; }
            public static double Pc { get; set; }
            public static double Pd { get; set; }
            public static double PAve { get; set; }
            public static double Beta { get; set; }
            public static double B1 { get; set; }
            public static double B2 { get; set; }
            public static double CriticalArea { get; set; }
            public static double Bo { get; set; }
            public static double As { get; set; }
            public static double Jc1 { get; set; }
            public static double Jc2 { get; set; }
            public static double ResultForce { get; set; }
            public static double DesignShear { get; set; }
            public static double Yfx { get; set; }
            public static double Yfy { get; set; }
            public static double Yv_x { get; set; }
            public static double Yv_y { get; set; }
            public static double Vu { get; set; }
            public static double ΦVu { get; set; }
            public static double Vca { get; set; }
            public static double Vcb { get; set; }
            public static double Vcc { get; set; }
            public static double Vcmin { get; set; }
            public static double VcRatio { get; set; }
            public static string VcRemark { get; set; } = "0";
        }

        public static class FEAAnalysis
        {
            /// <summary>
            /// Each list starts with one element, 0, rather than empty, so a reader gets a
            /// one-point series before any run. There is no clear method here, so a producer that
            /// appends without first clearing keeps that leading 0 at index 0.
            /// </summary>
            public static List<double> ShadingDataValue = new List<double> { 0 };
            public static List<double> LengthArrayDataX = new List<double> { 0 };
            public static List<double> LengthDataX = new List<double> { 0 };
            public static List<double> MomentDataX = new List<double> { 0 };
            public static List<double> ShearDataX = new List<double> { 0 };


            public static List<double> LengthArrayDataY = new List<double> { 0 };
            public static List<double> LengthDataY = new List<double> { 0 };
            public static List<double> MomentDataY = new List<double> { 0 };
            public static List<double> ShearDataY = new List<double> { 0 };
        }

        /// <summary>
        /// Instance counterpart of SoilPressureService, member for member with the same defaults,
        /// so service and ultimate results can be held as two objects of one type.
        /// </summary>
        public class SoilPressureResult
        {
            public double ModifiedAxialLoad { get; set; }
            public double FootingArea { get; set; }
            public double Sx { get; set; }
            public double Sy { get; set; }
            public double Xp { get; set; }
            public double Yp { get; set; }
            public double Xecc { get; set; }
            public double Yecc { get; set; }
            public double FootingX1 { get; set; }
            public double FootingX2 { get; set; }
            public double FootingY1 { get; set; }
            public double FootingY2 { get; set; }
            public double PressureCorner1 { get; set; }
            public double PressureCorner2 { get; set; }
            public double PressureCorner3 { get; set; }
            public double PressureCorner4 { get; set; }
            public double PressureEffectiveArea { get; set; }
            public double SoilPressRatio { get; set; }
            public double SoilPressMax { get; set; }
            public string FootingCase { get; set; } = "0";
            public string SoilPressRemark { get; set; } = "0";
            public short ShortMaximumStress { get; set; }
            public short ShortMinimumStress { get; set; }
            public double Total_MomentX { get; set; }
            public double Total_Resisting_MomentX { get; set; }
            public double Total_MomentY { get; set; }
            public double Total_Resisting_MomentY { get; set; }
        }

        /// <summary>
        /// All overturning and resisting values are text. TotalOM, TotalRM and RatioRM_OM are set
        /// by the producer, not summed or divided here, and a reader wanting numbers must parse
        /// them.
        /// </summary>
        public static class Stability
        {
            public static class AlongX
            {
                public static string MomentOM { get; set; } = "0";
                public static string ShearOM { get; set; } = "0";
                public static string TotalOM { get; set; } = "0";
                public static string WeightRM { get; set; } = "0";
                public static string SoilWeightRM { get; set; } = "0";
                public static string BouyancyRM { get; set; } = "0";
                public static string AxialRM { get; set; } = "0";
                public static string TotalRM { get; set; } = "0";
                public static string RatioRM_OM { get; set; } = "0";
                public static string RemarkRM_OM { get; set; } = "0";
            }

            public static class AlongY
            {
                public static string MomentOM { get; set; } = "0";
                public static string ShearOM { get; set; } = "0";
                public static string TotalOM { get; set; } = "0";
                public static string WeightRM { get; set; } = "0";
                public static string SoilWeightRM { get; set; } = "0";
                public static string BouyancyRM { get; set; } = "0";
                public static string AxialRM { get; set; } = "0";
                public static string TotalRM { get; set; } = "0";
                public static string RatioRM_OM { get; set; } = "0";
                public static string RemarkRM_OM { get; set; } = "0";
            }
        }

        /// <summary>
        /// Per-direction flexure results. Number is a double, so a bar count can hold a fraction
        /// unless the producer rounds it, and Remark starts as the text "0".
        /// </summary>
        public static class ReinforcementDesign
        {
            public static class AlongX
            {
                public static double UltimateMoment { get; set; }
                public static double Ru { get; set; }
                public static double Rho { get; set; }
                public static double RhoReq { get; set; }
                public static double RhoMin { get; set; }
                public static double RhoUse { get; set; }
                public static double SteelArea { get; set; }
                public static double Number { get; set; }
                public static double Spacing { get; set; }
                public static double Ratio { get; set; }
                public static string Remark { get; set; } = "0";
            }

            public static class AlongY
            {
                public static double UltimateMoment { get; set; }
                public static double Ru { get; set; }
                public static double Rho { get; set; }
                public static double RhoReq { get; set; }
                public static double RhoMin { get; set; }
                public static double RhoUse { get; set; }
                public static double SteelArea { get; set; }
                public static double Number { get; set; }
                public static double Spacing { get; set; }
                public static double Ratio { get; set; }
                public static string Remark { get; set; } = "0";
            }
        }
    }
}
