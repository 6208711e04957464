/*
 * Holds the results of a beam design calculation as process-wide static state, together with a few
 * descriptive defaults, so any code can read or overwrite them without passing an object around.
 * Values are grouped by span position (Left, Middle, Right) and face (Top, Bottom) through nested
 * static classes, giving paths such as FlexturalResult.Middle.Bottom.rhoUsed. The file has no
 * methods, so it computes and checks nothing. Only one set of results exists at a time, and each
 * write replaces what every other reader sees. Unassigned doubles read 0, and unassigned strings,
 * arrays and lists read null.
 */
using TalroNix.Common.GraphicsData;
using System;
using System.Collections.Generic;

namespace TalroNix.ResultClassStructure
{
    /// <summary>
    /// The class itself is not static, but every member is, so an instance carries no data of its
    /// own and all access goes through the type name.
    /// </summary>
    public class BeamCalculationResult
    {
        /// <summary>
        /// These three descriptive strings start with defaults, and a setter changes the value for
        /// every later reader in the process.
        /// </summary>
        public static string CodeReference { get; set; } = "ACI318-14";
        public static string ExposureCondition { get; set; } = "Dry Air or with Protective Membrane/ Coating";
        public static string SMRFCondition { get; set; } = "SMRF";

        /// <summary>
        /// NumberofRow starts at 100 and Counter at 1; nothing in this file changes either one or
        /// links them.
        /// </summary>
        public static int NumberofRow { get; set; } = 100;
        public static int Counter { get; set; } = 1;

        /// <summary>
        /// RemarkStatus starts as an empty string rather than null, so string operations on it do
        /// not throw before it is first set.
        /// </summary>
        public static string RemarkStatus { get; set; } = "";
        
        /// <summary>
        /// ShearLegs defaults to 2 until a caller overrides it.
        /// </summary>
        public static int ShearLegs { get; set; } = 2;

        public static string StirrupMark { get; set; } = "";
        public static string WebMark { get; set; } = "";

        /// <summary>
        /// Both factors default to 16.0 but are separate properties, so changing one leaves the
        /// other as it was.
        /// </summary>
        public static double BeamCodeFactor { get; set; } = 16.0;
        public static double BeamCrackFactor { get; set; } = 16.0;

        /// <summary>
        /// These two start at zero and keep whatever was last written, so a later beam can see an
        /// earlier beam's values unless they are reset.
        /// </summary>
        public static double ResultMaxRhoAllBeam { get; set; } = 0;
        public static double ResultRebarAllBeam { get; set; } = 0;
        
        /// <summary>
        /// These six remarks start as null. Each singular and plural pair, such as
        /// MinimumDepthRemarks and MinimumDepthRemark, is separate storage, so writing one does not
        /// update the other.
        /// </summary>
        public static string MinimumDepthRemarks { get; set; }
        public static string MinimumDepthRemark { get; set; }
        public static string LengthLimitsRemark { get; set; }
        public static string MinimumClearSpanRemark { get; set; }
        public static string MinimumWidthRemarks { get; set; }
        public static string MinimumWidthRemark { get; set; }

        /// <summary>
        /// FrameCeLoadCombo is null until assigned, and this file fixes no length for the array.
        /// </summary>
        public static string[] FrameCeLoadCombo { get; set; }
        /// <summary>
        /// Moment holds one double for each of the six position and face combinations, and each one
        /// reads 0 until it is set.
        /// </summary>
        public static class Moment
        {
            public static class Left
            {
                public static double Top { get; set; }
                public static double Bottom { get; set; }
            }
            public static class Middle
            {
                public static double Top { get; set; }
                public static double Bottom { get; set; }
            }
            public static class Right
            {
                public static double Top { get; set; }
                public static double Bottom { get; set; }
            }
        }
        /// <summary>
        /// Ratio uses the same six-slot layout as Moment, but nothing here derives it from Moment,
        /// so the two only agree if callers write both.
        /// </summary>
        public static class Ratio
        {
            public static class Left
            {
                public static double Top { get; set; }
                public static double Bottom { get; set; }
            }
            public static class Middle
            {
                public static double Top { get; set; }
                public static double Bottom { get; set; }
            }
            public static class Right
            {
                public static double Top { get; set; }
                public static double Bottom { get; set; }
            }
        }
        /// <summary>
        /// Plotting lists are null until a caller assigns a list, so calling Add on them first
        /// throws. AlongX and AlongY are independent of each other.
        /// </summary>
        public static class Plotting
        {
            public static class AlongX
            {
                public static System.Collections.Generic.List<Double> NegativeMoment { get; set; }
                public static System.Collections.Generic.List<Double> PositiveMoment { get; set; }
            }

            public static class AlongY
            {
                public static System.Collections.Generic.List<Double> NegativeMoment { get; set; }
                public static System.Collections.Generic.List<Double> PositiveMoment { get; set; }
            }
        }
     
        /// <summary>
        /// FlexturalResult repeats the same twelve members in six nested classes. A member added to
        /// one block must be added to all six to keep access uniform across positions and faces.
        /// </summary>
        public static class FlexturalResult
        {
            public static class Left
            {
                /// <summary>
                /// In each block the remark string starts null and every double starts at 0 until
                /// the calculation writes it.
                /// </summary>
                public static class Top
                {
                    public static double moment { get; set; }
                    public static double beta { get; set; }
                    public static string remark { get; set; }
                    public static double rhoMax { get; set; }
                    public static double rhoMin { get; set; }
                    public static double rhoUsed { get; set; }
                    public static double reductionFactor { get; set; }
                    public static double neutralAxisDepth { get; set; }
                    public static double depthStressBlock { get; set; }
                    public static double tensileStrain { get; set; }
                    public static double ultimateMomentCapacity { get; set; }
                    /// <summary>
                    /// momentRatio is stored apart from Ratio.Left.Top, and nothing in this file
                    /// keeps the two equal.
                    /// </summary>
                    public static double momentRatio { get; set; }
                }
                public static class Bottom
                {
                    public static double moment { get; set; }
                    public static double beta { get; set; }
                    public static string remark { get; set; }
                    public static double rhoMax { get; set; }
                    public static double rhoMin { get; set; }
                    public static double rhoUsed { get; set; }
                    public static double reductionFactor { get; set; }
                    public static double neutralAxisDepth { get; set; }
                    public static double depthStressBlock { get; set; }
                    public static double tensileStrain { get; set; }
                    public static double ultimateMomentCapacity { get; set; }
                    public static double momentRatio { get; set; }
                }
            }

            /// <summary>
            /// The Middle blocks mirror Left exactly, with their own separate storage.
            /// </summary>
            public static class Middle
            {
                public static class Top
                {
                    public static double moment { get; set; }
                    public static double beta { get; set; }
                    public static string remark { get; set; }
                    public static double rhoMax { get; set; }
                    public static double rhoMin { get; set; }
                    public static double rhoUsed { get; set; }
                    public static double reductionFactor { get; set; }
                    public static double neutralAxisDepth { get; set; }
                    public static double depthStressBlock { get; set; }
                    public static double tensileStrain { get; set; }
                    public static double ultimateMomentCapacity { get; set; }
                    public static double momentRatio { get; set; }
                }
                public static class Bottom
                {
                    public static double moment { get; set; }
                    public static double beta { get; set; }
                    public static string remark { get; set; }
                    public static double rhoMax { get; set; }
                    public static double rhoMin { get; set; }
                    public static double rhoUsed { get; set; }
                    public static double reductionFactor { get; set; }
                    public static double neutralAxisDepth { get; set; }
                    public static double depthStressBlock { get; set; }
                    public static double tensileStrain { get; set; }
                    public static double ultimateMomentCapacity { get; set; }
                    public static double momentRatio { get; set; }
                }
            }
            /// <summary>
            /// The Right blocks complete the six combinations in the same shape as Left and Middle.
            /// </summary>
            public static class Right
            {
                public static class Top
                {
                    public static double moment { get; set; }
                    public static double beta { get; set; }
                    public static string remark { get; set; }
                    public static double rhoMax { get; set; }
                    public static double rhoMin { get; set; }
                    public static double rhoUsed { get; set; }
                    public static double reductionFactor { get; set; }
                    public static double neutralAxisDepth { get; set; }
                    public static double depthStressBlock { get; set; }
                    public static double tensileStrain { get; set; }
                    public static double ultimateMomentCapacity { get; set; }
                    public static double momentRatio { get; set; }
                }
                public static class Bottom
                {
                    public static double moment { get; set; }
                    public static double beta { get; set; }
                    public static string remark { get; set; }
                    public static double rhoMax { get; set; }
                    public static double rhoMin { get; set; }
                    public static double rhoUsed { get; set; }
                    public static double reductionFactor { get; set; }
                    public static double neutralAxisDepth { get; set; }
                    public static double depthStressBlock { get; set; }
                    public static double tensileStrain { get; set; }
                    public static double ultimateMomentCapacity { get; set; }
                    public static double momentRatio { get; set; }
                }
            }
        }
    }
}
