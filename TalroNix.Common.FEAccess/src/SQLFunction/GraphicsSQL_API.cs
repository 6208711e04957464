/*
 * Forwards graphics-model database requests to GraphicsSQLCommand. These cover locations, floor
 * levels, sections, materials, soils, and beam, column and footing groups. Each method builds a
 * new GraphicsSQLCommand, passes its arguments unchanged and returns the result as is, so this
 * class holds no state and adds no validation. Most targets carry a CallBack prefix.
 * Save_Location, Remove_Location and the three connectivity queries instead call methods of the
 * same name, and those three queries also take a save location explicitly.
 */
using System.Collections.Generic;
using System.Data;

namespace TalroNix.Common.FEAccess.SQLFunction
{
    public class GraphicsSQL_API
    {
        /// <summary>
        /// The location string is handed over unchanged; Remove_Location below is its counterpart.
        /// </summary>
        public void Save_Location(string Location)
        {
            new GraphicsSQLCommand().Save_Location(Location);
        }

        public void Remove_Location(string Location)
        {
            new GraphicsSQLCommand().Remove_Location(Location);
        }

        public void ChangeBeamColumn(string ElementType)
        {
            new GraphicsSQLCommand().CallBackChangeBeamColumn(ElementType);
        }

        /// <summary>
        /// The action string is forwarded unchecked, so the callee decides which values it accepts.
        /// The same holds for every action parameter in this class.
        /// </summary>
        public void AddUpdateDeleteFloorLevel(string action, string levelNo, string levelName)
        {
            new GraphicsSQLCommand().CallBackAddUpdateDeleteFloorLevel(action, levelNo, levelName);
        }

        public void UpdateMembersLevel(string newLevelNo)
        {
            new GraphicsSQLCommand().CallBackUpdateMembersLevel(newLevelNo);
        }

        public void SelectElementSectionProperty(string id)
        {
            new GraphicsSQLCommand().CallBackSelectElementSectionProperty(id);
        }

        public void SelectGroupDesign(string groupId)
        {
            new GraphicsSQLCommand().CallBackSelectGroupDesign(groupId);
        }

        /// <summary>
        /// Forwards to CallBackAssignUpdatedDeleteGroupBeam. This method makes no copy of the
        /// members list; the caller's list reference is what gets passed.
        /// </summary>
        public void AssignUpdatedDeleteMembersToGroupBeam(string action, string groupName, List<string> members)
        {
            new GraphicsSQLCommand().CallBackAssignUpdatedDeleteGroupBeam(action, groupName, members);
        }

        /// <summary>
        /// Returns the callee's bool directly. This check and the assign call above run as separate
        /// calls, each on its own command instance.
        /// </summary>
        public bool IsGroupBeamNameExists(string groupName)
        {
            return new GraphicsSQLCommand().CallBackIsGroupBeamNameExists(groupName);
        }

        /// <summary>
        /// Maps to CallBackGetBeamSection (singular name) and returns its DataTable unchanged.
        /// </summary>
        public DataTable GetBeamSections(string SectionNumber)
        {
            return new GraphicsSQLCommand().CallBackGetBeamSection(SectionNumber);
        }

        /// <summary>
        /// All six values are forwarded in order: action, number, width, height, material,
        /// shapeType. Width and height are both doubles, so swapping them compiles silently.
        /// </summary>
        public void AddUpdateDeleteSection(string action, string sectionNo, double width, double height, string material, string shapeType)
        {
            new GraphicsSQLCommand().CallBackAddUpdateDeleteSection(action, sectionNo, width, height, material, shapeType);
        }

        public void UpdateMembersSection(string newSectionNo)
        {
            new GraphicsSQLCommand().CallBackUpdateMembersSection(newSectionNo);
        }

        public DataTable GetMaterialDatabase(string MaterialNumber)
        {
            return new GraphicsSQLCommand().CallBackGetMaterialDatabase(MaterialNumber);
        }

        /// <summary>
        /// Seven arguments are forwarded in order, five of them doubles, so a swapped pair of
        /// doubles compiles silently.
        /// </summary>
        public void AddUpdateDeleteMaterial(string action, string materialNo, double concrete, double mainBar,
            double stirrup, double elasticity, double ecu)
        {
            new GraphicsSQLCommand().CallBackAddUpdateDeleteMaterial(action, materialNo, concrete, mainBar, stirrup,
                elasticity, ecu);
        }

        public DataTable GetSoilDatabase(string MaterialNumber)
        {
            return new GraphicsSQLCommand().CallBackGetSoilDatabase(MaterialNumber);
        }

        /// <summary>
        /// Seven arguments are forwarded in order, five of them doubles, so a swapped pair of
        /// doubles compiles silently.
        /// </summary>
        public void AddUpdateDeleteSoil(string action, string materialNo, double sDA,
           double density, double coeff, double angle, double waterTable)
        {
            new GraphicsSQLCommand().CallBackAddUpdateDeleteSoil(action, materialNo, sDA, density, coeff, angle, waterTable);
        }

        /// <summary>
        /// Merge maps to CallBackGroupElement and Explode to CallBackUnGroupElement. Neither takes
        /// arguments, so the command decides which elements they act on.
        /// </summary>
        public void MergeBeamElement()
        {
            new GraphicsSQLCommand().CallBackGroupElement();
        }

        public void ExplodeBeamElement()
        {
            new GraphicsSQLCommand().CallBackUnGroupElement();
        }

        public DataTable GetBeamGroup()
        {
            return new GraphicsSQLCommand().CallBackGetBeamGroup();
        }

        public List<string> GetBeamMemberForGroup()
        {
            return new GraphicsSQLCommand().CallBackGetBeamMemberForGroup();
        }

        public List<string> GetMembersToGroupBeam(string groupName)
        {
            return new GraphicsSQLCommand().CallBackGetMembersToGroupBeam(groupName);
        }

        public void ColumnMemberConnectivity()
        {
            new GraphicsSQLCommand().CallBackColumnMemberConnectivity();
        }

        public bool IsGroupFootingNameExists(string groupName)
        {
            return new GraphicsSQLCommand().CallBackIsGroupFootingNameExists(groupName);
        }

        public DataTable GetDistinctGroupFootingNames()
        {
            return new GraphicsSQLCommand().CallBackGetDistinctGroupFootingNames();
        }

        public List<string> GetGroupFooting(string groupName)
        {
            return new GraphicsSQLCommand().CallBackGetGroupFooting(groupName);
        }

        public void AssignUpdatedDeleteGroupFooting(string action, string groupName, List<string> members)
        {
            new GraphicsSQLCommand().CallBackAssignUpdatedDeleteGroupFooting(action, groupName, members);
        }

        /// <summary>
        /// The tuple element names topNode and botNode are part of this signature, so callers can
        /// read the two results by name.
        /// </summary>
        public (string topNode, string botNode) TopBotNodeColumnData(string saveLoc, string MemberNo)
        {
            return new GraphicsSQLCommand().TopBotNodeColumnData(saveLoc, MemberNo);
        }

        /// <summary>
        /// InitialLocation is the only int parameter; the other four are strings, forwarded in
        /// order.
        /// </summary>
        public DataTable GetBeamColumnConnectivityData(string saveLoc, string MemberNo, string Direction, string Location, int InitialLocation)
        {
            return new GraphicsSQLCommand().GetBeamColumnConnectivityData(saveLoc, MemberNo, Direction, Location, InitialLocation);
        }

        public DataTable GetColumnConnectivityData(string saveLoc, string MemberNo, string NodeNo, string Location)
        {
            return new GraphicsSQLCommand().GetColumnConnectivityData(saveLoc, MemberNo, NodeNo, Location);
        }

        /// <summary>
        /// These column group methods mirror the beam group methods above, with the same action,
        /// name and members parameters.
        /// </summary>
        public DataTable GetColumnGroup()
        {
            return new GraphicsSQLCommand().CallBackGetColumnGroup();
        }

        public bool IsGroupColumnNameExists(string groupName)
        {
            return new GraphicsSQLCommand().CallBackIsGroupColumnNameExists(groupName);
        }

        public void AssignUpdatedDeleteMembersToGroupColumn(string action, string groupName, List<string> members)
        {
            new GraphicsSQLCommand().CallBackAssignUpdatedDeleteGroupColumn(action, groupName, members);
        }

        public List<string> GetMembersToGroupColumn(string groupName)
        {
            return new GraphicsSQLCommand().CallBackGetMembersToGroupColumn(groupName);
        }
    }
}
