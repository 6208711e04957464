/*
 * Static display state shared across the process. It holds view options, numeric steps and bounds,
 * the stored extents and center of the model, and selected text choices. The string defaults are
 * fixed texts, so code comparing a selection with them must use exactly the same strings. The
 * values are not linked: setting MaxCoordX does not update CenterX, and MaxStressValue is not
 * checked against MinStressValue.
 */
namespace TalroNix.Common.GraphicsData
{
    public class GraphicsStoredData
    {
        /// <summary>
        /// Starts null until it is assigned, so readers must check it before indexing.
        /// </summary>
        public static int[] ColumnSelectedData { get; set; }
        
        /// <summary>
        /// Increment defaults to 1.0 and Boundary to 100.0, and the 2D pair has the same defaults.
        /// Nothing here stops a zero or negative increment.
        /// </summary>
        public static double Increment { get; set; } = 1.0;

        public static double Boundary { get; set; } = 100.0;

        public static double Increment2D { get; set; } = 1.0;

        public static double Boundary2D { get; set; } = 100.0;

        public static string FloorLevelSelected { get; set; } = "Show All Level";

        public static string LoadCombiSelected { get; set; } = "Clear CombiSelection";

        public static string StressSelected { get; set; } = "None";

        public static string Element3DRender { get; set; } = "3DRender";

        public static string Element3DView { get; set; } = "3DView";

        public static bool ShowNodeNumber { get; set; } = false;

        public static bool ShowMemberNumber { get; set; } = false;

        public static bool ShowMemberEnds { get; set; } = false;

        public static bool ShowMemberGroup { get; set; } = false;

        public static double MaxCoordX { get; set; }

        public static double MinCoordX { get; set; }

        public static double MaxCoordY { get; set; }

        public static double MinCoordY { get; set; }

        public static double MaxCoordZ { get; set; }

        public static double MinCoordZ { get; set; }

        public static string ExtractColumn { get; set; }

        public static string ExtractBeam { get; set; }

        public static bool ShowDesignResult { get; set; } = false;

        public static double CenterX { get; set; }

        public static double CenterY { get; set; }

        public static double CenterZ { get; set; }

        public static int CountData { get; set; }

        /// <summary>
        /// These two offsets are float, unlike the double coordinates above. YCoorAdd starts at 0
        /// and ZCoorAdd at 300.
        /// </summary>
        public static float YCoorAdd { get; set; } = 0;

        public static float ZCoorAdd { get; set; } = 300;

        public static string FEA_Use { get; set; }

        /// <summary>
        /// Holds a boolean as text, starting as "false", so it must be compared as a string and not
        /// parsed as a bool.
        /// </summary>
        public static string FrameCeView { get; set; } = "false";

        public static string FrameCe_Location { get; set; }

        public static int SelectedGroupRow { get; set; }

        public static double MaxStressValue { get; set; }

        public static double MinStressValue { get; set; }
    }
}
