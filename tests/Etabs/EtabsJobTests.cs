/*
 * Drives the ETABS extraction jobs through API against a TestProject opened and disposed in each
 * test. It checks what is left when the ETABS object cannot be reached: the error log, the message
 * boxes raised, and which tables are emptied or kept. Each test seeds rows with SQL and runs the
 * job inside Dialogs.CloseMessageBoxes, which hands back the captions the assertions compare. It
 * then queries the project.
 */
using System.Text.RegularExpressions;
using TalroNix.Common.FEAccess;
using TalroNix.Common.FEAccess.FormFEA;
using TalroNix.Common.FEAccess.LoadCombination;
using TalroNix.Common.HelperFunction;
using TalroNix.Tests.Api;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Etabs
{
    /// <summary>
    /// Each ETABS job through API, as the host calls it. ETABS is reached by COM, which Mono lacks, so
    /// every job ends in the code's own "object not found" path.
    /// </summary>
    public class EtabsJobTests
    {
        /// <summary>
        /// Matched literally in the error log; the count below escapes it first because its full
        /// stop is a regex wildcard.
        /// </summary>
        private const string NotFound = "ETABSv1 object not found.";

        [Fact]
        public void ExtractModelClearsTheModelAndReportsEtabsNotFound()
        {
            using (var p = new TestProject())
            {
                // The node and plate rows make the two zero-row checks below prove that the job
                // emptied these tables rather than found them empty.
                p.Execute(@"INSERT INTO FEA_Nodes (Node) VALUES ('1');
                    CREATE TABLE FEA_PlateElement (PlateNo INTEGER, Node1 TEXT, Node2 TEXT, Node3 TEXT, Node4 TEXT);
                    INSERT INTO FEA_PlateElement VALUES (1, '1', '2', '3', '3');");
                var captions = Dialogs.CloseMessageBoxes(() => new API().ExtractDataFile(p.SaveLocation, p.ErrorLocation, "ETABS"));

                // Two boxes appear, the first with an empty caption and the second captioned
                // Error, and the not-found text is logged three times; counting the matches pins
                // that number where Contains would not.
                Assert.Equal(new[] { "", "Error" }, captions);
                Assert.Equal(3, Regex.Matches(p.ErrorLog, Regex.Escape(NotFound)).Count);
                Assert.Equal(0, p.Query("SELECT * FROM FEA_Nodes").Rows.Count);
                Assert.Equal(0, p.Query("SELECT * FROM FEA_PlateElement").Rows.Count);
                Assert.Null(new HelperAPI().GetOpenForm<FrmMemberData>());
            }
        }

        [Fact]
        public void LoadCombinationsAreEmptyWhenEtabsIsNotFound()
        {
            using (var p = new TestProject())
            {
                // The helper yields the captions raised and a count of listed combinations;
                // without ETABS a box captioned Extraction appears and the count is zero.
                var (captions, listed) = ApiTests.ListUltimateCombinations<FrmLoadCombinationColumn>(new API().ShowLoadCombinationColumnFile);

                Assert.Equal(new[] { "", "Extraction" }, captions);
                Assert.Equal(0, listed);
                Assert.Contains(NotFound, p.ErrorLog);
            }
        }

        // The force jobs read the model's state for the cache signature before they clear their
        // table, so a run without ETABS keeps the results already stored.
        [Theory]
        [InlineData(nameof(API.ExtractForceEnveData), "StressList_Reaction",
            "INSERT INTO LoadCombination_Service_Footing VALUES ('1', 'DL', 1); INSERT INTO LoadCombination_Ultimate_Footing VALUES ('2', 'ULS');")]
        [InlineData(nameof(API.ExtractBeamStress), "StressList_Beam",
            "INSERT INTO LoadCombination_Service_Beam VALUES ('1', 'DL'); INSERT INTO LoadCombination_Ultimate_Beam VALUES ('2', 'ULS'); INSERT INTO FEA_MemberMark (MemberNo, ElementType, Mark) VALUES ('1', 'Beam', '1');")]
        [InlineData(nameof(API.ExtractColumnStress), "StressList_Column",
            "INSERT INTO LoadCombination_Ultimate_Column VALUES ('2', 'ULS'); INSERT INTO FEA_MemberMark (MemberNo, ElementType, Mark) VALUES ('1', 'Column', '1');")]
        [InlineData(nameof(API.ExtractSteelStress), "StressList_Steel",
            "INSERT INTO LoadCombination_Ultimate_Steel VALUES ('2', 'ULS'); INSERT INTO FEA_MemberMark (MemberNo, ElementType, Mark) VALUES ('1', 'Beam', '1'); INSERT INTO FEA_MemberAssign (MemberNo, SectionNo) VALUES ('1', '1'); INSERT INTO FEA_Sections (SectionNo, Material) VALUES (1, 'STEEL');")]
        public void ForceJobLogsEtabsNotFoundAndKeepsItsStoredResults(string job, string table, string combosAndMembers)
        {
            using (var p = new TestProject())
            {
                // The script is appended as is, so each case's SQL ends in a semicolon before the
                // one ULS row added to the job's result table.
                p.Execute(combosAndMembers + $"INSERT INTO {table} (LoadCombination) VALUES ('ULS');");
                // The job is looked up by name and invoked with the three arguments each force job
                // takes; it must raise no message box.
                Assert.Empty(Dialogs.CloseMessageBoxes(() => typeof(API).GetMethod(job)
                    .Invoke(new API(), new object[] { p.SaveLocation, p.ErrorLocation, "ETABS" })));

                Assert.Contains(NotFound, p.ErrorLog);
                // Exactly one row means the seeded ULS row is still there and nothing was added.
                Assert.Equal(1, p.Query("SELECT * FROM " + table).Rows.Count);
                Assert.Null(new HelperAPI().GetOpenForm<FrmStressExtract>());
            }
        }
    }
}
