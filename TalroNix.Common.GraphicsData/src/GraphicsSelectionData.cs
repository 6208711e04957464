/*
 * Wraps one selected ID number in a mutable object whose ID can be reassigned after construction.
 */
namespace TalroNix.Common.GraphicsData
{
    public class GraphicsSelectionData
    {
        public GraphicsSelectionData(int selectedID)
        {
            SelectedID = selectedID;
        }
        
        public int SelectedID { get; set; }
    }
}
