/*
 * Immutable record filled by one of two constructors, one for a material (ID and type) and one for
 * a section (ID, type code, width and height).
 */
namespace TalroNix.Common.GraphicsData
{
    public class FEAMIDASStoreData
    {
        public FEAMIDASStoreData(int materialID, string materialType)
        {
            MaterialID = materialID;
            MaterialType = materialType;
        }

        public int MaterialID { get; }

        public string MaterialType { get; }

        /// <summary>
        /// Only the properties set by the chosen constructor hold data. On a section object
        /// MaterialID is 0 and MaterialType is null, and on a material object the section values
        /// are 0.
        /// </summary>
        public FEAMIDASStoreData(int sectionID, int sectionType, double sectionWidth, double sectionHeight)
        {
            SectionID = sectionID;
            SectionType = sectionType;
            SectionWidth = sectionWidth;
            SectionHeight = sectionHeight;
        }

        public int SectionID { get; }

        public int SectionType { get; }

        public double SectionWidth { get; }

        public double SectionHeight { get; }
    }
}
