/*
 * Holds the values named for a strap footing's drawings, analysis diagrams, shear checks, soil
 * pressure and stability checks. They are static members of nested static classes, and the file
 * has no methods or logic of its own. Code that computes a result writes it here, and display code
 * reads it back through the same class path, so the members act as one store shared by every
 * caller in the process. Nothing resets them, so each value stays as last written until it is
 * overwritten. A later run that skips a member leaves the earlier run's value in place. Exterior
 * and Interior classes repeat the same member names but are separate storage.
 */
namespace TalroNix.ResultClassStructure
{
    /// <summary>
    /// The outer class declares no members of its own. Every value sits in a nested static class,
    /// so an instance of it carries no data.
    /// </summary>
    public class FootingStrapDisplayResult
    {
        /// <summary>
        /// The image byte arrays start null, and nothing in this class fills them, so readers have
        /// to handle null until a drawing is stored.
        /// </summary>
        public static class DrawingDisplay
        {
            public static byte[] Footing2DSection { get; set; } = null;

            public static byte[] Footing2DRebar { get; set; } = null;

            public static byte[] Footing3DSection { get; set; } = null;
        }

        /// <summary>
        /// Diagram data is kept in public List fields rather than properties. Callers can change
        /// the contents and can also replace a whole list, and code that holds a reference to a
        /// replaced list keeps seeing the old one.
        /// </summary>
        public static class FEAAnalysis
        {
            /// <summary>
            /// Starts empty, like every list in this class. Nothing here gives any list a length or
            /// keeps two lists the same length.
            /// </summary>
            public static System.Collections.Generic.List<double> ShadingDataValue = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthArrayData = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthData = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> MomentData = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> ShearData = new System.Collections.Generic.List<double>();

            /// <summary>
            /// Column1, Column2, X and Y each repeat the four names of the unsuffixed set
            /// (LengthArrayData, LengthData, MomentData, ShearData). That gives five sets of four
            /// lists, and no two lists share storage.
            /// </summary>
            public static System.Collections.Generic.List<double> LengthArrayDataColumn1 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthDataColumn1 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> MomentDataColumn1 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> ShearDataColumn1 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthArrayDataColumn2 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthDataColumn2 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> MomentDataColumn2 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> ShearDataColumn2 = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthArrayDataX = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthDataX = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> MomentDataX = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> ShearDataX = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthArrayDataY = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> LengthDataY = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> MomentDataY = new System.Collections.Generic.List<double>();

            public static System.Collections.Generic.List<double> ShearDataY = new System.Collections.Generic.List<double>();

            /// <summary>
            /// Five Location_Moment doubles, A to E, start at 0.00, while the string lists below
            /// have eight result sets, A to H; nothing in this class relates the two counts.
            /// </summary>
            public static double Location_MomentA { get; set; } = 0.00;

            public static double Location_MomentB { get; set; } = 0.00;

            public static double Location_MomentC { get; set; } = 0.00;

            public static double Location_MomentD { get; set; } = 0.00;

            public static double Location_MomentE { get; set; } = 0.00;

            /// <summary>
            /// Labels and results are stored as strings, so readers get text rather than numbers
            /// and would have to parse it to compute with it.
            /// </summary>
            public static System.Collections.Generic.List<string> MomentLabel = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentAResult = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentBResult = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentCResult = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentDResult = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentEResult = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentFResult = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentGResult = new System.Collections.Generic.List<string>();

            public static System.Collections.Generic.List<string> MomentHResult = new System.Collections.Generic.List<string>();
        }

        /// <summary>
        /// MaximumShear, Capacity, Ratio and Remark appear here and again inside WideBeamShear and
        /// PunchingShear under the same names. Each is its own static property, so writing one
        /// level does not change the others.
        /// </summary>
        public static class ShearDesign
        {
            public static double MaximumShear { get; set; } = 0.00;

            public static double Capacity { get; set; } = 0.00;

            public static double Ratio { get; set; } = 0.00;

            /// <summary>
            /// Remark strings have no initializer and start null, while every double in this file
            /// starts at zero.
            /// </summary>
            public static string Remark { get; set; }

            /// <summary>
            /// ShearAll, ExteriorRatio and InteriorRatio are plain stored values; nothing here
            /// derives them from the Exterior or Interior ratios further down.
            /// </summary>
            public static double ShearAll { get; set; } = 0.00;

            public static double ExteriorRatio { get; set; } = 0.00;

            public static double InteriorRatio { get; set; } = 0.00;

            /// <summary>
            /// WideBeamShear keeps summary values at its own level and per-side values in Exterior
            /// and Interior. The summary is not computed from the sides in this code, so a writer
            /// has to set both.
            /// </summary>
            public static class WideBeamShear
            {
                public static double UltimateMaxStress { get; set; } = 0.00;

                public static double AbsoluteMaximumStress { get; set; } = 0.00;

                public static double WideStressRatio { get; set; } = 0.00;

                public static string WideStressRemark { get; set; }

                public static double MaximumShear { get; set; } = 0.00;

                public static double Capacity { get; set; } = 0.00;

                public static double Ratio { get; set; } = 0.00;

                public static string Remark { get; set; }

                /// <summary>
                /// Exterior and Interior share member names, so code that reads both sides the same
                /// way depends on the two classes keeping the same shape.
                /// </summary>
                public static class Exterior
                {
                    public static double StartVu { get; set; } = 0.00;

                    public static double EndVu { get; set; } = 0.00;

                    public static double StartShearStress { get; set; } = 0.00;

                    public static double EndShearStress { get; set; } = 0.00;

                    public static double AbsoluteMaximumStress { get; set; } = 0.00;

                    public static double Ratio { get; set; } = 0.00;

                    public static string Remark { get; set; }
                }

                /// <summary>
                /// Same seven members as Exterior above, each stored apart from its Exterior
                /// counterpart.
                /// </summary>
                public static class Interior
                {
                    public static double StartVu { get; set; } = 0.00;

                    public static double EndVu { get; set; } = 0.00;

                    public static double StartShearStress { get; set; } = 0.00;

                    public static double EndShearStress { get; set; } = 0.00;

                    public static double AbsoluteMaximumStress { get; set; } = 0.00;

                    public static double Ratio { get; set; } = 0.00;

                    public static string Remark { get; set; }
                }
            }

            /// <summary>
            /// Follows the same layout as WideBeamShear: a summary set at this level, then 24
            /// per-side members in each of Exterior and Interior.
            /// </summary>
            public static class PunchingShear
            {
                public static double MaximumShear { get; set; } = 0.00;

                public static double Capacity { get; set; } = 0.00;

                public static double Ratio { get; set; } = 0.00;

                public static string Remark { get; set; }

                /// <summary>
                /// Callers reach every member here by its exact name through the static class path,
                /// so renaming one breaks each reader and writer that uses it.
                /// </summary>
                public static class Exterior
                {
                    public static double b1 { get; set; } = 0.00;

                    public static double b2 { get; set; } = 0.00;

                    public static double b0 { get; set; } = 0.00;

                    public static double Thickness { get; set; } = 0.00;

                    /// <summary>
                    /// The identifier contains the letter α, which C# accepts; callers have to
                    /// write it exactly so to reach this property.
                    /// </summary>
                    public static double αs { get; set; } = 0.00;

                    public static double CritiacalArea { get; set; } = 0.00;

                    public static double jc1 { get; set; } = 0.00;

                    public static double jc2 { get; set; } = 0.00;

                    public static double SideLeft { get; set; } = 0.00;

                    public static double SideRight { get; set; } = 0.00;

                    public static double ResultForce { get; set; } = 0.00;

                    public static double DesignShear { get; set; } = 0.00;

                    public static double MomentMx { get; set; } = 0.00;

                    public static double Gamma_f { get; set; } = 0.00;

                    public static double Gamma_v { get; set; } = 0.00;

                    public static double vu { get; set; } = 0.00;

                    public static double vnmax { get; set; } = 0.00;

                    public static double Beta { get; set; } = 0.00;

                    public static double ACI111121a { get; set; } = 0.00;

                    public static double ACI111121b { get; set; } = 0.00;

                    public static double ACI111121c { get; set; } = 0.00;

                    public static double phiVc { get; set; } = 0.00;

                    public static double Ratio { get; set; } = 0.00;

                    public static string Remark { get; set; }
                }

                /// <summary>
                /// Same 24 members as Exterior above, each stored separately from its Exterior
                /// counterpart.
                /// </summary>
                public static class Interior
                {
                    public static double b1 { get; set; } = 0.00;

                    public static double b2 { get; set; } = 0.00;

                    public static double b0 { get; set; } = 0.00;

                    public static double Thickness { get; set; } = 0.00;

                    public static double αs { get; set; } = 0.00;

                    public static double CritiacalArea { get; set; } = 0.00;

                    public static double jc1 { get; set; } = 0.00;

                    public static double jc2 { get; set; } = 0.00;

                    public static double SideLeft { get; set; } = 0.00;

                    public static double SideRight { get; set; } = 0.00;

                    public static double ResultForce { get; set; } = 0.00;

                    public static double DesignShear { get; set; } = 0.00;

                    public static double MomentMx { get; set; } = 0.00;

                    public static double Gamma_f { get; set; } = 0.00;

                    public static double Gamma_v { get; set; } = 0.00;

                    public static double vu { get; set; } = 0.00;

                    public static double vnmax { get; set; } = 0.00;

                    public static double Beta { get; set; } = 0.00;

                    public static double ACI111121a { get; set; } = 0.00;

                    public static double ACI111121b { get; set; } = 0.00;

                    public static double ACI111121c { get; set; } = 0.00;

                    public static double phiVc { get; set; } = 0.00;

                    public static double Ratio { get; set; } = 0.00;

                    public static string Remark { get; set; }
                }
            }
        }

        /// <summary>
        /// Overall values live at this level, and each side's weights, forces, ratio, remark and
        /// the Pa to Pd values live in Exterior and Interior.
        /// </summary>
        public static class SoilPressure
        {
            public static double EffectiveStrapDepth { get; set; } = 0.00;

            public static double TotalLenght { get; set; } = 0.00;

            public static double ArmFactored { get; set; } = 0.00;

            /// <summary>
            /// ManimumPressure and MaximumPressure are separate stored doubles; nothing here orders
            /// them or checks one against the other.
            /// </summary>
            public static double ManimumPressure { get; set; } = 0.00;

            public static double MaximumPressure { get; set; } = 0.00;

            public static double Ratio { get; set; } = 0.00;

            public static string Remark { get; set; }

            public static class Exterior
            {
                public static double EffectiveFootingDepth { get; set; } = 0.00;

                public static double SoilWeight { get; set; } = 0.00;

                public static double FootingWeight { get; set; } = 0.00;

                public static double ResistingForce { get; set; } = 0.00;

                public static double Forcing { get; set; } = 0.00;

                public static double MinimumForcing { get; set; } = 0.00;

                public static double Ratio { get; set; } = 0.00;

                public static string Remark { get; set; }

                /// <summary>
                /// Pa to Pd are four separate doubles rather than an array, so code that handles
                /// all four has to name each one.
                /// </summary>
                public static double Pa { get; set; } = 0.00;

                public static double Pb { get; set; } = 0.00;

                public static double Pc { get; set; } = 0.00;

                public static double Pd { get; set; } = 0.00;
            }

            /// <summary>
            /// Mirrors Exterior member for member. Values written to one side never appear on the
            /// other.
            /// </summary>
            public static class Interior
            {
                public static double EffectiveFootingDepth { get; set; } = 0.00;

                public static double SoilWeight { get; set; } = 0.00;

                public static double FootingWeight { get; set; } = 0.00;

                public static double ResistingForce { get; set; } = 0.00;

                public static double Forcing { get; set; } = 0.00;

                public static double MinimumForcing { get; set; } = 0.00;

                public static double Ratio { get; set; } = 0.00;

                public static string Remark { get; set; }

                public static double Pa { get; set; } = 0.00;

                public static double Pb { get; set; } = 0.00;

                public static double Pc { get; set; } = 0.00;

                public static double Pd { get; set; } = 0.00;
            }
        }

        /// <summary>
        /// Unlike the rest of this file, the doubles in StabilityDesign have no initializer. They
        /// still start at 0, the default for double, so readers see the same starting value as
        /// elsewhere.
        /// </summary>
        public static class StabilityDesign
        {
            public static class Sliding
            {
                public static double Kp { get; set; }

                public static double PressureMidDepth { get; set; }

                public static double Ratio { get; set; }

                public static string Remark { get; set; }

                /// <summary>
                /// Sliding's Exterior and Interior each carry their own Ratio, and Sliding itself
                /// carries a third; all three are written independently.
                /// </summary>
                public static class Exterior
                {
                    public static double TotalMoment { get; set; }

                    public static double Passiveforce { get; set; }

                    public static double Fictionforce { get; set; }

                    public static double Resistingforce { get; set; }

                    public static double Forcing { get; set; }

                    public static double MinimumForcing { get; set; }

                    public static double Ratio { get; set; }
                }

                public static class Interior
                {
                    public static double TotalMoment { get; set; }

                    public static double Passiveforce { get; set; }

                    public static double Fictionforce { get; set; }

                    public static double Resistingforce { get; set; }

                    public static double Forcing { get; set; }

                    public static double MinimumForcing { get; set; }

                    public static double Ratio { get; set; }
                }
            }

            /// <summary>
            /// TotalOverturningMoment, TotalResistingMoment and Ratio are stored values; nothing
            /// here sums or divides the moments above them, so a writer has to keep them
            /// consistent.
            /// </summary>
            public static class Overturning
            {
                public static double ExteriorMoment { get; set; } = 0.00;

                public static double InteriorMoment { get; set; } = 0.00;

                public static double FootingMoment { get; set; } = 0.00;

                public static double SoilMoment { get; set; } = 0.00;

                public static double TotalOverturningMoment { get; set; } = 0.00;

                public static double TotalResistingMoment { get; set; } = 0.00;

                public static double Ratio { get; set; } = 0.00;

                public static string Remark { get; set; }
            }
        }
    }
}
