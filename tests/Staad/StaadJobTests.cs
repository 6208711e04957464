using System.Linq;
using Microsoft.Win32;
using TalroNix.Common.FEAccess;
using TalroNix.Common.FEAccess.FormFEA;
using TalroNix.Common.FEAccess.LoadCombination;
using TalroNix.Common.HelperFunction;
using TalroNix.Tests.Api;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Staad
{
    /// <summary>
    /// Each STAAD job through API, as the host calls it. STAAD is attached by COM, which Mono lacks, so
    /// every job that needs the program ends in the code's own "not running" path; the registry job runs.
    /// </summary>
    public class StaadJobTests
    {
        [Fact]
        public void RegistryEditorWritesOpenStaadKeys()
        {
            Registry.ClassesRoot.DeleteSubKeyTree("StaadPro.OpenSTAAD", false);
            Assert.Equal(new[] { "" }, Dialogs.CloseMessageBoxes(new API().StaadRegistryEditor));
            Assert.Null(new HelperAPI().GetOpenForm<FrmMemberData>());
            using (var key = Registry.ClassesRoot.OpenSubKey("StaadPro.OpenSTAAD\\CLSID"))
                Assert.Equal("{1797F52C-C5E2-4F41-B524-F5A107EA6453}", key.GetValue(""));
            using (var key = Registry.ClassesRoot.OpenSubKey("Wow6432Node\\CLSID\\{1797F52C-C5E2-4F41-B524-F5A107EA6453}\\ProgID"))
                Assert.Equal("StaadPro.OpenSTAAD", key.GetValue(""));
        }

        [Fact]
        public void ExtractModelClearsTheModelFirstAndReportsStaadNotRunning()
        {
            using (var p = new TestProject("STAAD"))
            {
                p.Execute("INSERT INTO FEA_Nodes (Node) VALUES ('1');");
                var captions = Dialogs.CloseMessageBoxes(() => new API().ExtractDataFile(p.SaveLocation, p.ErrorLocation, "STAAD"));

                Assert.Equal(new[] { "", "Error", "", "Error", "", "Error" }, captions);
                Assert.Equal(0, p.Query("SELECT * FROM FEA_Nodes").Rows.Count);
                Assert.Null(new HelperAPI().GetOpenForm<FrmMemberData>());
            }
        }

        [Fact]
        public void LoadCombinationsAreNullWhenStaadIsNotRunning()
        {
            using (var p = new TestProject("STAAD"))
            {
                var (captions, listed) = ApiTests.ListUltimateCombinations<FrmLoadCombinationBeam>(new API().ShowLoadCombinationBeamFile);

                Assert.Equal(new[] { "", "Extraction" }, captions);
                Assert.Equal(0, listed);
            }
        }

        // The result jobs check STAAD before they clear anything, so the results already stored stay.
        [Theory]
        [InlineData(nameof(API.ExtractForceEnveData), "StressList_Reaction",
            "INSERT INTO LoadCombination_Service_Footing VALUES ('1', 'DL', 1); INSERT INTO LoadCombination_Ultimate_Footing VALUES ('2', 'ULS');")]
        [InlineData(nameof(API.ExtractBeamStress), "StressList_Beam",
            "INSERT INTO LoadCombination_Service_Beam VALUES ('1', 'DL'); INSERT INTO LoadCombination_Ultimate_Beam VALUES ('2', 'ULS');")]
        [InlineData(nameof(API.ExtractColumnStress), "StressList_Column", "INSERT INTO LoadCombination_Ultimate_Column VALUES ('2', 'ULS');")]
        [InlineData(nameof(API.ExtractSteelStress), "StressList_Steel", "INSERT INTO LoadCombination_Ultimate_Steel VALUES ('2', 'ULS');")]
        [InlineData(nameof(API.ExtractStoryDriftData), "StressList_StoryDrift", "CREATE TABLE StressList_StoryDrift (LoadCombination TEXT);")]
        public void ResultJobSaysNoResultsAndKeepsItsStoredResults(string job, string table, string setup)
        {
            using (var p = new TestProject("STAAD"))
            {
                p.Execute(setup + $"INSERT INTO {table} (LoadCombination) VALUES ('ULS');");
                var captions = Dialogs.CloseMessageBoxes(() => typeof(API).GetMethod(job)
                    .Invoke(new API(), new object[] { p.SaveLocation, p.ErrorLocation, "STAAD" }));

                Assert.Equal(new[] { "", "" }, captions);
                Assert.Equal(1, p.Query("SELECT * FROM " + table).Rows.Count);
                Assert.Equal("", p.ErrorLog);
                Assert.Null(new HelperAPI().GetOpenForm<FrmStressExtract>());
            }
        }

        [Fact]
        public void ModellingCommandsDoNothingWhenStaadIsNotRunning()
        {
            var staad = new API();
            int element = 7;
            double angle = 30, nodeAngle = 45;
            object type = null, groups = null, members = "unset", property = null;
            var captions = Dialogs.CloseMessageBoxes(() =>
            {
                staad.AddFloor("L1", "Slab");
                groups = staad.GetFloorGroup();
                staad.DeleteFloorGroup("_L1Slab");
                type = staad.CheckType();
                staad.Toggle(1, true);
                members = staad.STAADMember();
                property = staad.STAADMemberProperty(1);
                staad.GetTheOffsetProperty(new[] { 1 }, 0, 0.1, 0.2);
                staad.OffsetAuto(true);
                staad.ReleaseProperty(true, false, false, false, false, true, true);
                staad.AddFixedSupport();
                staad.MaterialDummy();
                staad.MaterialRetaining();
                staad.MaterialShear();
                staad.BeamAngle(10, ref element, ref angle);
                staad.NodeAngle(10, ref nodeAngle);
                staad.ColumnRotate(90);
            });

            // Every command's attach fails with its own box; six say "STAAD is not running" under
            // "Error"; OffsetAuto reports no "Offset Complete" when nothing was offset.
            Assert.Equal(17 + 6, captions.Count);
            Assert.Equal(6, captions.Count(c => c == "Error"));
            Assert.Empty((string[])groups);
            Assert.Equal("", type);
            Assert.Null(members);
            Assert.Empty((double[])property);
            Assert.Equal((7, 30.0, 45.0), (element, angle, nodeAngle));
        }
    }
}
