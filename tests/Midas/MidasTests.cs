/*
 * Tests the MIDAS path, which builds the model tables and per-combination force tables from seven
 * CSV exports: nodes, elements, materials, sections, combinations, element forces and reactions.
 * WriteFiles writes a small portal into the project folder and stores each path in a static
 * FEAAccessStoreData field that the extractors read. WriteModel then runs NodeCoordinate,
 * MemberConnection and PlateConnection. SetCombos chooses S1 or U1 in each combination table
 * before a force job runs. Expected rows are compared as p.Rows text, and the last test calls
 * MidasForceSampler directly.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using TalroNix.Common.FEAccess;
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.FEAccess.ExtractClass.Midas;
using TalroNix.Common.GraphicsData;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Midas
{
    public class MidasTests
    {
        // A portal: concrete columns 1 (node 1 up to 2) and 2 (node 4 down to 3), 0.4 x 0.4, 3 m;
        // steel H beam 3 (node 2 to 4), 0.3 x 0.6, 6 m; a triangular plate 10. Loads S1 (service)
        // and U1 (ultimate, 1.5 x S1).
        static ExtractMIDASResult WriteModel(TestProject p)
        {
            WriteFiles(p);
            var midas = new ExtractMIDASResult();
            midas.NodeCoordinate(p.SaveLocation, p.ErrorLocation);
            midas.MemberConnection(p.SaveLocation, p.ErrorLocation);
            midas.PlateConnection(p.SaveLocation, p.ErrorLocation);
            return midas;
        }

        internal static void WriteFiles(TestProject p)
        {
            // Writes the lines into the project folder and returns the full path, which the caller
            // puts in a location field.
            string Write(string name, params string[] lines)
            {
                string path = Path.Combine(p.Folder, name);
                File.WriteAllLines(path, lines);
                return path;
            }
            FEAAccessStoreData.MIDASNodesLocation = Write("nodes.csv", "Node,X,Y,Z", "1,0,0,0", "2,0,0,3", "3,6,0,0", "4,6,0,3");
            // Element 2 is listed from node 4 to node 3, top to bottom; beam 3 has Beta 90, and
            // plate 10 names only three nodes.
            FEAAccessStoreData.MIDASElementsLocation = Write("elements.csv", "Element,Type,Material,Section,Node1,Node2,Node3,Node4,Beta",
                "1,BEAM,1,1,1,2,,,0", "2,BEAM,1,1,4,3,,,0", "3,BEAM,2,2,2,4,,,90", "10,PLATE,1,0,1,3,4,,0");
            // The Material and Section columns of the elements point at these IDs: material 1 and
            // section 1 (SB, 0.4 x 0.4) for the columns, and 2 and 2 (H, 0.3 x 0.6) for the beam.
            FEAAccessStoreData.MIDASMaterialsLocation = Write("materials.csv", "ID,Type", "1,CONC", "2,STEEL");
            FEAAccessStoreData.MIDASSectionsLocation = Write("sections.csv", "ID,Shape,B,H", "1,SB,0.4,0.4", "2,H,0.3,0.6");
            FEAAccessStoreData.MIDASLoadCombinationLocation = Write("combinations.csv", "Name", "S1", "U1");
            // Values such as 1.234 and 100.456 are there to show the two-place rounding.
            FEAAccessStoreData.MIDASReactionStressLocation = Write("reactions.csv", "Node,Load,FX,FY,FZ,MX,MY,MZ",
                "1,S1,1.234,-2,100.456,3,-4,5", "3,S1,-1,2,90,0,0,0", "1,U1,2,-3,150,4.5,-6,7");
            // Beam 3: moment y -50 at node 2, +30 at midspan, -40 at node 4; stations at 1.5 and
            // 4.5 m fall between the windows. Column 2 runs down: node 4 is at 0 m, node 3 at 3 m.
            var forces = new[] { "Element,Load,Position,Axial,ShearY,ShearZ,Torsion,MomentY,MomentZ" }.Concat(
                from load in new[] { ("S1", 1.0), ("U1", 1.5) }
                from station in new[] { "0,1,2,20,0,-50,3", "1.5,0,0,99,0,99,0", "3,0,0,0,0,30,0", "4.5,0,0,99,0,99,0", "6,0,0,-20,0,-40,0" }
                let v = station.Split(',').Select(double.Parse).ToArray()
                select $"3,{load.Item1},{v[0]},{string.Join(",", v.Skip(1).Select(x => x * load.Item2))}")
                .Concat(new[] { "2,U1,0,-200,0,5,0,10,0", "2,U1,3,-210,0,5,0,-25,0" });
            // Beam 3 gets five stations for each of S1 and U1, with U1 scaling every value but the
            // position by 1.5; column 2 gets two U1 stations and column 1 none.
            FEAAccessStoreData.MIDASColumnBeamStressLocation = Write("forces.csv", forces.ToArray());
        }

        /// <summary>
        /// Chooses one combination per dialog table as ComboNo 0: S1 on the service side and U1 on
        /// the ultimate side.
        /// </summary>
        internal static void SetCombos(TestProject p)
        {
            foreach (var (table, name) in new[] { ("Service_Footing", "S1"), ("Ultimate_Footing", "U1"), ("Service_Beam", "S1"),
                                                  ("Ultimate_Beam", "U1"), ("Ultimate_Column", "U1"), ("Ultimate_Steel", "U1") })
                p.Execute($"INSERT INTO LoadCombination_{table} (ComboNo, ComboName) VALUES ('0', '{name}')");
        }

        static string Rows(TestProject p, string sql) => p.Rows(sql);

        [Fact]
        public void Locations_AreStored_AndReadBackWhenTheProjectOpens()
        {
            using (var p = new TestProject("MIDAS"))
            {
                var api = new API();
                // Seven distinct names, so a field read back under another field's key would show
                // in the array compare.
                string[] names = { "n.csv", "e.csv", "m.csv", "s.csv", "c.csv", "f.csv", "r.csv" };
                (FEAAccessStoreData.MIDASNodesLocation, FEAAccessStoreData.MIDASElementsLocation, FEAAccessStoreData.MIDASMaterialsLocation,
                 FEAAccessStoreData.MIDASSectionsLocation, FEAAccessStoreData.MIDASLoadCombinationLocation,
                 FEAAccessStoreData.MIDASColumnBeamStressLocation, FEAAccessStoreData.MIDASReactionStressLocation)
                    = (names[0], names[1], names[2], names[3], names[4], names[5], names[6]);
                // Each Select call saves its field's current value to the project; the actions run
                // in the same order as the names.
                foreach (Action<string, string> set in new Action<string, string>[] { api.SelectNodeLocationMIDAS, api.SelectMemberLocationMIDAS,
                    api.SelectMaterialLocationMIDAS, api.SelectSectionLocationMIDAS, api.SelectLoadCombinationLocationMIDAS,
                    api.SelectColumnBeamStressLocationMIDAS, api.SelectReactionStressLocationMIDAS })
                    set(p.SaveLocation, p.ErrorLocation);
                // Every field is cleared, so the values checked after GetCountMIDAS can only come
                // from the project.
                FEAAccessStoreData.MIDASNodesLocation = FEAAccessStoreData.MIDASElementsLocation = FEAAccessStoreData.MIDASMaterialsLocation =
                    FEAAccessStoreData.MIDASSectionsLocation = FEAAccessStoreData.MIDASLoadCombinationLocation =
                    FEAAccessStoreData.MIDASColumnBeamStressLocation = FEAAccessStoreData.MIDASReactionStressLocation = null;

                api.GetCountMIDAS(p.SaveLocation, p.ErrorLocation);

                Assert.Equal(names, new[] { FEAAccessStoreData.MIDASNodesLocation, FEAAccessStoreData.MIDASElementsLocation,
                    FEAAccessStoreData.MIDASMaterialsLocation, FEAAccessStoreData.MIDASSectionsLocation, FEAAccessStoreData.MIDASLoadCombinationLocation,
                    FEAAccessStoreData.MIDASColumnBeamStressLocation, FEAAccessStoreData.MIDASReactionStressLocation });
                // The force file's location is kept in General_Information under
                // MIDASColumnBeamStress.
                Assert.Equal("f.csv", p.Query("SELECT Value FROM General_Information WHERE ProjectData = 'MIDASColumnBeamStress'").Rows[0][0]);
            }
        }

        [Fact]
        public void Model_IsExtractedIntoTheFEATables()
        {
            using (var p = new TestProject("MIDAS"))
            {
                Assert.Empty(Dialogs.CloseMessageBoxes(() => WriteModel(p)));
                Assert.Equal("", p.ErrorLog);

                Assert.Equal("1,0,0,0 2,0,0,3000 3,6000,0,0 4,6000,0,3000", Rows(p, "SELECT * FROM FEA_Nodes ORDER BY Node"));
                // Column 2 keeps the file's order, node 4 then node 3, though it runs downward.
                Assert.Equal("1,1,2 2,4,3", Rows(p, "SELECT * FROM FEA_Column_Member ORDER BY MemberNo"));
                // Element 3 joins two nodes at the same height and lands in the beam table.
                Assert.Equal("3,2,4", Rows(p, "SELECT * FROM FEA_Beam_Member"));
                // The concrete section is a rectangle by its dimensions; the steel H keeps its code's
                // shape (3) with the thicknesses derived from it.
                Assert.Equal("1,2,400,400,CONCRETE,0,0 2,3,300,600,STEEL,18,30",
                    Rows(p, "SELECT SectionNo, ShapeType, Width, Height, Material, Tw, Tf FROM FEA_Sections ORDER BY SectionNo"));
                // Member 3's full assignment row, including the Beta of 90 from the elements file.
                Assert.Equal("0,2,3,2,Beam,3,90,0,0", Rows(p, "SELECT * FROM FEA_MemberAssign WHERE MemberNo = '3'"));
                Assert.Equal("3,Beam,3,0,None", Rows(p, "SELECT MemberNo, ElementType, Mark, GroupPart, GroupName FROM FEA_MemberMark WHERE MemberNo = '3'"));
                // Only the roof level is assigned, so the ground level is dropped.
                Assert.Equal("2,3.0m,3000,3000", Rows(p, "SELECT * FROM FEA_Levels"));
                // The three-node plate repeats its last node to fill Node4, giving 1, 3, 4, 4.
                Assert.Equal("1,1,3,4,4", Rows(p, "SELECT PlateNo, Node1, Node2, Node3, Node4 FROM FEA_PlateElement"));
            }
        }

        [Fact]
        public void Reactions_AreWrittenPerFootingCombination_AndSeedTheFootings()
        {
            using (var p = new TestProject("MIDAS"))
            {
                var midas = WriteModel(p);
                SetCombos(p);
                // Reaction rows follow the footing combinations SetCombos chose, S1 then U1.
                Assert.Empty(Dialogs.CloseMessageBoxes(() => midas.ExtractReactionForces(p.SaveLocation, p.ErrorLocation)));

                // Axial is FZ, shears FX and FY, moments MX and MY, as magnitudes to 2 places; node 3
                // has no U1 row and gets zeros.
                Assert.Equal("1,S1,100.46,3,4,1.23,2 3,S1,90,0,0,1,2 1,U1,150,4.5,6,2,3 3,U1,0,0,0,0,0",
                    Rows(p, "SELECT * FROM StressList_Reaction"));
                // Each supporting node gets a footing design row; 400 matches the 0.4 m column
                // section in millimetres.
                Assert.Equal("1,400 3,400", Rows(p, "SELECT Support, ColumnWidth FROM Foundation_Isolated_TempSaveDesign ORDER BY Support"));
                // Four column load rows, as many as the reaction rows written above.
                Assert.Equal(4, p.Query("SELECT * FROM Foundation_Isolated_TempColumnLoad").Rows.Count);
            }
        }

        [Fact]
        public void BeamForces_AreWrittenPerCombination_WithTheirEnvelopes()
        {
            using (var p = new TestProject("MIDAS"))
            {
                var midas = WriteModel(p);
                SetCombos(p);
                // U1 is 1.5 times S1 throughout, so 20 becomes 30 and 50 becomes 75. Ultimate
                // repeats U1 and Service repeats S1, the only combination chosen on each side.
                Assert.Empty(Dialogs.CloseMessageBoxes(() => midas.ExtractIndividualBeamForce(p.SaveLocation, p.ErrorLocation)));

                // Shear z is the major shear (ShearX), moment z the minor moment (MomentY); the gap
                // stations' 99 count nowhere; -20 at the right end gives 20.
                Assert.Equal("S1,20,2,20,1,50,30,40,0,3 U1,30,3,30,1.5,75,45,60,0,4.5 Ultimate,30,3,30,1.5,75,45,60,0,4.5 Service,20,2,20,1,50,30,40,0,3",
                    Rows(p, "SELECT LoadCombination, ShearXLeft, ShearYLeft, ShearXRight, AxialLeft, MomentXTopLeft, MomentXBotMid, MomentXTopRight, MomentXBotLeft, MomentYLeft FROM StressList_Beam"));
            }
        }

        [Fact]
        public void ColumnAndSteelForces_AreWrittenPerUltimateCombination()
        {
            using (var p = new TestProject("MIDAS"))
            {
                var midas = WriteModel(p);
                SetCombos(p);
                // Column 2's station at 3 m (-210, -25) gives the left values 210 and 25, and its
                // station at 0 m (-200, 10) gives the right values 200 and 10.
                Assert.Empty(Dialogs.CloseMessageBoxes(() =>
                {
                    // Only U1 is chosen for columns and steel; column 1 has no force rows and is
                    // written with zeros.
                    midas.ExtractIndividualColumnForce(p.SaveLocation, p.ErrorLocation);
                    // The steel beam's U1 moment y of -75 at node 2, 45 at midspan and -60 at node
                    // 4 gives 75, 45 and 60.
                    midas.ExtractIndividualSteelForce(p.SaveLocation, p.ErrorLocation);
                }));

                // Column 2 runs down from node 4, so its bottom (left) end is its last station.
                Assert.Equal("1,U1,0,0,0,0 2,U1,210,200,25,10",
                    Rows(p, "SELECT MemberNo, LoadCombination, AxialLeft, AxialRight, MomentYLeft, MomentYRight FROM StressList_Column ORDER BY MemberNo"));
                // The steel beam's MomentX is the larger of its top and bottom moments.
                Assert.Equal("3,U1,75,45,60", Rows(p, "SELECT MemberNo, LoadCombination, MomentXLeft, MomentXMid, MomentXRight FROM StressList_Steel"));
            }
        }

        [Fact]
        public void ALocationNotSet_IsLogged_AndTheModelIsKept()
        {
            using (var p = new TestProject("MIDAS"))
            {
                var midas = WriteModel(p);
                // Only the node location is cleared before NodeCoordinate runs again.
                FEAAccessStoreData.MIDASNodesLocation = null;
                midas.NodeCoordinate(p.SaveLocation, p.ErrorLocation);

                Assert.Contains("MIDASNode result file location not set", p.ErrorLog);
                Assert.Equal(4, p.Query("SELECT * FROM FEA_Nodes").Rows.Count);
            }
        }

        [Fact]
        public void Sampler_TakesEachWindowsStationsOnly()
        {
            // MomentMinor is the negative of Axial, so both have the same magnitude in each
            // window.
            MidasForceSampler.Station S(double at, double axial, double major)
                => new MidasForceSampler.Station { Length = at, Axial = axial, MomentMajor = major, MomentMinor = -axial };
            // Windows on 100: [0, 17], [33, 67], [83, 100], bounds included.
            var r = MidasForceSampler.SampleThreeWindows(new[] { S(0, -50, 5), S(17, 10, -8), S(20, 999, 999), S(100, -3, -4) }, 100);

            // The largest magnitude: -50 and 10 give 50; the major moment keeps both signs.
            Assert.Equal((50.0, 50.0, 5.0, -8.0), (r.Left.Axial, r.Left.MomentMinor, r.Left.MomentMajorMax, r.Left.MomentMajorMin));
            // The station at 20 lies between windows; an empty window gives zeros.
            Assert.Equal((0.0, 0.0, 0.0), (r.Mid.Axial, r.Mid.MomentMajorMax, r.Mid.MomentMajorMin));
            // The right window holds only the station at 100, so the major moment's max and min
            // are both -4, with the sign kept.
            Assert.Equal((3.0, -4.0, -4.0), (r.Right.Axial, r.Right.MomentMajorMax, r.Right.MomentMajorMin));
        }
    }
}
