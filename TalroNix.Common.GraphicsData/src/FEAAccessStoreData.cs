/*
 * Holds shared settings as static properties with no instance state, so the whole process sees one
 * copy and a value set anywhere stays visible everywhere until it is overwritten. The strings hold
 * locations and labels, the ints hold counts and selection numbers, the doubles hold ratios and
 * the bools hold selection flags. Nothing here checks, links or resets these values, so callers
 * must set related values together and in the order their readers expect.
 */
namespace TalroNix.Common.GraphicsData
{
    public class FEAAccessStoreData
    {
        /// <summary>
        /// Backing fields for the three FrameCe location properties. They start null, so a reader
        /// must check for null before using a location that was never set.
        /// </summary>
        private static string frameCeColumnLocation = null;
        private static string frameCeBeamLocation = null;
        private static string frameCeReactionLocation = null;
        
        public static string MIDASNodesLocation { get; set; }

        public static string MIDASElementsLocation { get; set; }

        public static string MIDASMaterialsLocation { get; set; }

        public static string MIDASSectionsLocation { get; set; }

        public static string MIDASLoadCombinationLocation { get; set; }

        public static string MIDASColumnBeamStressLocation { get; set; }

        public static string MIDASReactionStressLocation { get; set; }

        public static string FrameCeColumnLocation
        {
            get { return frameCeColumnLocation; }
            set { frameCeColumnLocation = value; }
        }

        public static string FrameCeBeamLocation
        {
            get { return frameCeBeamLocation; }
            set { frameCeBeamLocation = value; }
        }

        /// <summary>
        /// These counts are plain ints that start at 0 and are not tied to FrameCeBeamLocation or
        /// any other location, so setting a location leaves them unchanged.
        /// </summary>
        public static int FrameCeBeamLoadCount { get; set; }

        public static int FrameCeBeamLineCount { get; set; }

        public static int FrameCeColumnLoadCount { get; set; }

        public static int FrameCeColumnLineCount { get; set; }

        public static string FrameCeReactionLocation
        {
            get { return frameCeReactionLocation; }
            set { frameCeReactionLocation = value; }
        }

        /// <summary>
        /// The six selection numbers start at 30000 rather than 0, so code comparing a member or
        /// node number with them sees 30000 until a selection is stored. Nothing in this class
        /// resets them.
        /// </summary>
        public static int SelectedMemberBeam { get; set; } = 30000;

        public static int SelectMemberColumn { get; set; } = 30000;

        public static int SelectMemberFooting { get; set; } = 30000;

        public static int SelectMemberSlab { get; set; } = 30000;

        public static int SelectFEANode { get; set; } = 30000;

        public static int SelectFEAMember { get; set; } = 30000;

        /// <summary>
        /// Both font sizes start at 10 and have no lower or upper bound here.
        /// </summary>
        public static int FontNodeSize { get; set; } = 10;

        public static int FontMemberSize { get; set; } = 10;

        public static int FilterResult { get; set; }

        public static int FrameCeReactionLoadCount { get; set; }

        public static int FrameCeReactionLineCount { get; set; }

        public static int TempMemberNo { get; set; }

        public static string Status { get; set; }

        public static string MemGroup { get; set; }

        public static string Assigned { get; set; }

        public static string Mark { get; set; }

        public static string Location { get; set; }

        public static string NodeConnection { get; set; }

        public static string TempMember { get; set; }

        /// <summary>
        /// The six ratios start at 0.0 and have no range enforced.
        /// </summary>
        public static double LeftTopRatio { get; set; }

        public static double LeftBotRatio { get; set; }

        public static double MidTopRatio { get; set; }

        public static double MidBotRatio { get; set; }

        public static double RightTopRatio { get; set; }

        public static double RightBotRatio { get; set; }

        public static double SelectFEAIcon { get; set; }

        public static bool SelectFEABeam { get; set; }

        public static bool SelectFEAColumn { get; set; }

        public static bool SelectFEAFooting { get; set; }

        public static bool SelectFEAGeometry { get; set; }

        public static bool SelectFEASlab { get; set; }
    }
}
