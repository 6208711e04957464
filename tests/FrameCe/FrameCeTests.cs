/*
 * Tests the FrameCe path, which reads beam, column and reaction result files in CSV form, builds
 * the model tables from them and writes per-combination forces into the StressList tables.
 * WriteFrame writes a small portal into the project folder and puts each file's path in a static
 * FEAAccessStoreData field that the extractors read, so each test that needs the files writes them
 * again. Extracted runs NodeCoordinate and then MemberConnection before choosing the combinations.
 * Expected rows are compared as the text p.Rows returns, with rows separated by spaces and fields
 * by commas. The last test calls FrameCeForceSampler directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalroNix.Common.FEAccess;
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

        // A portal: concrete columns 1 (node 1 up to 2) and 2 (node 3 up to 4), 0.4 x 0.4, 3 m;
        // steel beam 3, 0.3 x 0.5, 6 m, running from node 4 back to node 2. Load "1.2D+1.6L" and
        // "D+L" at half of it.
        static void WriteFrame(TestProject p)
        {
            var beam = new List<string> { MemberHeader };
            var column = new List<string> { MemberHeader };
            // D+L repeats every 1.2D+1.6L line at factor 0.5, so each D+L figure expected below is
            // half its 1.2D+1.6L twin.
            foreach (var (load, k) in new[] { ("1.2D+1.6L", 1.0), ("D+L", 0.5) })
            {
                // Distance from node 4, shear, moment: -40 at node 4, 15 at midspan, -20 at node 2.
                foreach (var (d, v, m) in new[] { (0, -30, -40), (1, -20, -5), (3, 0, 15), (5, 20, -5), (6, 30, -20) })
                    beam.Add($"3,4,6,0,3,2,0,0,3,0.3,0.5,Steel,{load},{d},{v * k},{m * k}");
                // Columns get stations at 0 to 3 m: column 1 has shear -4 and moment 8 - 4x,
                // running 8, 4, 0, -4, and column 2 has the same with signs flipped.
                for (int x = 0; x <= 3; x++)
                {
                    column.Add($"1,1,0,0,0,2,0,0,3,0.4,0.4,Concrete,{load},{x},{-4 * k},{(8 - 4 * x) * k}");
                    column.Add($"2,3,6,0,0,4,6,0,3,0.4,0.4,Concrete,{load},{x},{4 * k},{(4 * x - 8) * k}");
                }
            }
            // Each assignment both stores the path in the static location field and hands it to
            // WriteAllLines, so the extractors find the files written here.
            File.WriteAllLines(FEAAccessStoreData.FrameCeBeamLocation = Path.Combine(p.Folder, "beam.csv"), beam);
            File.WriteAllLines(FEAAccessStoreData.FrameCeColumnLocation = Path.Combine(p.Folder, "column.csv"), column);
            // The value 30.456 is there to show the two-place rounding, coming out as 30.46.
            File.WriteAllLines(FEAAccessStoreData.FrameCeReactionLocation = Path.Combine(p.Folder, "reaction.csv"), new[]
            {
                "Node,Load,Vertical,Horizontal,Moment",
                "1,1.2D+1.6L,30.456,-4,8", "3,1.2D+1.6L,30,4,-8", "1,D+L,15,-2,4"
            });
        }

        /// <summary>
        /// Writes the files and builds the model, then chooses ComboNo 0 in each dialog table: D+L
        /// as the service combination and 1.2D+1.6L as the ultimate one.
        /// </summary>
        static ExtractFRAMECeResult Extracted(TestProject p)
        {
            WriteFrame(p);
            var frameCe = new ExtractFRAMECeResult();
            frameCe.NodeCoordinate(p.SaveLocation, p.ErrorLocation);
            frameCe.MemberConnection(p.SaveLocation, p.ErrorLocation);
            // After the model: extracting it clears the chosen combinations.
            foreach (var (table, name) in new[] { ("Service_Footing", "D+L"), ("Ultimate_Footing", "1.2D+1.6L"), ("Service_Beam", "D+L"),
                                                  ("Ultimate_Beam", "1.2D+1.6L"), ("Ultimate_Column", "1.2D+1.6L"), ("Ultimate_Steel", "1.2D+1.6L") })
                p.Execute($"INSERT INTO LoadCombination_{table} (ComboNo, ComboName) VALUES ('0', '{name}')");
            return frameCe;
        }

        [Fact]
        public void Locations_AreStoredWithTheirCounts_AndReadBack()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                WriteFrame(p);
                var api = new API();
                api.SelectBeamLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                api.SelectColumnLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                api.SelectReactionLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                string beam = FEAAccessStoreData.FrameCeBeamLocation, reaction = FEAAccessStoreData.FrameCeReactionLocation;

                // With the locations and these counts cleared, the values asserted next can only
                // come back from the project.
                FEAAccessStoreData.FrameCeBeamLocation = FEAAccessStoreData.FrameCeColumnLocation = FEAAccessStoreData.FrameCeReactionLocation = null;
                FEAAccessStoreData.FrameCeBeamLineCount = FEAAccessStoreData.FrameCeColumnLoadCount = FEAAccessStoreData.FrameCeReactionLineCount = 0;
                // The beam file has 10 lines after its header (5 stations x 2 loads), the reaction
                // file has 3, and each file has 2 loads.
                api.GetCountFrameCe(p.SaveLocation, p.ErrorLocation);

                Assert.Equal((beam, 10, 2), (FEAAccessStoreData.FrameCeBeamLocation, FEAAccessStoreData.FrameCeBeamLineCount, FEAAccessStoreData.FrameCeBeamLoadCount));
                Assert.Equal((16, 2), (FEAAccessStoreData.FrameCeColumnLineCount, FEAAccessStoreData.FrameCeColumnLoadCount));
                Assert.Equal((reaction, 3, 2), (FEAAccessStoreData.FrameCeReactionLocation, FEAAccessStoreData.FrameCeReactionLineCount, FEAAccessStoreData.FrameCeReactionLoadCount));
                // Counts are also kept as text in General_Information: 16 column lines is 4
                // stations x 2 columns x 2 loads.
                Assert.Equal("16", p.Query("SELECT Value FROM General_Information WHERE ProjectData = 'FrameCeColumnLineCount'").Rows[0][0]);
            }
        }

        [Fact]
        public void LocationNotSet_IsLogged_StoresNothing_AndKeepsTheModel()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                var frameCe = Extracted(p);
                FEAAccessStoreData.FrameCeBeamLocation = FEAAccessStoreData.FrameCeColumnLocation = null;
                // Without a beam location the count step logs the missing location and stores an
                // empty value.
                frameCe.SetCountBeamLocationFrameCe(p.SaveLocation, p.ErrorLocation);
                frameCe.NodeCoordinate(p.SaveLocation, p.ErrorLocation);

                // No beam location gives an empty combination list rather than an exception.
                Assert.Empty(frameCe.GetFrameLoadCombinationBeam(p.ErrorLocation));
                Assert.Contains("FrameCeBeam result file location not set", p.ErrorLog);
                Assert.Equal("", p.Query("SELECT Value FROM General_Information WHERE ProjectData = 'FrameCeBeamLineCount'").Rows[0][0]);
                Assert.Equal(4, p.Query("SELECT * FROM FEA_Nodes").Rows.Count);
            }
        }

        [Fact]
        public void Combinations_ForEachDialog_ComeFromItsFile_InFileOrder()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                WriteFrame(p);
                var frameCe = new ExtractFRAMECeResult();
                // Wind appears only in the column file, so the column dialog lists three loads and
                // the beam dialog two, each in the order the loads first appear.
                File.AppendAllLines(FEAAccessStoreData.FrameCeColumnLocation, new[] { "1,1,0,0,0,2,0,0,3,0.4,0.4,Concrete,Wind,0,1,1" });
                // The reaction location is saved to the project here, before the static field is
                // cleared on the next line.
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
                Assert.Empty(Dialogs.CloseMessageBoxes(() => Extracted(p)));
                Assert.Equal("", p.ErrorLog);

                // File coordinates are in metres and the table holds millimetres, so Z 3 becomes
                // 3000.
                Assert.Equal("1,0,0,0 2,0,0,3000 3,6000,0,0 4,6000,0,3000", p.Rows("SELECT * FROM FEA_Nodes ORDER BY Node"));
                Assert.Equal("1,1,2 2,3,4", p.Rows("SELECT * FROM FEA_Column_Member ORDER BY MemberNo"));
                Assert.Equal("3,4,2", p.Rows("SELECT * FROM FEA_Beam_Member"));
                // Sections are numbered with the steel beam first, sizes in millimetres and the
                // material upper-cased; both carry shape type 2.
                Assert.Equal("1,2,300,500,STEEL 2,2,400,400,CONCRETE",
                    p.Rows("SELECT SectionNo, ShapeType, Width, Height, Material FROM FEA_Sections ORDER BY SectionNo"));
                // All three members are on level 2, named 3.0m after the 3 m height of their top
                // nodes.
                Assert.Equal("1,2,Column,2,3.0m 2,2,Column,2,3.0m 3,1,Beam,2,3.0m", p.Rows("SELECT ma.MemberNo, ma.SectionNo, mm.ElementType, ma.LevelNo, l.LevelName " +
                    "FROM FEA_MemberAssign ma JOIN FEA_MemberMark mm ON mm.MemberNo = ma.MemberNo JOIN FEA_Levels l ON l.LevelNo = ma.LevelNo ORDER BY ma.MemberNo"));
            }
        }

        [Fact]
        public void Reactions_AreWrittenPerFootingCombination_AndSeedTheFootings()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                var frameCe = Extracted(p);
                Assert.Empty(Dialogs.CloseMessageBoxes(() => frameCe.ExtractReactionForces(p.SaveLocation, p.ErrorLocation)));

                // Vertical is Axial, Moment MomentY and Horizontal ShearX, as magnitudes to 2 places;
                // node 3 has no D+L line and gets zeros.
                Assert.Equal("1,D+L,15,0,4,2,0 3,D+L,0,0,0,0,0 1,1.2D+1.6L,30.46,0,8,4,0 3,1.2D+1.6L,30,0,8,4,0",
                    p.Rows("SELECT * FROM StressList_Reaction"));
                // Each support gets a footing design row; 400 matches the 0.4 m column section in
                // millimetres.
                Assert.Equal("1,400 3,400", p.Rows("SELECT Support, ColumnWidth FROM Foundation_Isolated_TempSaveDesign ORDER BY Support"));
            }
        }

        [Fact]
        public void BeamForces_AreWrittenPerCombination_WithTheirEnvelopes()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                var frameCe = Extracted(p);
                // Rows come one per chosen combination, D+L first, then Ultimate and Service rows,
                // which equal 1.2D+1.6L and D+L with one combination on each side. Under 1.2D+1.6L
                // the node 2 end gives shear 30 and top moment 20, and midspan gives a bottom
                // moment of 15; D+L halves each.
                Assert.Empty(Dialogs.CloseMessageBoxes(() => frameCe.ExtractIndividualBeamForce(p.SaveLocation, p.ErrorLocation)));

                // The beam runs from node 4, away from the origin, so its left is node 2: -20 there
                // and -40 at node 4 (right).
                Assert.Equal("D+L,15,0,15,10,7.5,20 1.2D+1.6L,30,0,30,20,15,40 Ultimate,30,0,30,20,15,40 Service,15,0,15,10,7.5,20",
                    p.Rows("SELECT LoadCombination, ShearXLeft, ShearXMid, ShearXRight, MomentXTopLeft, MomentXBotMid, MomentXTopRight FROM StressList_Beam"));
            }
        }

        [Fact]
        public void ColumnAndSteelForces_AreWrittenPerUltimateCombination()
        {
            using (var p = new TestProject("FRAMECE"))
            {
                var frameCe = Extracted(p);
                // Column and steel jobs share one action, so a box raised by either fails the
                // check; only 1.2D+1.6L is chosen for both tables.
                Assert.Empty(Dialogs.CloseMessageBoxes(() =>
                {
                    // Column 1's moments 8, 4, 0, -4 at 0 to 3 m give 8 on the left and 4 in the
                    // middle and on the right; shear -4 is written as 4.
                    frameCe.ExtractIndividualColumnForce(p.SaveLocation, p.ErrorLocation);
                    frameCe.ExtractIndividualSteelForce(p.SaveLocation, p.ErrorLocation);
                }));

                // The moment is the major one (MomentY), whichever its sign.
                Assert.Equal("1,1.2D+1.6L,4,8,4,4 2,1.2D+1.6L,4,8,4,4",
                    p.Rows("SELECT MemberNo, LoadCombination, ShearXLeft, MomentYLeft, MomentYMid, MomentYRight FROM StressList_Column ORDER BY MemberNo"));
                // The steel beam's MomentX is the larger of its top and bottom moments.
                Assert.Equal("3,1.2D+1.6L,30,20,15,40", p.Rows("SELECT MemberNo, LoadCombination, ShearXLeft, MomentXLeft, MomentXMid, MomentXRight FROM StressList_Steel"));
            }
        }

        [Fact]
        public void Sampler_TakesPeakShear_AndBothMomentSigns_PerZone_SkippingTheGaps()
        {
            // On a 10 m member the left zone includes the station at 1.7 m and the right zone the
            // stations at 9 and 10 m. The 99 values at 2 m fall in a gap, and the middle zone is
            // empty.
            var r = FrameCeForceSampler.Sample(new[]
            {
                new FrameCeForceSampler.Station(0, 5, -40), new FrameCeForceSampler.Station(1.7, 8, 12),
                new FrameCeForceSampler.Station(2, 99, 99),
                new FrameCeForceSampler.Station(9, -30, -6), new FrameCeForceSampler.Station(10, -20, -50),
            }, 10);

            // Shear is the largest magnitude in each zone: 8 on the left, 30 from -30 on the
            // right, and 0 for the empty middle.
            Assert.Equal((8.0, 0.0, 30.0), (r.ShearLeft, r.ShearMid, r.ShearRight));
            // Negative moments become top moments as magnitudes, 40 and 50; the positive 12 is the
            // only bottom moment, and zones without one give 0.
            Assert.Equal((40.0, 0.0, 50.0), (r.MomentTopLeft, r.MomentTopMid, r.MomentTopRight));
            Assert.Equal((12.0, 0.0, 0.0), (r.MomentBotLeft, r.MomentBotMid, r.MomentBotRight));
        }
    }
}
