/*
 * Offers one stateless entry point that forwards requests to form, extraction and model-editing
 * helpers. It has no fields: every method builds a new HelperAPI, ExtractGeneralResult,
 * ExtractMIDASResult, ExtractFRAMECeResult or ExtractSTAADResult for that one call, so API
 * instances are interchangeable and nothing carries over between calls here. Form-based
 * extractions follow a fixed order. The form type is shown or activated first, then looked up
 * through GetOpenForm, and the work runs on that instance. The two beam case methods turn load
 * combination lists into a one-column DataTable; the other methods return the helper's result
 * unchanged.
 */
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.FormFEA;
using TalroNix.Common.FEAccess.LoadCombination;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.HelperFunction;
using System;

namespace TalroNix.Common.FEAccess
{
    public class API
    {
        #region "Form Active/Open"

        /// <summary>
        /// The four Show methods differ only in the form type passed to ShowOrActivateForm. Nothing
        /// is returned, so a caller cannot tell from here whether a form was newly shown or brought
        /// forward.
        /// </summary>
        public void ShowLoadCombinationFile()
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmLoadCombinationFooting>();
        }

        public void ShowLoadCombinationBeamFile()
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmLoadCombinationBeam>();
        }

        public void ShowLoadCombinationColumnFile()
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmLoadCombinationColumn>();
        }

        public void ShowLoadCombinationSteelFile()
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmLoadCombinationSteel>();
        }

        #endregion

        #region "Extract Data"
        public void ExtractDataFile(string SaveLocation, string ErrorLocation, string FEA_Use)
        {
            HelperAPI helper = new();

            // The form must be shown or activated before GetOpenForm is queried, because the three
            // extraction steps below are methods run on the open form instance.
            helper.ShowOrActivateForm<FrmMemberData>();
            // GetOpenForm is called again before each step. The null-conditional skips a step
            // without error when no open form is found, so the caller gets no signal that a step
            // did not run. Steps run in the order node coordinates, member connections, then plate
            // connections, and each gets the same three arguments.
            helper.GetOpenForm<FrmMemberData>()?
                .NodeCoordinate(SaveLocation, ErrorLocation, FEA_Use);

            helper.GetOpenForm<FrmMemberData>()?
                .MemberConnection(SaveLocation, ErrorLocation, FEA_Use);

            helper.GetOpenForm<FrmMemberData>()?
                .PlateConnection(SaveLocation, ErrorLocation, FEA_Use);
        }

        public void ExtractForceEnveData(string SaveLocation, string ErrorLocation, string FEA_Use)
        {
            HelperAPI helper = new();

            // This and the stress and drift extractions below use the same form type and differ
            // only in the method invoked on it. None of them issues a Close afterwards.
            helper.ShowOrActivateForm<FrmStressExtract>();
            helper.GetOpenForm<FrmStressExtract>()?.
                ExtractReaction(SaveLocation, ErrorLocation, FEA_Use);
        }

        public void ExtractBeamStress(string SaveLocation, string ErrorLocation, string FEA_Use)
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmStressExtract>();
            helper.GetOpenForm<FrmStressExtract>()?
                .ExtractBeamStress(SaveLocation, ErrorLocation, FEA_Use);
        }

        public void ExtractColumnStress(string SaveLocation, string ErrorLocation, string FEA_Use)
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmStressExtract>();
            helper.GetOpenForm<FrmStressExtract>()?
                .ExtractColumnStress(SaveLocation, ErrorLocation, FEA_Use);
        }

        public void ExtractSteelStress(string SaveLocation, string ErrorLocation, string FEA_Use)
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmStressExtract>();
            helper.GetOpenForm<FrmStressExtract>()?
                .ExtractSteelStress(SaveLocation, ErrorLocation, FEA_Use);
        }

        public void ExtractStoryDriftData(string SaveLocation, string ErrorLocation, string FEA_Use)
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmStressExtract>();
            helper.GetOpenForm<FrmStressExtract>()?
                .ExtractStoryDrift(SaveLocation, ErrorLocation, FEA_Use);
        }

        /// <summary>
        /// Like the extract methods, this shows the member data form and runs on it; the form is
        /// closed when the keys are written.
        /// </summary>
        public void StaadRegistryEditor()
        {
            HelperAPI helper = new();

            helper.ShowOrActivateForm<FrmMemberData>();
            helper.GetOpenForm<FrmMemberData>()?
                .StaadRegistryEditor();
            // The form is looked up again after the registry step returns. If no open form is
            // found, the null-conditional skips the Close.
            helper.GetOpenForm<FrmMemberData>()?.Close();
        }
        #endregion

        #region "Footing From Load Combination"
        public bool CheckFootingCombinations(string saveLocation, string errorLocation)
        {
            // Returns the helper's bool directly; this layer adds no handling of the two locations
            // or of failures.
            return new ExtractGeneralResult().CheckFootingCombinations(saveLocation, errorLocation);
        }

        #endregion

        #region "Beams"

        public System.Data.DataTable ExtractBeamService(string SaveLocation, string ErrorLocation)
        {
            // A null result from the helper is replaced by an empty array, so the loop below needs
            // no null check and the table always ends up with at least one row.
            var serviceCases = new ExtractClass.ExtractGeneralResult().GetServiceBeamLoadCombinations(SaveLocation, ErrorLocation)
                               ?? Array.Empty<LoadCombinationData>();

            var dataTable = new System.Data.DataTable();
            // The table has a single string column, and callers address it by the name CaseTitle.
            dataTable.Columns.Add("CaseTitle", typeof(string));

            // Rows follow the order in which the helper enumerates the cases. Only titles are
            // kept; case numbers are dropped.
            foreach (var case_data in serviceCases)
            {
                dataTable.Rows.Add(case_data.CaseTitle);
            }

            // A fixed "Service" row is appended after all cases, so N combinations give N + 1
            // rows. For example, cases titled A and B yield rows A, B, Service, and a null or
            // empty result yields the single row Service.
            dataTable.Rows.Add("Service");

            return dataTable;
        }

        public System.Data.DataTable ExtractBeamUltimate(string SaveLocation, string ErrorLocation)
        {
            // Same shape as the service table, but from the ultimate combination lookup.
            var ultimateCases = new ExtractClass.ExtractGeneralResult().GetUltimateBeamLoadCombinations(SaveLocation, ErrorLocation)
                                ?? Array.Empty<LoadCombinationData>();

            var dataTable = new System.Data.DataTable();
            dataTable.Columns.Add("CaseTitle", typeof(string));

            foreach (var case_data in ultimateCases)
            {
                dataTable.Rows.Add(case_data.CaseTitle);
            }

            // The last row is "Ultimate". Three cases give four rows, and an empty result gives
            // one.
            dataTable.Rows.Add("Ultimate");

            return dataTable;
        }

        public System.Data.DataTable ExtractBeamStressUltimateData(string SaveLocation, string ErrorLocation, string Member)
        {
            return new ExtractClass.ExtractGeneralResult().ExtractBeamStressUltimateData(
                SaveLocation, ErrorLocation, Member);
        }

        /// <summary>
        /// Named arguments are used here; the callee takes a single member string.
        /// </summary>
        public System.Data.DataTable ExtractBeamStressServiceData(string SaveLocation, string ErrorLocation, string Member)
        {
            return new ExtractClass.ExtractGeneralResult().ExtractBeamStressServiceData(
                saveLocation: SaveLocation,
                errorLocation: ErrorLocation,
                Member: Member
                );
        }

        /// <summary>
        /// Member numbers go in as an int array and come back as the helper's string array. This
        /// layer does not shape the result's length or order.
        /// </summary>
        public string[] MemberSelected(string SaveLocation, string ErrorLocation, int[] Member)
        {
            return new ExtractGeneralResult().MemberSelected(SaveLocation, ErrorLocation, Member);
        }

        /// <summary>
        /// The tuple elements are unnamed, so callers rely on position: three doubles, then a
        /// string.
        /// </summary>
        public (double, double, double, string) GetMemberProperty(string saveLocation, string errorLocation, string members)
        {
            return new ExtractGeneralResult()
                .GetMemberProperty(saveLocation, errorLocation, members);
        }

        /// <summary>
        /// Returns two strings followed by six doubles, positional only.
        /// </summary>
        public (string, string, double, double, double, double, double, double) GetElementProperties(string saveLocation, string errorLocation, string members)
        {
            return new ExtractGeneralResult()
                .GetElementProperties(saveLocation, errorLocation, members);
        }

        #endregion

        #region "Columns"

        /// <summary>
        /// Has the same tuple shape as GetElementProperties but uses the column lookup. Because the
        /// shapes match, swapping the two at a call site compiles without complaint.
        /// </summary>
        public (string, string, double, double, double, double, double, double) GetColumnElementProperties(string saveLocation, string errorLocation, string members)
        {
            return new ExtractGeneralResult()
                .GetColumnElementProperties(saveLocation, errorLocation, members);
        }

        /// <summary>
        /// The order here is a string followed by three doubles, which is the reverse of the beam
        /// GetMemberProperty order.
        /// </summary>
        public (string, double, double, double) GetMemberColumnProperty(string saveLocation, string errorLocation, string members)
        {
            return new ExtractGeneralResult()
                .GetMemberColumnProperty(saveLocation, errorLocation, members);
        }

        #endregion

        #region "MIDAS Extract"

        public void SelectNodeLocationMIDAS(string SaveLocation, string ErrorLocation)
        {
            // Each Select method builds its own ExtractMIDASResult and calls one Set method on it;
            // the instance is discarded when the method returns.
            ExtractMIDASResult Nodes = new();
            Nodes.SetCountNodeLocationMIDAS(SaveLocation, ErrorLocation);
        }

        public void SelectMemberLocationMIDAS(string SaveLocation, string ErrorLocation)
        {
            ExtractMIDASResult Members = new();
            Members.SetCountMemberLocationMIDAS(SaveLocation, ErrorLocation);
        }

        public void SelectMaterialLocationMIDAS(string SaveLocation, string ErrorLocation)
        {
            ExtractMIDASResult Materials = new();
            Materials.SetCountMaterialLocationMIDAS(SaveLocation, ErrorLocation);
        }

        public void SelectSectionLocationMIDAS(string SaveLocation, string ErrorLocation)
        {
            ExtractMIDASResult Sections = new();
            Sections.SetCountSectionsLocationMIDAS(SaveLocation, ErrorLocation);
        }

        public void SelectLoadCombinationLocationMIDAS(string SaveLocation, string ErrorLocation)
        {
            ExtractMIDASResult LoadCombination = new();
            LoadCombination.SetLoadCombinationLocationMIDAS(SaveLocation, ErrorLocation);
        }

        public void SelectColumnBeamStressLocationMIDAS(string SaveLocation, string ErrorLocation)
        {
            ExtractMIDASResult ColumnBeamStress = new();
            ColumnBeamStress.SetColumnBeamStressLocationMIDAS(SaveLocation, ErrorLocation);
        }

        public void SelectReactionStressLocationMIDAS(string SaveLocation, string ErrorLocation)
        {
            ExtractMIDASResult ReactionStress = new();
            ReactionStress.SetReactionStressLocationMIDAS(SaveLocation, ErrorLocation);
        }

        /// <summary>
        /// Runs seven Get calls in a fixed order: nodes, members, materials, sections, load
        /// combinations, column/beam stress, then reactions. Each call uses a new instance. Nothing
        /// is returned, and an exception from one call stops the calls after it.
        /// </summary>
        public void GetCountMIDAS(string SaveLocation, string errorLocation)
        {
            ExtractMIDASResult Nodes = new();
            Nodes.GetCountNodeLocationMIDAS(SaveLocation, errorLocation);

            ExtractMIDASResult Members = new();
            Members.GetCountMemberLocationMIDAS(SaveLocation, errorLocation);

            ExtractMIDASResult Materials = new();
            Materials.GetCountMaterialLocationMIDAS(SaveLocation, errorLocation);

            ExtractMIDASResult Sections = new();
            Sections.GetCountSectionsLocationMIDAS(SaveLocation, errorLocation);

            ExtractMIDASResult LoadCombination = new();
            LoadCombination.GetLoadCombinationLocationMIDAS(SaveLocation, errorLocation);

            ExtractMIDASResult ColumnBeamStress = new();
            ColumnBeamStress.GetColumnBeamStressLocationMIDAS(SaveLocation, errorLocation);

            ExtractMIDASResult ReactionStress = new();
            ReactionStress.GetReactionStressLocationMIDAS(SaveLocation, errorLocation);
        }

        #endregion

        #region "FRAMECe Extract"

        public void SelectBeamLocationFrameCe(string SaveLocation, string ErrorLocation)
        {
            // This is the FRAMECe counterpart of the MIDAS selectors, covering three categories:
            // beams, columns and reactions.
            ExtractFRAMECeResult Beam = new();
            Beam.SetCountBeamLocationFrameCe(SaveLocation, ErrorLocation);
        }

        public void SelectColumnLocationFrameCe(string SaveLocation, string ErrorLocation)
        {
            ExtractFRAMECeResult Column = new();
            Column.SetCountColumnLocationFrameCe(SaveLocation, ErrorLocation);
        }

        public void SelectReactionLocationFrameCe(string SaveLocation, string ErrorLocation)
        {
            ExtractFRAMECeResult Reaction = new();
            Reaction.SetCountReactionFrameCe(SaveLocation, ErrorLocation);
        }

        /// <summary>
        /// Runs three Get calls in the order beam, column, reaction, each on a new instance. An
        /// exception from one call stops the calls that follow.
        /// </summary>
        public void GetCountFrameCe(string SaveLocation, string errorLocation)
        {
            ExtractFRAMECeResult Beam = new();
            Beam.GetCountBeamLocationFrameCe(SaveLocation, errorLocation);

            ExtractFRAMECeResult Column = new();
            Column.GetCountColumnLocationFrameCe(SaveLocation, errorLocation);

            ExtractFRAMECeResult Reaction = new();
            Reaction.GetCountReactionFrameCe(SaveLocation, errorLocation);
        }

        #endregion

        #region "STAAD Extract"

        /// <summary>
        /// Each STAAD method constructs a new ExtractSTAADResult and forwards its arguments
        /// unchanged, so this class keeps no state between the calls.
        /// </summary>
        public void AddFloor(string GroupNameStr, string TypeFloor)
        {
            new ExtractSTAADResult().AddFloor(GroupNameStr, TypeFloor);
        }

        public string[] GetFloorGroup()
        {
            return new ExtractSTAADResult().GetFloorGroup();
        }

        public void DeleteFloorGroup(string GroupName)
        {
            new ExtractSTAADResult().DeleteFloorGroup(GroupName);
        }

        public string CheckType()
        {
            return new ExtractSTAADResult().CheckType();
        }

        /// <summary>
        /// Location and OnOff are passed straight through; no range check on Location is done here.
        /// </summary>
        public void Toggle(int Location, bool OnOff)
        {
            new ExtractSTAADResult().Toggle(Location, OnOff);
        }

        public int[] STAADMember()
        {
            return new ExtractSTAADResult().STAADMember();
        }

        public double[] STAADMemberProperty(int MemberNumber)
        {
            return new ExtractSTAADResult().STAADMemberProperty(MemberNumber);
        }

        /// <summary>
        /// The BeamMember array and the three doubles are forwarded in the same order. Because all
        /// three offsets are doubles, misordered arguments still compile.
        /// </summary>
        public void GetTheOffsetProperty(int[] BeamMember, double EndStart, double OffsetCol, double OffsetBeam)
        {
            new ExtractSTAADResult().GetTheOffsetProperty(BeamMember, EndStart, OffsetCol, OffsetBeam);
        }

        public void OffsetAuto(bool HeightOffset)
        {
            new ExtractSTAADResult().OffsetAuto(HeightOffset);
        }

        /// <summary>
        /// The six release flags go in order R1 to R6, followed by the option flag. Since all seven
        /// are bool, a misordered argument compiles without warning.
        /// </summary>
        public void ReleaseProperty(bool R1, bool R2, bool R3, bool R4, bool R5, bool R6, bool OptionStartRelease)
        {
            new ExtractSTAADResult().ReleaseProperty(R1, R2, R3, R4, R5, R6, OptionStartRelease);
        }

        public void AddFixedSupport()
        {
            new ExtractSTAADResult().AddFixedSupport();
        }

        public void MaterialDummy()
        {
            new ExtractSTAADResult().MaterialDummy();
        }

        public void MaterialRetaining()
        {
            new ExtractSTAADResult().MaterialRetaining();
        }

        public void MaterialShear()
        {
            new ExtractSTAADResult().MaterialShear();
        }

        /// <summary>
        /// ELementNumber and Angle are forwarded by ref, so values the helper assigns land in the
        /// caller's variables. iniAngle is passed by value.
        /// </summary>
        public void BeamAngle(double iniAngle, ref int ELementNumber, ref double Angle)
        {
            new ExtractSTAADResult().BeamAngle(iniAngle, ref ELementNumber, ref Angle);
        }

        /// <summary>
        /// Angle is passed by ref as in BeamAngle, so the caller's variable receives whatever the
        /// helper assigns. This method has no element number.
        /// </summary>
        public void NodeAngle(double iniAngle, ref double Angle)
        {
            new ExtractSTAADResult().NodeAngle(iniAngle, ref Angle);
        }

        public void ColumnRotate(double ColumnAngle)
        {
            new ExtractSTAADResult().ColumnRotate(ColumnAngle);
        }

        #endregion
    }
}
