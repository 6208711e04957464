/*
 * Holds steel member design values as process-wide static properties, grouped into nested static
 * classes: one for allowable stress design, and one for load and resistance factor design covering
 * section properties, intermediate outputs, summary results and remark values. Nothing here
 * computes anything; code that uses these classes assigns each property and reads it back later.
 * Every reader sees the last value written, whichever SteelDisplayResult instance it holds, or
 * none. Values persist until overwritten, so a design pass that skips a property leaves the
 * previous pass's value visible. Writes are in no enforced order and concurrent access is not
 * guarded.
 */
namespace TalroNix.ResultClassStructure
{
    /// <summary>
    /// Instances carry no state of their own, because every property lives in a nested static
    /// class.
    /// </summary>
    public class SteelDisplayResult
    {
        

        /// <summary>
        /// Does nothing, so creating an instance neither resets nor initializes any stored value.
        /// </summary>
        public SteelDisplayResult()
        {
        }

        /// <summary>
        /// None of these properties has an initializer, so before the first write each double reads
        /// 0 and Result reads null.
        /// </summary>
        public static class ASDDesign
        {
            public static string Result { get; set; }
            
            public static double rx { get; set; }
            public static double klrx { get; set; }
            public static double ry { get; set; }
            public static double klry { get; set; }
            public static double Cc { get; set; }
            public static double Fs { get; set; }
            public static double Fa { get; set; }
            public static double Fa1 { get; set; }
            public static double FT { get; set; }

            

        }

        /// <summary>
        /// Groups four independent static stores, and writing to one class never updates another.
        /// </summary>
        public static class LRFDDesign
        {
            /// <summary>
            /// Area, Sx, Sy, Ix, Iy and Rx start at 1.0, while Ry and every property after it start
            /// at 0. A read before any assignment therefore returns these defaults rather than a
            /// section's values.
            /// </summary>
            public static class WBeamSectionProperties
            {
                public static double Area { get; set; } = 1.0;
                public static double Sx { get; set; } = 1.0;
                public static double Sy { get; set; } = 1.0;
                public static double Ix { get; set; } = 1.0;
                public static double Iy { get; set; } = 1.0;
                public static double Rx { get; set; } = 1.0;
                public static double Ry { get; set; } = 0;
                public static double M { get; set; } = 0;
                public static double W { get; set; } = 0;
                public static double Zx { get; set; } = 0;
                public static double Zy { get; set; } = 0;
                public static double Jx { get; set; } = 0;
                public static double Ho { get; set; } = 0;
                public static double Cw { get; set; } = 0;
                public static double Rts { get; set; } = 0;
            }
            /// <summary>
            /// Holds intermediate and final values of one pass side by side, but none is derived
            /// here. Mn_LTB, Fcr_axial and the Ratio_ properties keep whatever was last assigned,
            /// even if their component values change later.
            /// </summary>
            public static class WBeamOutput
            {
                public static double Lambda_w { get; set; } = 0;
                public static double Lambda_wa { get; set; } = 0;
                public static double Lambda_rw { get; set; } = 0;
                /// <summary>
                /// Starts as the text "0.00" rather than null, so a display that reads it before
                /// any design still gets a string.
                /// </summary>
                public static string Compactness1 { get; set; } = "0.00";

                public static double K_c { get; set; } = 0;
                public static double Mn_flb1 { get; set; } = 0;
                public static double P_e1 { get; set; } = 0;
                public static double Alpha { get; set; } = 0;
                public static double B1x { get; set; } = 0;
                public static double Mrx { get; set; } = 0;
                public static double Mp { get; set; } = 0;
                public static double Mn_flb2 { get; set; } = 0;
                public static double Lp { get; set; } = 0;
                public static double Lr { get; set; } = 0;
                public static double Fcr_ltb { get; set; } = 0;

                public static double Mn_ltb1 { get; set; } = 0;
                public static double Mn_ltb2 { get; set; } = 0;
                public static double Mn_LTB { get; set; } = 0;
                public static double Mn_flb { get; set; } = 0;

                public static double Mcx { get; set; } = 0;
                public static double PhiMcx { get; set; } = 0;
                public static double Ratio_XMoment { get; set; } = 0;
                public static double Mpy1 { get; set; } = 0;
                public static double Mpy2 { get; set; } = 0;
                public static double Mpy { get; set; } = 0;
                public static double PhiMpy { get; set; } = 0;
                public static double Ratio_YMoment { get; set; } = 0;
                public static double SL_x { get; set; } = 0;
                public static double SL_z { get; set; } = 0;
                /// <summary>
                /// Like Compactness1, this defaults to the text "0.00", not a classification word.
                /// </summary>
                public static string Slender { get; set; } = "0.00";
                public static double Lamda_e { get; set; } = 0;

                public static double Lamda_s { get; set; } = 0;
                public static double Fe { get; set; } = 0;
                public static double Fcr_axial1 { get; set; } = 0;
                public static double Fcr_axial2 { get; set; } = 0;
                public static double Fcr_axial { get; set; } = 0;
                public static double Pn { get; set; } = 0;
                public static double PhiPn { get; set; } = 0;
                public static double Ratio_axial { get; set; } = 0;
                /// <summary>
                /// Stored separately from Ratio_XMoment, Ratio_YMoment and Ratio_axial, so changing
                /// those does not change this value.
                /// </summary>
                public static double Ratio_combined { get; set; } = 0;
                public static double Pn_YieldStrength { get; set; } = 0;
                public static double Pn_RuptureStrength { get; set; } = 0;

            }

            /// <summary>
            /// Has no initializers: Section reads null and every double reads 0 until assigned.
            /// </summary>
            public static class WBeamResults
            {
                public static string Section { get; set; }
                public static double Depth { get; set; }
                public static double Bf { get; set; }
                public static double tf { get; set; }
                public static double tw { get; set; }
                public static double Ratio { get; set; } 
                /// <summary>
                /// The upper and lower ratio, depth and flange width values are independent
                /// properties, and nothing here keeps a lower value below its upper counterpart.
                /// </summary>
                public static double UpperRatio { get; set; }
                public static double LowerRatio { get; set; }
                public static double UpperDepth { get; set; }
                public static double LowerDepth { get; set; }
                public static double UpperBf { get; set; }
                public static double LowerBf { get; set; }

            }

            /// <summary>
            /// Uses names parallel to WBeamOutput with a Result_ prefix but is separate storage, so
            /// values appear here only when assigned here.
            /// </summary>
            public static class WBeamRemark
            {
                /// <summary>
                /// These three start at 1 and Result_Compactness starts at "Compact", while the
                /// remaining doubles start at 0 and the remaining strings at null.
                /// </summary>
                public static double Result_Lambda { get; set; } = 1;
                public static double Result_Lambda_pf { get; set; } = 1;
                public static double Result_Lambda_rf { get; set; } = 1;
                public static string Result_Compactness { get; set; } = "Compact";
                public static double Result_Lambda_w { get; set; } 
                public static double Result_Lambda_wa { get; set; }
                public static double Result_Lambda_rw { get; set; }
                public static string Result_Compactness1 { get; set; }

                public static double Result_k_c { get; set; }
                public static double Result_Mn_flb1 { get; set; }
                public static double Result_P_e1 { get; set; }
                public static double Result_Mp { get; set; }
                public static double Result_Mn_flb2 { get; set; }
                public static double Result_Lp { get; set; }
                public static double Result_Lr { get; set; }
                public static double Result_Fcr_ltb { get; set; }
                public static double Result_Mn_ltb1 { get; set; }
                public static double Result_Mn_ltb2 { get; set; }

                public static double Result_Mcx { get; set; }
                public static double Result_phiMcx { get; set; }
                public static double Result_Mpy { get; set; }
                public static double Result_phiMpy { get; set; }
                public static double Result_ { get; set; }
                public static double Result_SL_x { get; set; }
                public static double Result_SL_z { get; set; }
                /// <summary>
                /// Has no initializer, so unlike Slender in WBeamOutput it reads null until
                /// assigned.
                /// </summary>
                public static string Result_Slender { get; set; }
                public static double Result_Lamda_e { get; set; }

                public static double Result_Lamda_s { get; set; }
                public static double Result_Fe { get; set; }
                public static double Result_Fcr_axial1 { get; set; }
                public static double Result_Fcr_axial2 { get; set; }
                public static double Result_Pn { get; set; }
                public static double Result_phiPn { get; set; }
                /// <summary>
                /// Kept apart from the other Result_ values and not recomputed when they change.
                /// </summary>
                public static double Result_Ratiocombined { get; set; }

            }
        }
    }
}
