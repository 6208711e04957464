/*
 * Holds a slab's display strings and bar spacings as static properties that every caller shares,
 * each keeping its last written value. The four side display strings and the twelve bar strings
 * have no initializer and start null, while the twelve spacings start at 0.00.
 */
namespace TalroNix.ResultClassStructure
{
    public class SlabDisplayResult
    {
        public static string LeftShortDisplay { get; set; }

        public static string RightShortDisplay { get; set; }

        public static string LeftLongDisplay { get; set; }

        public static string RightLongDisplay { get; set; }

        /// <summary>
        /// Each bar string has a spacing double with the same suffix (Short or Long, then Cont, Mid
        /// or Dis). Nothing here keeps a pair in step, so writers set both.
        /// </summary>
        public static string TopBar_Short_Cont { get; set; }

        public static string TopBar_Short_Mid { get; set; }

        public static string TopBar_Short_Dis { get; set; }

        public static double TopBarSpacing_Short_Cont { get; set; } = 0.00;

        public static double TopBarSpacing_Short_Mid { get; set; } = 0.00;

        public static double TopBarSpacing_Short_Dis { get; set; } = 0.00;

        public static string TopBar_Long_Cont { get; set; }

        public static string TopBar_Long_Mid { get; set; }

        public static string TopBar_Long_Dis { get; set; }

        public static double TopBarSpacing_Long_Cont { get; set; } = 0.00;

        public static double TopBarSpacing_Long_Mid { get; set; } = 0.00;

        public static double TopBarSpacing_Long_Dis { get; set; } = 0.00;

        /// <summary>
        /// Bottom members list all six strings first and then the six spacings, unlike the top
        /// ones, but they pair by suffix the same way.
        /// </summary>
        public static string BottomBar_Short_Cont { get; set; }

        public static string BottomBar_Short_Mid { get; set; }

        public static string BottomBar_Short_Dis { get; set; }

        public static string BottomBar_Long_Cont { get; set; }

        public static string BottomBar_Long_Mid { get; set; }

        public static string BottomBar_Long_Dis { get; set; }

        public static double BottomBarSpacing_Short_Cont { get; set; } = 0.00;

        public static double BottomBarSpacing_Short_Mid { get; set; } = 0.00;

        public static double BottomBarSpacing_Short_Dis { get; set; } = 0.00;

        public static double BottomBarSpacing_Long_Cont { get; set; } = 0.00;

        public static double BottomBarSpacing_Long_Mid { get; set; } = 0.00;

        public static double BottomBarSpacing_Long_Dis { get; set; } = 0.00;
    }
}
