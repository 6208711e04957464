/*
 * Writes DXF files with DXFExport from a project holding two designed beams, then parses each file
 * back into entities and checks their types, layers, texts, coordinates and counts. Bar counts are
 * the sums of three rebar layers for each section of a beam, seeded alike into Beam_RebarLayer and
 * Beam_TempRebarLayer, and coordinates come out in metres. The level export reads the static
 * GraphicsStoredData.FloorLevelSelected, so each test restores it in a finally block and later
 * tests see "Show All Level".
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalroNix.Common.GraphicsData;
using TalroNix.Tests.Support;
using TalroNix.Utilities.Library.ClassLibrary.Export_Dxf;
using Xunit;

namespace TalroNix.Tests.Dxf
{
    public class DXFExportTests
    {
        /// <summary>Two 300 x 500 beams on level L1, along X from (0,0) to (6000,0) and up Y to (6000,6000).</summary>
        private static TestProject TwoBeamDesign()
        {
            var p = new TestProject();
            p.Execute(@"INSERT INTO FEA_Levels VALUES (1, 'L1', 3, 3);
                INSERT INTO FEA_Sections (SectionNo, ShapeType, Width, Height, Material) VALUES (1, 0, 300, 500, 'CONCRETE');
                INSERT INTO FEA_Nodes VALUES ('1', 0, 0, 3000), ('2', 6000, 0, 3000), ('3', 6000, 6000, 3000);
                INSERT INTO FEA_MemberAssign (MemNo, SectionNo, LevelNo, ElementType, MemberNo) VALUES (1, '1', 1, 'Beam', '1'), (2, '1', 1, 'Beam', '2');
                INSERT INTO FEA_MemberMark (MemberNo, ElementType, Mark) VALUES ('1', 'Beam', '1'), ('2', 'Beam', '2');
                INSERT INTO Beam_SaveDesign (Mark, SectionProperties, MainRebar, StirrupMark, WebBar) VALUES ('1', 1, 16, '10mm @ 100', '2-12'), ('2', 1, 20, '10mm @ 150', '0');
                INSERT INTO Beam_TempSaveDesign (Member, NodeConnection, SectionProperties, MainRebar) VALUES ('1', '1,2', 1, 16), ('2', '2,3', 1, 20);");
            // Identical layer rows go into the saved table and the temporary table. Each row holds
            // a mark, a layer name and three counts, one for each section of the beam.
            foreach (string table in new[] { "Beam_RebarLayer", "Beam_TempRebarLayer" })
            {
                // For mark 1 the top counts add up to 4, 2 and 4 and the bottom counts to 2, 3 and
                // 2. Mark 2 has 2 in every top and bottom first layer.
                p.Execute($@"INSERT INTO {table} VALUES ('1', 'TopLayer1', 3, 2, 3), ('1', 'TopLayer2', 1, 0, 1), ('1', 'TopLayer3', 0, 0, 0),
                    ('1', 'BottomLayer1', 2, 3, 2), ('1', 'BottomLayer2', 0, 0, 0), ('1', 'BottomLayer3', 0, 0, 0),
                    ('2', 'TopLayer1', 2, 2, 2), ('2', 'TopLayer2', 0, 0, 0), ('2', 'TopLayer3', 0, 0, 0),
                    ('2', 'BottomLayer1', 2, 2, 2), ('2', 'BottomLayer2', 0, 0, 0), ('2', 'BottomLayer3', 0, 0, 0);");
            }
            return p;
        }

        /// <summary>The entities of a DXF file: type, layer and the group values that follow.</summary>
        private static List<Dictionary<int, List<string>>> Entities(string file)
        {
            // A DXF file alternates group-code lines with value lines, so the lines are read as
            // pairs.
            string[] lines = File.ReadAllLines(file);
            var pairs = Enumerable.Range(0, lines.Length / 2).Select(i => (Code: int.Parse(lines[2 * i].Trim()), Value: lines[2 * i + 1])).ToList();
            // A group code 2 with the value ENTITIES names the section; every pair after it up to
            // ENDSEC belongs to an entity.
            int start = pairs.FindIndex(x => x.Code == 2 && x.Value == "ENTITIES");
            var entities = new List<Dictionary<int, List<string>>>();
            foreach (var (code, value) in pairs.Skip(start + 1).TakeWhile(x => x.Value != "ENDSEC"))
            {
                // Group code 0 opens a new entity, and its value is the type, such as LINE or
                // MTEXT. Codes repeat, for example one 10 and one 20 for each polyline vertex, so
                // each code maps to a list of values in file order.
                if (code == 0) entities.Add(new Dictionary<int, List<string>>());
                var entity = entities.Last();
                if (!entity.ContainsKey(code)) entity[code] = new List<string>();
                entity[code].Add(value);
            }
            return entities;
        }

        /// <summary>
        /// Group 1 holds the MTEXT string and group 8 holds the layer. A null layer takes texts
        /// from all layers.
        /// </summary>
        private static List<string> Texts(List<Dictionary<int, List<string>>> entities, string layer = null) =>
            entities.Where(e => e[0][0] == "MTEXT" && (layer == null || e[8][0] == layer)).Select(e => e[1][0]).ToList();

        private static int Count(List<Dictionary<int, List<string>>> entities, string type, string layer) =>
            entities.Count(e => e[0][0] == type && e[8][0] == layer);

        [Fact]
        public void BeamScheduleCad_WritesTableAndThreeSectionsPerBeam()
        {
            using (var p = TwoBeamDesign())
            {
                string file = Path.Combine(p.Folder, "schedule.dxf");
                // The path is passed as the second argument and the file is then read from it.
                // Only one message box appears.
                var captions = Dialogs.CloseMessageBoxes(() => new DXFExport().BeamScheduleCad(), file);

                Assert.Single(captions);
                string dxf = File.ReadAllText(file);
                foreach (string layer in new[] { "1.TalroNix Text", "2.TalroNix Table", "5.TalroNix Rebar", "7.TalroNix Girders" })
                    Assert.Contains("\r\n  2\r\n" + layer + "\r\n", dxf);
                var entities = Entities(file);
                var texts = Texts(entities);
                Assert.Contains("SCHEDULE OF REINFORCED CONCRETE BEAMS", texts);
                Assert.Contains("300.0mm", texts);
                // The diameter sign is written as the DXF escape \U+00D8; beam 1 has 4 top bars of
                // size 16.
                Assert.Contains("4 - 16mm \\U+00D8", texts);
                Assert.Contains("10mm @ 150", texts);
                // Six outlines (three sections a beam) and one solid bar for each counted bar.
                Assert.Equal(6, Count(entities, "LWPOLYLINE", "7.TalroNix Girders"));
                // Beam 1 adds 17 bars over its three sections and beam 2 adds 12, giving 29
                // hatches.
                int bars = (4 + 2 + 4 + 2 + 3 + 2) + (2 + 2 + 2 + 2 + 2 + 2);
                Assert.Equal(bars, Count(entities, "HATCH", "5.TalroNix Rebar"));
            }
        }

        [Fact]
        public void BeamScheduleCadLevel_DrawsGirdersOfTheLevel_LabelledAtTheirThirds()
        {
            using (var p = TwoBeamDesign())
            {
                string file = Path.Combine(p.Folder, "level.dxf");
                // The level export draws only the selected level, L1.
                GraphicsStoredData.FloorLevelSelected = "L1";
                try
                {
                    Dialogs.CloseMessageBoxes(() => new DXFExport().BeamScheduleCadLevel(), file);
                }
                finally
                {
                    GraphicsStoredData.FloorLevelSelected = "Show All Level";
                }

                var entities = Entities(file);
                Assert.Equal(2, Count(entities, "LINE", "7.TalroNix Girders"));
                var labels = entities.Where(e => e[0][0] == "MTEXT").ToList();
                // There are three labels for each beam. The first one reads 4 top and 2 bottom
                // bars from the first count of each mark-1 layer.
                Assert.Equal(6, labels.Count);
                var first = labels[0];
                Assert.Equal("TB = 4 - 16\\U+00D8  BB = 2 - 16\\U+00D8", first[1][0]);
                // Beam 1 runs from 0 to 6 m, so labels at 1.0 and 5.0 are the middles of its first
                // and last thirds.
                Assert.Equal(("1.0", "0.0"), (first[10][0], first[20][0]));
                Assert.Equal(("5.0", "0.0"), (labels[2][10][0], labels[2][20][0]));
                // The second beam runs up Y: its labels turn a quarter circle, in radians.
                Assert.Equal(System.Math.PI / 2, double.Parse(labels[3][50][0], System.Globalization.CultureInfo.InvariantCulture), 9);
                // Beam 2 starts at (6, 0), so its first label sits 1 m up, at (6.0, 1.0).
                Assert.Equal(("6.0", "1.0"), (labels[3][10][0], labels[3][20][0]));
            }
        }

        [Fact]
        public void BothExports_CountTheBarsOfABeamWithOnlyItsFirstLayers()
        {
            using (var p = TwoBeamDesign())
            {
                // Keeps only TopLayer1 and BottomLayer1 of mark 2, so it has 2 bars at the top and
                // 2 at the bottom.
                foreach (string table in new[] { "Beam_RebarLayer", "Beam_TempRebarLayer" })
                    p.Execute($"DELETE FROM {table} WHERE Mark = '2' AND LayerLocation NOT LIKE '%1'");
                string file = Path.Combine(p.Folder, "schedule.dxf");
                Dialogs.CloseMessageBoxes(() => new DXFExport().BeamScheduleCad(), file);
                Assert.Contains("2 - 20mm \\U+00D8", Texts(Entities(file)));

                file = Path.Combine(p.Folder, "level.dxf");
                GraphicsStoredData.FloorLevelSelected = "L1";
                try
                {
                    Dialogs.CloseMessageBoxes(() => new DXFExport().BeamScheduleCadLevel(), file);
                }
                finally
                {
                    GraphicsStoredData.FloorLevelSelected = "Show All Level";
                }
                Assert.Contains("TB = 2 - 20\\U+00D8  BB = 2 - 20\\U+00D8", Texts(Entities(file)));
            }
        }

        [Fact]
        public void BeamScheduleCadLevel_RefusesAllLevels()
        {
            using (var p = TwoBeamDesign())
            {
                GraphicsStoredData.FloorLevelSelected = "Show All Level";
                // With all levels selected, the export shows one message box and writes no file.
                var captions = Dialogs.CloseMessageBoxes(() => new DXFExport().BeamScheduleCadLevel());
                Assert.Single(captions);
                Assert.Empty(Directory.GetFiles(p.Folder, "*.dxf"));
            }
        }

        [Fact]
        public void BeamSectionCadDetail_DrawsOneBeam()
        {
            using (var p = new TestProject())
            {
                string file = Path.Combine(p.Folder, "detail.dxf");
                // The counts come in six groups of three layers, whose sums 2, 2, 3, 3, 3 and 2
                // give the 15 hatches checked below.
                Dialogs.CloseMessageBoxes(() => new DXFExport().BeamSectionCadDetail("B7", 250, 450, 12, "10mm @ 200", "0",
                    2, 0, 0, 2, 0, 0, 3, 0, 0, 3, 0, 0, 2, 1, 0, 2, 0, 0), file);

                var entities = Entities(file);
                Assert.Contains("B7", Texts(entities));
                // \U+00D7 is the DXF escape for the multiplication sign between width and height.
                Assert.Contains("250\\U+00D7450", Texts(entities));
                Assert.Equal(3, Count(entities, "LWPOLYLINE", "7.TalroNix Girders"));
                Assert.Equal(2 + 2 + 3 + 3 + 3 + 2, Count(entities, "HATCH", "5.TalroNix Rebar"));
                // The outline of the left section, centred on its column at 0.8667.
                var outline = entities.First(e => e[0][0] == "LWPOLYLINE");
                // Only the first six characters are compared because the x values are repeating
                // decimals; the 0.25 width is 250 mm in metres.
                Assert.Equal(new[] { "0.7417", "0.9917", "0.9917", "0.7417" }, outline[10].Select(v => v.Substring(0, 6)));
                // The 0.45 height is the 450 mm depth.
                Assert.Equal(new[] { "0.0", "0.0", "0.45", "0.45" }, outline[20]);
            }
        }

        [Fact]
        public void CalculateAngle_GivesTheDirectionInDegrees()
        {
            var export = new DXFExport();
            // Angles run anticlockwise from +X and stay between 0 and 360, so a direction down and
            // to the right gives 315 rather than -45.
            Assert.Equal(45, export.CalculateAngle(0, 0, 1, 1), 9);
            Assert.Equal(135, export.CalculateAngle(0, 0, -1, 1), 9);
            Assert.Equal(315, export.CalculateAngle(0, 0, 1, -1), 9);
            Assert.Equal(180, export.CalculateAngle(0, 0, -1, 0), 9);
            // Two identical points give 270.
            Assert.Equal(270, export.CalculateAngle(2, 2, 2, 2));
        }
    }
}
