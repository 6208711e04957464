using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TalroNix.Common.FEAccess;
using TalroNix.Common.FEAccess.FormFEA;
using TalroNix.Common.FEAccess.LoadCombination;
using TalroNix.Common.HelperFunction;
using TalroNix.Tests.Midas;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Api
{
    /// <summary>
    /// The API jobs as the host calls them, on a MIDAS project (MidasTests' portal: columns 1 and 2,
    /// beam 3, combinations S1 and U1).
    /// </summary>
    public class ApiTests
    {
        /// <summary>
        /// One API instance is shared by all the tests in this class.
        /// </summary>
        static readonly API Api = new API();

        /// <summary>
        /// Find searches nested controls too. Single throws unless exactly one control has the
        /// name, so a renamed button fails the test instead of being skipped. PerformClick does
        /// nothing on a hidden or disabled button.
        /// </summary>
        static void Click(Form form, string button) => ((Button)form.Controls.Find(button, true).Single()).PerformClick();

        /// <summary>
        /// Opens a dialog through <paramref name="show"/>, lists the combinations into its ultimate
        /// list, closes it; the captions of the boxes answered and the rows listed.
        /// </summary>
        internal static (System.Collections.Generic.List<string>, int) ListUltimateCombinations<T>(Action show) where T : Form
        {
            show();
            var form = new HelperAPI().GetOpenForm<T>();
            try
            {
                // Tuple items are evaluated left to right, so the rows are counted after the click
                // has listed the combinations.
                return (Dialogs.CloseMessageBoxes(() => Click(form, "BtnExtractCombinationUltimate")),
                    ((DataGridView)form.Controls.Find("DgvLoadCombinationUltimate", true).Single()).Rows.Count);
            }
            finally
            {
                // Closed even when the click throws, so no dialog stays open for the next test to
                // find.
                form.Close();
            }
        }

        static void Extract(TestProject p, params string[] jobs)
        {
            MidasTests.WriteFiles(p);
            // The extraction must run without showing a single message box.
            Assert.Empty(Dialogs.CloseMessageBoxes(() => Api.ExtractDataFile(p.SaveLocation, p.ErrorLocation, "MIDAS")));
            // A new model clears the combination sets; they are chosen after it.
            MidasTests.SetCombos(p);
            foreach (string job in jobs)
                Assert.Empty(Dialogs.CloseMessageBoxes(() =>
                    typeof(API).GetMethod(job).Invoke(Api, new object[] { p.SaveLocation, p.ErrorLocation, "MIDAS" })));
        }

        [Theory]
        [InlineData(typeof(FrmLoadCombinationFooting), "BtnExtractCombination", "DgvLoadCombinationSizing", "BtnArrowToRightSizing", "BtnSizingAccept", "Service_Footing")]
        [InlineData(typeof(FrmLoadCombinationBeam), "BtnExtractCombinationUltimate", "DgvLoadCombinationUltimate", "BtnArrowToRightUltimate", "BtnAccept", "Ultimate_Beam")]
        [InlineData(typeof(FrmLoadCombinationColumn), "BtnExtractCombinationUltimate", "DgvLoadCombinationUltimate", "BtnArrowToRightUltimate", "BtnAccept", "Ultimate_Column")]
        [InlineData(typeof(FrmLoadCombinationSteel), "BtnExtractCombinationUltimate", "DgvLoadCombinationUltimate", "BtnArrowToRightUltimate", "BtnAccept", "Ultimate_Steel")]
        public void Dialog_ListsTheCombinations_AndAcceptsTheOneMovedIntoItsSet(Type dialog, string extract, string list, string moveRight, string accept, string table)
        {
            using (var p = new TestProject("MIDAS"))
            {
                MidasTests.WriteFiles(p);
                // For example, FrmLoadCombinationBeam gives ShowLoadCombinationBeamFile, and
                // FrmLoadCombinationFooting gives ShowLoadCombinationFile.
                string show = "ShowLoadCombination" + dialog.Name.Replace("FrmLoadCombination", "").Replace("Footing", "") + "File";
                // Asked twice, it opens once.
                typeof(API).GetMethod(show).Invoke(Api, null);
                typeof(API).GetMethod(show).Invoke(Api, null);
                // Single fails if the second call opened another dialog of the same type.
                Form form = Application.OpenForms.Cast<Form>().Single(f => f.GetType() == dialog);
                try
                {
                    Click(form, extract);
                    var grid = (DataGridView)form.Controls.Find(list, true).Single();
                    grid.ClearSelection();
                    // The second listed combination is moved. The check below expects S1 alone to
                    // remain in the list.
                    grid.Rows[1].Selected = true;
                    Click(form, moveRight);
                    // A name with an apostrophe is stored as typed.
                    ((DataGridView)form.Controls.Find(list + "Set", true).Single()).Rows[0].Cells[1].Value = "U1 owner's";

                    // Accepting shows exactly one message box, captioned Load Combination.
                    Assert.Equal(new[] { "Load Combination" }, Dialogs.CloseMessageBoxes(() => Click(form, accept)));
                    // The expected strings join columns with commas and rows with spaces. A single
                    // row means the set held only the moved combination.
                    Assert.Equal("1,U1 owner's", p.Rows($"SELECT ComboNo, ComboName FROM LoadCombination_{table}"));
                    Assert.Equal("S1", grid.Rows.Cast<DataGridViewRow>().Single().Cells[1].Value);
                }
                finally
                {
                    form.Close();
                }
            }
        }

        [Theory]
        [InlineData(nameof(API.ExtractDataFile), "SELECT MemberNo FROM FEA_MemberAssign ORDER BY MemberNo", "1 2 3")]
        [InlineData(nameof(API.ExtractForceEnveData), "SELECT SupportNumber, LoadCombination FROM StressList_Reaction", "1,S1 3,S1 1,U1 3,U1")]
        [InlineData(nameof(API.ExtractBeamStress), "SELECT MemberNo, LoadCombination FROM StressList_Beam", "3,S1 3,U1 3,Ultimate 3,Service")]
        [InlineData(nameof(API.ExtractColumnStress), "SELECT MemberNo, LoadCombination FROM StressList_Column ORDER BY MemberNo", "1,U1 2,U1")]
        [InlineData(nameof(API.ExtractSteelStress), "SELECT MemberNo, LoadCombination FROM StressList_Steel", "3,U1")]
        public void Extraction_FillsItsTables_AndClosesItsForm(string job, string query, string rows)
        {
            using (var p = new TestProject("MIDAS"))
            {
                // Extract always runs ExtractDataFile first, so that job is not passed again.
                Extract(p, job == nameof(API.ExtractDataFile) ? new string[0] : new[] { job });

                Assert.Equal(rows, p.Rows(query));
                // Nothing may be written to the error log.
                Assert.Equal("", p.ErrorLog);
                // No job leaves the member data or stress extraction form open.
                Assert.Null(new HelperAPI().GetOpenForm<FrmMemberData>());
                Assert.Null(new HelperAPI().GetOpenForm<FrmStressExtract>());
            }
        }

        [Fact]
        public void StoryDrift_IsForStaadOnly_AndClosesItsForm()
        {
            using (var p = new TestProject("MIDAS"))
            {
                var captions = Dialogs.CloseMessageBoxes(() => Api.ExtractStoryDriftData(p.SaveLocation, p.ErrorLocation, "MIDAS"));

                // A MIDAS project gets a single box, and no stress form stays open.
                Assert.Equal(new[] { "Extract Story Drift" }, captions);
                Assert.Null(new HelperAPI().GetOpenForm<FrmStressExtract>());
            }
        }

        // Jobs 12 to 16 on the tables a MIDAS extraction filled (their rules: tests/Data/GeneralResultTests).
        [Fact]
        public void Queries_ReadTheTablesTheExtractionFilled()
        {
            using (var p = new TestProject("MIDAS"))
            {
                Extract(p, nameof(API.ExtractBeamStress));
                string s = p.SaveLocation, e = p.ErrorLocation;
                string Column(DataTable table, string name) => string.Join(" ", table.Rows.Cast<DataRow>().Select(r => r[name]));

                Assert.True(Api.CheckFootingCombinations(s, e));
                Assert.Equal("S1 Service", Column(Api.ExtractBeamService(s, e), "CaseTitle"));
                Assert.Equal("U1 Ultimate", Column(Api.ExtractBeamUltimate(s, e), "CaseTitle"));
                Assert.Equal("U1 Ultimate", Column(Api.ExtractBeamStressUltimateData(s, e, "3"), "LoadCombination"));
                Assert.Equal("S1 Service", Column(Api.ExtractBeamStressServiceData(s, e, "3"), "LoadCombination"));
                Assert.Equal(new[] { "3" }, Api.MemberSelected(s, e, new[] { 3 }));
                Assert.Equal((0.3, 0.6, 6.0, "2,4"), Api.GetMemberProperty(s, e, "3"));
                // The same member's 0.3 by 0.6 section comes back here as 300 by 600, a factor of
                // 1000.
                Assert.Equal(("2", "4", 300.0, 600.0, 90.0, 0.0, 0.0, 2.0), Api.GetElementProperties(s, e, "3"));
                Assert.Equal(("1", "2", 400.0, 400.0, 0.0, 0.0, 0.0, 2.0), Api.GetColumnElementProperties(s, e, "1"));
                Assert.Equal(("Rectangular", 0.4, 0.4, 3.0), Api.GetMemberColumnProperty(s, e, "1"));
            }
        }

        // An FEA program the code doesn't know: the stress form stays open at nought and writes nothing.
        [Fact]
        public void UnknownFeaProgram_LeavesTheFormOpen_AndWritesNothing()
        {
            using (var p = new TestProject("SAP2000"))
            {
                MidasTests.WriteFiles(p);
                MidasTests.SetCombos(p);
                // Even an unknown program shows no message box.
                Assert.Empty(Dialogs.CloseMessageBoxes(() => Api.ExtractBeamStress(p.SaveLocation, p.ErrorLocation, "SAP2000")));

                var form = new HelperAPI().GetOpenForm<FrmStressExtract>();
                Assert.NotNull(form);
                form.Close();
                Assert.Equal(0, p.Query("SELECT * FROM StressList_Beam").Rows.Count);
            }
        }

        // The footing dialog's sizing and service tabs both warn of a program they don't know.
        [Fact]
        public void FootingDialog_WarnsOfAnUnknownProgram_OnBothTabs()
        {
            // An empty FEA program name is one the dialog does not know.
            using (new TestProject(""))
            {
                Api.ShowLoadCombinationFile();
                var form = new HelperAPI().GetOpenForm<FrmLoadCombinationFooting>();
                try
                {
                    Assert.Equal(new[] { "Warning" }, Dialogs.CloseMessageBoxes(() => Click(form, "BtnExtractCombination")));
                    ((TabControl)form.Controls.Find("TabControl1", true).Single()).SelectedIndex = 1;
                    Assert.Equal(new[] { "Warning" }, Dialogs.CloseMessageBoxes(() => Click(form, "BtnExtractLoadCombination_Serv")));
                }
                finally
                {
                    form.Close();
                }
            }
        }
    }
}
