/*
 * Static, process-wide settings. Both locations start null and InitialHeightPanel starts at 1.0
 * until code assigns them.
 */
namespace TalroNix.Common.GraphicsData
{
    public class GlobalVariable
    {
        public static string SaveLocation { get; set; } = null;

        public static string ErrorLocation { get; set; } = null;

        public static bool ResetDrawing { get; set; } = false;

        public static double InitialHeightPanel {
            get;
            set;
        } = 1.0;
    }
}
