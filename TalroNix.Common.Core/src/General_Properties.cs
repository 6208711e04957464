/*
 * Holds program-wide settings in static properties: one GeneralInformation with project text and
 * eight Variable instances, one general and seven for the design modules. Each static property
 * gets its own Variable at type initialization, so changing a flag on SlabVariables leaves
 * FootingVariables untouched. The setters are public, so any code can read, change or replace
 * these objects, and all readers share the same instances for the life of the process.
 */
using System.Xml.Serialization;

namespace TalroNix.Common.Core
{
    public class General_Properties
    {
        public General_Properties() { }

        /// <summary>
        /// Project description text; every field here defaults to "_" except ProjectName.
        /// </summary>
        public class GeneralInformation
        {
            public string ProjectName { get; set; } = "Proposed ";
            public string ProjectLocation { get; set; } = "_";
            public string ProjectOwner { get; set; } = "_";
            public string ProjectChecker { get; set; } = "_";
        }

        /// <summary>
        /// One shared shape for the per-module state objects below; a field a module never touches
        /// just keeps its default.
        /// </summary>
        public class Variable
        {
            public string PropertygridActive { get; set; }
            public string ProgramModuleActive { get; set; }

            public string Mark { get; set; } = "M";
            public string SelectedMark { get; set; } = "";

            public bool IsLoadingData { get; set; } = false;

            public bool ResetDrawing { get; set; } = false;

            public double InitialHeightPanel { get; set; } = 1;

            public int NodeSupport { get; set; } = 0;

            public string UserName { get; set; } = "";
            public string Status { get; set; } = "Design";
            public string Assign { get; set; } = "Not Assigned";

            public string MarkAssign { get; set; } = "None";

            public string MinimumThicknessRemark { get; set; } = "Minimum thickness for Slab";
            public string RemarkMinimumThickness { get; set; } = "Safe";
            public string Element { get; set; } = "1";

            public bool InteractionStress { get; set; } = false;
            public bool IsInteractionLoadingData { get; set; } = false;
            public bool IsSectionLoaded { get; set; } = false;

            public string LocationColumn { get; set; } = "Fnd to 2nd";

            public bool PlotInteraction { get; set; } = true;
            public bool CheckIDCircular { get; set; } = false;
            public bool CheckIDRectangular { get; set; } = false;

            public bool Section2D { get; set; } = true;
        }

        /// <summary>
        /// Assigning a new object replaces it only for later readers; code that kept the old
        /// reference keeps seeing the old values.
        /// </summary>
        public static GeneralInformation GeneralInfo { get; set; } = new GeneralInformation();
        public static Variable GeneralVariables { get; set; } = new Variable();
        public static Variable StripFootingVariables { get; set; } = new Variable();
        public static Variable FootingVariables { get; set; } = new Variable();
        public static Variable SlabVariables { get; set; } = new Variable();
        public static Variable CombinedFootingVariables { get; set; } = new Variable();
        public static Variable StrapFootingVariables { get; set; } = new Variable();
        public static Variable ConcreteBeamVariables { get; set; } = new Variable();
        public static Variable ConcreteColumnVariables { get; set; } = new Variable();
    }
}
