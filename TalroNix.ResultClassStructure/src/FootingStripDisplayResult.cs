/*
 * Holds a strip footing's named result values as static properties and fields, plus one static
 * FEAAnalysis instance that holds the diagram lists, with no logic of its own. Calculation code
 * writes these members and display code reads them through the class name. Every caller therefore
 * shares one copy, and each member keeps its last value until it is overwritten. Most strings
 * start as "0" rather than null, and the lists start with placeholder entries, so readers get a
 * value even before any result is stored.
 */
using System.Collections.Generic;
using TalroNix.Common.GraphicsData;

namespace TalroNix.ResultClassStructure
{
    public class FootingStripDisplayResult
    {
        /// <summary>
        /// Holds an instance of the nested FEAAnalysis class. Assigning a new FEAAnalysis returns
        /// every diagram list to its starting placeholders at once, whereas clearing a list leaves
        /// it empty.
        /// </summary>
        public static FootingStripDisplayResult.FEAAnalysis FEA { get; set; } = new FootingStripDisplayResult.FEAAnalysis();

        /// <summary>
        /// Starts with a single 0.000 entry, unlike the strap footing's shading list, which starts
        /// empty, so index 0 can be read here before data is added.
        /// </summary>
        public static List<double> ShadingDataValue = new List<double> { 0.000 };

        public static double ServiceShearOM_X { get; set; } = 0.00;

        public static double ServiceTotalOM_X { get; set; } = 0.00;

        public static double FootingWeight { get; set; } = 0.00;

        public static double Arm_ResistingX { get; set; } = 0.00;

        public static double FootingWeightRM_X { get; set; } = 0.00;

        public static double SoilCoverWeight { get; set; } = 0.00;

        public static double SoilCoverWeightRM_X { get; set; } = 0.00;

        public static double Bouyancy { get; set; } = 0.00;

        public static double BouyancyRM_X { get; set; } = 0.00;

        public static double AxialRM_X { get; set; } = 0.00;

        public static double ServiceTotalRM_X { get; set; } = 0.00;

        public static double ServiceRatioRM_OM_X { get; set; } = 0.00;

        /// <summary>
        /// Strings here start as "0" rather than null, so they can be displayed without a null
        /// check until a result replaces them.
        /// </summary>
        public static string ServiceRemarkRM_OM_X { get; set; } = "0";

        public static double ServiceFootingX1 { get; set; } = 0.00;

        public static double ServiceFootingX2 { get; set; } = 0.00;

        public static double ServiceFootingY1 { get; set; } = 0.00;

        public static double ServiceFootingY2 { get; set; } = 0.00;

        public static double ServicePressureCorner1 { get; set; } = 0.00;

        public static double ServicePressureCorner2 { get; set; } = 0.00;

        public static double ServicePressureCorner3 { get; set; } = 0.00;

        public static double ServicePressureCorner4 { get; set; } = 0.00;

        public static double SoilPressRatio { get; set; } = 0.00;

        public static double ServiceShortMaximumStress { get; set; } = 0.00;

        public static double ServiceShortMinimumStress { get; set; } = 0.00;

        public static double ExteriorPressureService { get; set; } = 0.00;

        public static double InteriorPressureService { get; set; } = 0.00;

        public static double FootingPressureWeightService { get; set; } = 0.00;

        public static double SoilPressureWeightService { get; set; } = 0.00;

        public static double ExteriorSoilPressRatio { get; set; } = 0.00;

        public static double InteriorSoilPressRatio { get; set; } = 0.00;

        public static string ExteriorSoilPressRemark { get; set; } = "0";

        public static string InteriorSoilPressRemark { get; set; } = "0";

        public static string SoilPressureRemark { get; set; } = "0";

        public static double WideBeam_Left { get; set; } = 0.00;

        public static double WideBeam_Right { get; set; } = 0.00;

        public static double MaxWideBeam { get; set; } = 0.00;

        public static double WideBeam { get; set; } = 0.00;

        public static double WideBeamRatio { get; set; } = 0.00;

        public static string WideBeamRemark { get; set; } = "0";

        public static double ShearRatio { get; set; } = 0.00;

        /// <summary>
        /// A separate class from the strap footing's DrawingDisplay despite the shared name. Its
        /// byte arrays start null, and its other members start at 0.00 or "0".
        /// </summary>
        public static class DrawingDisplay
        {
            public static byte[] Footing2DSection { get; set; }

            public static byte[] Footing2DRebar { get; set; }

            public static byte[] Footing3DSection { get; set; }

            public static double SlidingResistingForce { get; set; } = 0.00;

            /// <summary>
            /// Kp, PresMidDepth and the sliding values here are separate from the members of the
            /// Sliding class below, so writing one does not update the other. PresMidDepth is a
            /// string here but a double there.
            /// </summary>
            public static double Kp { get; set; } = 0.00;

            public static string PresMidDepth { get; set; } = "0";

            public static string PassiveX { get; set; } = "0";

            public static string PassiveY { get; set; } = "0";

            public static string FricForce { get; set; } = "0";

            public static string RatioSlidex { get; set; } = "0";

            public static string RatioSlidey { get; set; } = "0";

            public static string SlidingRemark { get; set; } = "0";
        }

        /// <summary>
        /// Not static, so these lists belong to the instance held in FEA, and each new instance
        /// gets fresh lists.
        /// </summary>
        public class FEAAnalysis
        {
            /// <summary>
            /// Each of the three string lists starts with eight "0" entries, so indices 0 to 7 can
            /// be read before results are stored; nothing here holds that count once callers add or
            /// remove entries.
            /// </summary>
            public List<string> MomentLabel = new List<string> { "0", "0", "0", "0", "0", "0", "0", "0" };

            public List<string> MomentAResult = new List<string> { "0", "0", "0", "0", "0", "0", "0", "0" };

            public List<string> MomentBResult = new List<string> { "0", "0", "0", "0", "0", "0", "0", "0" };

            /// <summary>
            /// The four numeric diagram lists each start with one 0.00 entry rather than empty.
            /// </summary>
            public List<double> LengthArrayData = new List<double> { 0.00 };

            public List<double> LengthData = new List<double> { 0.00 };

            public List<double> MomentData = new List<double> { 0.00 };

            public List<double> ShearData = new List<double> { 0.00 };
        }

        public static class Sliding
        {
            public static double SlidingResistingForce { get; set; } = 0.00;

            public static double Kp { get; set; } = 0.00;

            public static double TotalMoment { get; set; } = 0.00;

            public static double Resisting_Force { get; set; } = 0.00;

            public static double ResistForceService { get; set; } = 0.00;

            public static double PresMidDepth { get; set; } = 0.00;

            public static double PassiveForce { get; set; } = 0.00;

            public static double Fictionforce { get; set; } = 0.00;

            /// <summary>
            /// RatioSlide and SlidingRemark are stored values; nothing here derives them from the
            /// forces above.
            /// </summary>
            public static double RatioSlide { get; set; } = 0.00;

            public static string SlidingRemark { get; set; } = "0";
        }
    }
}
