using System.IO;
using System.Linq;
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.ExtractClass.FrameCe;
using TalroNix.Common.GraphicsData;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.FrameCe
{
    public class FrameCeTests
    {
        const string MemberHeader = "Member,NodeI,XI,YI,ZI,NodeJ,XJ,YJ,ZJ,Width,Depth,Material,Load,Distance,Shear,Moment";

        // A portal: columns 1 and 2 (0.4 x 0.4, 3 m), beam 3 (0.3 x 0.5, 6 m) fixed at both ends
        // under 10 kN/m in load "1.2D+1.6L", half of it in "D+L".
        static void WriteFrame(TestProject p)
        {
            var beam = new System.Collections.Generic.List<string> { MemberHeader };
            foreach (var (load, w) in new[] { ("1.2D+1.6L", 10.0), ("D+L", 5.0) })
                for (int x = 0; x <= 6; x++)
                    beam.Add($"3,2,0,0,3,4,6,0,3,0.3,0.5,Concrete,{load},{x},{w * (3 - x)},{-w * 3 + w * x * (6 - x) / 2}");
            var column = new System.Collections.Generic.List<string> { MemberHeader };
            foreach (var load in new[] { "1.2D+1.6L", "D+L" })
                for (int x = 0; x <= 3; x++)
                    column.Add($"1,1,0,0,0,2,0,0,3,0.4,0.4,Concrete,{load},{x},-4,{8 - 4 * x}\n2,3,6,0,0,4,6,0,3,0.4,0.4,Concrete,{load},{x},4,{4 * x - 8}");
            File.WriteAllLines(FEAAccessStoreData.FrameCeBeamLocation = Path.Combine(p.Folder, "beam.csv"), beam);
            File.WriteAllLines(FEAAccessStoreData.FrameCeColumnLocation = Path.Combine(p.Folder, "column.csv"), column);
            File.WriteAllLines(FEAAccessStoreData.FrameCeReactionLocation = Path.Combine(p.Folder, "reaction.csv"), new[]
            {
                "Node,Load,Vertical,Horizontal,Moment",
                "1,1.2D+1.6L,30,-4,8", "3,1.2D+1.6L,30,4,-8", "1,D+L,15,-2,4", "3,D+L,15,2,-4"
            });
        }

        [Fact]
        public void Locations_AreStoredWithTheirCounts_AndReadBack()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                WriteFrame(p);
                var frameCe = new ExtractFRAMECeResult();
                frameCe.SetCountBeamLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                frameCe.SetCountColumnLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                frameCe.SetCountReactionFrameCe(p.SaveLocation, p.ErrorLocation);
                string beam = FEAAccessStoreData.FrameCeBeamLocation, reaction = FEAAccessStoreData.FrameCeReactionLocation;

                FEAAccessStoreData.FrameCeBeamLocation = FEAAccessStoreData.FrameCeColumnLocation = FEAAccessStoreData.FrameCeReactionLocation = null;
                FEAAccessStoreData.FrameCeBeamLineCount = FEAAccessStoreData.FrameCeColumnLoadCount = FEAAccessStoreData.FrameCeReactionLineCount = 0;
                frameCe.GetCountBeamLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                frameCe.GetCountColumnLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                frameCe.GetCountReactionFrameCe(p.SaveLocation, p.ErrorLocation);

                Assert.Equal((beam, 14, 2), (FEAAccessStoreData.FrameCeBeamLocation, FEAAccessStoreData.FrameCeBeamLineCount, FEAAccessStoreData.FrameCeBeamLoadCount));
                Assert.Equal((16, 2), (FEAAccessStoreData.FrameCeColumnLineCount, FEAAccessStoreData.FrameCeColumnLoadCount));
                Assert.Equal((reaction, 4, 2), (FEAAccessStoreData.FrameCeReactionLocation, FEAAccessStoreData.FrameCeReactionLineCount, FEAAccessStoreData.FrameCeReactionLoadCount));
                Assert.Equal("16", p.Query("SELECT Value FROM General_Information WHERE ProjectData = 'FrameCeColumnLineCount'").Rows[0][0]);
            }
        }

        [Fact]
        public void LocationNotSet_IsLogged_StoresNothing_AndListsNoCombinations()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                FEAAccessStoreData.FrameCeBeamLocation = null;
                var frameCe = new ExtractFRAMECeResult();
                frameCe.SetCountBeamLocationFrameCe(p.SaveLocation, p.ErrorLocation);

                Assert.Empty(frameCe.GetFrameLoadCombinationBeam(p.ErrorLocation));
                Assert.Contains("FrameCeBeam result file location not set", p.ErrorLog);
                Assert.Equal("", p.Query("SELECT Value FROM General_Information WHERE ProjectData = 'FrameCeBeamLineCount'").Rows[0][0]);
            }
        }

        [Fact]
        public void Combinations_ForEachDialog_ComeFromItsFile_InFileOrder()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                WriteFrame(p);
                var frameCe = new ExtractFRAMECeResult();
                File.AppendAllLines(FEAAccessStoreData.FrameCeColumnLocation, new[] { "1,1,0,0,0,2,0,0,3,0.4,0.4,Concrete,Wind,0,1,1" });
                frameCe.SetCountReactionFrameCe(p.SaveLocation, p.ErrorLocation);
                FEAAccessStoreData.FrameCeReactionLocation = null;

                var beam = frameCe.GetFrameLoadCombinationBeam(p.ErrorLocation);
                Assert.Equal(new[] { (0, "1.2D+1.6L"), (1, "D+L") }, beam.Select(c => (c.CaseNumber, c.CaseTitle)));
                Assert.Equal(new[] { "1.2D+1.6L", "D+L", "Wind" }, frameCe.GetFrameLoadCombinationColumn(p.ErrorLocation).Select(c => c.CaseTitle));
                // The footing dialog reads the reaction file stored in the project.
                Assert.Equal(new[] { "1.2D+1.6L", "D+L" }, frameCe.GetFootingLoadCombinations(p.SaveLocation).Select(c => c.CaseTitle));
            }
        }

        [Fact]
        public void PlaneFrame_IsExtractedIntoTheModelTables()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                WriteFrame(p);
                var frameCe = new ExtractFRAMECeResult();
                frameCe.NodeCoordinate(p.SaveLocation, p.ErrorLocation);

                var nodes = p.Query("SELECT Node, X_Coordinate, Z_Coordinate FROM FEA_Nodes ORDER BY Node").Rows.Cast<System.Data.DataRow>()
                    .Select(r => ($"{r[0]}", System.Convert.ToDouble(r[1]), System.Convert.ToDouble(r[2])));
                Assert.Equal(new[] { ("1", 0.0, 0.0), ("2", 0.0, 3000.0), ("3", 6000.0, 0.0), ("4", 6000.0, 3000.0) }, nodes);
                Assert.Equal(2, p.Query("SELECT * FROM FEA_Levels").Rows.Count);
            }
        }

        [Fact]
        public void Sampler_TakesPeakShear_AndBothMomentSigns_PerZone_SkippingTheGaps()
        {
            var r = FrameCeForceSampler.Sample(new[]
            {
                new FrameCeForceSampler.Station(0, 5, -40), new FrameCeForceSampler.Station(1.7, 8, 12),
                new FrameCeForceSampler.Station(2, 99, 99),
                new FrameCeForceSampler.Station(9, -30, -6), new FrameCeForceSampler.Station(10, -20, -50),
            }, 10);

            Assert.Equal((8.0, 0.0, 30.0), (r.ShearLeft, r.ShearMid, r.ShearRight));
            Assert.Equal((40.0, 0.0, 50.0), (r.MomentTopLeft, r.MomentTopMid, r.MomentTopRight));
            Assert.Equal((12.0, 0.0, 0.0), (r.MomentBotLeft, r.MomentBotMid, r.MomentBotRight));
        }
    }
}
