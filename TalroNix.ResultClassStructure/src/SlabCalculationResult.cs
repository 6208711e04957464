/*
 * Stores a slab's named calculation results as static properties. They cover three image byte
 * arrays, coefficients, loads, moments, shear values and six numbered sets of reinforcement
 * figures. Calculation code writes them and other code reads them through the class name, so all
 * callers share one copy that keeps its last values until overwritten. Nothing here computes or
 * checks any value.
 */
namespace TalroNix.ResultClassStructure
{
    public class SlabCalculationResult
    {
        /// <summary>
        /// The three byte arrays start null, so readers have to handle a missing image until one is
        /// stored.
        /// </summary>
        public static byte[] SectionGrph { get; set; } = null;

        public static byte[] InterActionRein { get; set; } = null;

        public static byte[] StreamInterActionRein { get; set; } = null;

        public static double SlabRatio { get; set; } = 0.00;

        public static double MinimThickness { get; set; } = 0.00;

        /// <summary>
        /// The six coefficients are stored values, not looked up here, and start at 0.00 like every
        /// double in this class.
        /// </summary>
        public static double Ca_neg { get; set; } = 0.00;

        public static double Cb_neg { get; set; } = 0.00;

        public static double Ca_pos_dl { get; set; } = 0.00;

        public static double Cb_pos_dl { get; set; } = 0.00;

        public static double Ca_pos_ll { get; set; } = 0.00;

        public static double Cb_pos_ll { get; set; } = 0.00;

        /// <summary>
        /// Weights and loads are stored separately; FactoredTotalLoad is not summed here from the
        /// dead and live values, so a writer that changes one has to update the others itself.
        /// </summary>
        public static double SlabWeight { get; set; } = 0.00;

        public static double TotalDeadLoad { get; set; } = 0.00;

        public static double FactoredDeadLoad { get; set; } = 0.00;

        public static double FactoredLiveLoad { get; set; } = 0.00;

        public static double FactoredTotalLoad { get; set; } = 0.00;

        /// <summary>
        /// Moments are stored values only; nothing here relates Ma13_neg or Mb13_neg to the other
        /// moments.
        /// </summary>
        public static double Ma_neg { get; set; } = 0.00;

        public static double Ma_pos { get; set; } = 0.00;

        public static double Ma13_neg { get; set; } = 0.00;

        public static double Mb_neg { get; set; } = 0.00;

        public static double Mb_pos { get; set; } = 0.00;

        public static double Mb13_neg { get; set; } = 0.00;

        public static double Ma_dead_pos { get; set; } = 0.00;

        public static double Ma_live_pos { get; set; } = 0.00;

        public static double Mb_dead_pos { get; set; } = 0.00;

        public static double Mb_live_pos { get; set; } = 0.00;

        public static double P_min1 { get; set; } = 0.00;

        public static double P_min2 { get; set; } = 0.00;

        public static double P_min3 { get; set; } = 0.00;

        public static double Wa { get; set; } = 0.00;

        public static double Wb { get; set; } = 0.00;

        public static double PhiVc { get; set; } = 0.00;

        public static double Va { get; set; } = 0.00;

        public static double Vb { get; set; } = 0.00;

        /// <summary>
        /// The only string in the class; with no initializer it starts null, while every double
        /// starts at 0.00.
        /// </summary>
        public static string VaRemark { get; set; }

        /// <summary>
        /// Members numbered 1 to 6 form six sets with the same ten names: Moment, EffectiveDepth,
        /// Ru, P_req, P_use, As, Ast, Spacing_req, Spacing_max and Spacing. They are not in an
        /// array, so code that handles every set has to name each member.
        /// </summary>
        public static double Moment1 { get; set; } = 0.00;

        public static double EffectiveDepth1 { get; set; } = 0.00;

        public static double Ru1 { get; set; } = 0.00;

        public static double P_req1 { get; set; } = 0.00;

        public static double P_use1 { get; set; } = 0.00;

        public static double As1 { get; set; } = 0.00;

        public static double Ast1 { get; set; } = 0.00;

        public static double Spacing_req1 { get; set; } = 0.00;

        public static double Spacing_max1 { get; set; } = 0.00;

        /// <summary>
        /// Stored beside Spacing_req1 and Spacing_max1; nothing here picks it from those two
        /// values.
        /// </summary>
        public static double Spacing1 { get; set; } = 0.00;

        public static double Moment2 { get; set; } = 0.00;

        public static double EffectiveDepth2 { get; set; } = 0.00;

        public static double Ru2 { get; set; } = 0.00;

        public static double P_req2 { get; set; } = 0.00;

        public static double P_use2 { get; set; } = 0.00;

        public static double As2 { get; set; } = 0.00;

        public static double Ast2 { get; set; } = 0.00;

        public static double Spacing_req2 { get; set; } = 0.00;

        public static double Spacing_max2 { get; set; } = 0.00;

        public static double Spacing2 { get; set; } = 0.00;

        public static double Moment3 { get; set; } = 0.00;

        public static double EffectiveDepth3 { get; set; } = 0.00;

        public static double Ru3 { get; set; } = 0.00;

        public static double P_req3 { get; set; } = 0.00;

        public static double P_use3 { get; set; } = 0.00;

        public static double As3 { get; set; } = 0.00;

        public static double Ast3 { get; set; } = 0.00;

        public static double Spacing_req3 { get; set; } = 0.00;

        public static double Spacing_max3 { get; set; } = 0.00;

        public static double Spacing3 { get; set; } = 0.00;

        public static double Moment4 { get; set; } = 0.00;

        public static double EffectiveDepth4 { get; set; } = 0.00;

        public static double Ru4 { get; set; } = 0.00;

        public static double P_req4 { get; set; } = 0.00;

        public static double P_use4 { get; set; } = 0.00;

        public static double As4 { get; set; } = 0.00;

        public static double Ast4 { get; set; } = 0.00;

        public static double Spacing_req4 { get; set; } = 0.00;

        public static double Spacing_max4 { get; set; } = 0.00;

        public static double Spacing4 { get; set; } = 0.00;

        public static double Moment5 { get; set; } = 0.00;

        public static double EffectiveDepth5 { get; set; } = 0.00;

        public static double Ru5 { get; set; } = 0.00;

        public static double P_req5 { get; set; } = 0.00;

        public static double P_use5 { get; set; } = 0.00;

        public static double As5 { get; set; } = 0.00;

        public static double Ast5 { get; set; } = 0.00;

        public static double Spacing_req5 { get; set; } = 0.00;

        public static double Spacing_max5 { get; set; } = 0.00;

        public static double Spacing5 { get; set; } = 0.00;

        /// <summary>
        /// The sixth set ends the class. Adding a seventh means declaring all ten members and
        /// updating every reader that lists them.
        /// </summary>
        public static double Moment6 { get; set; } = 0.00;

        public static double EffectiveDepth6 { get; set; } = 0.00;

        public static double Ru6 { get; set; } = 0.00;

        public static double P_req6 { get; set; } = 0.00;

        public static double P_use6 { get; set; } = 0.00;

        public static double As6 { get; set; } = 0.00;

        public static double Ast6 { get; set; } = 0.00;

        public static double Spacing_req6 { get; set; } = 0.00;

        public static double Spacing_max6 { get; set; } = 0.00;

        public static double Spacing6 { get; set; } = 0.00;
    }
}
