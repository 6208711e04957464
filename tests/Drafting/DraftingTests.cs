/*
 * Tests the beam and column section drawings of TypicalBeamDraw and TypicalColumnDraw by reading
 * the polylines, circles, hatches and layers they add to App.Drawing. Sizes are passed in metres
 * with a scale of 1000, so 0.3 by 0.5 becomes a 300 by 500 outline placed at the picked point. Bar
 * layouts are checked as circle centres measured from that point.
 */
using System.Linq;
using AutoCADStub;
using StructuralDraftingLibrary;
using Xunit;

namespace TalroNix.Tests.Drafting
{
    public class DraftingTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this clears the shared drawing and sets
        /// the picked point to (100, 200, 0) before every one.
        /// </summary>
        public DraftingTests()
        {
            App.Drawing = null;
            App.PickedPoint = new double[] { 100, 200, 0 };
        }

        /// <summary>
        /// Subtracts the picked point from each bar centre so the expected values read as offsets
        /// inside the section.
        /// </summary>
        private static (double, double)[] Bars() =>
            App.Drawing.ModelSpace.OfType<Circle>().Select(c => (c.Center[0] - 100, c.Center[1] - 200)).ToArray();

        [Fact]
        public void Beam_Draw_DrawsOutlineTieAndBarsFromThePickedPoint()
        {
            // A 0.5 by 0.3 section with bar size 20, 4 bars at the top and 3 at the bottom, drawn
            // at scale 1000.
            new TypicalBeamDraw().Beam_Draw(0.5, 0.3, 20, 10, 4, 3, 1, 40, 1000);

            var lines = App.Drawing.ModelSpace.OfType<Polyline>().ToArray();
            Assert.Equal(new double[] { 100, 200, 0, 400, 200, 0, 400, 700, 0, 100, 700, 0 }, lines[0].Coordinates);
            Assert.Equal(("1.Girders", true), (lines[0].Layer, lines[0].Closed));
            Assert.Equal(new double[] { 160, 240, 0, 340, 240, 0 }, lines[1].Coordinates.Take(6));
            Assert.Equal(("10. Rebar", true), (lines[1].Layer, lines[1].Closed));
            // The top bars sit at y 440 and split the 180 between x 60 and 240 into three gaps of
            // 60. The three bottom bars, at y 60, split it into two gaps of 90.
            Assert.Equal(new[] { (60.0, 440.0), (120.0, 440.0), (180.0, 440.0), (240.0, 440.0), (60.0, 60.0), (150.0, 60.0), (240.0, 60.0) }, Bars());
            // Each circle has radius 10, half of the bar size 20.
            Assert.All(App.Drawing.ModelSpace.OfType<Circle>(), c => Assert.Equal((10.0, "10. Rebar"), (c.Radius, c.Layer)));
            Assert.All(App.Drawing.ModelSpace.OfType<Hatch>(), h => Assert.Equal((true, (object)1), (h.Evaluated, h.HatchStyle)));
            // Each layer keeps its colour number: 6 for girders and 10 for rebar.
            Assert.Equal(new[] { ("1.Girders", 6), ("10. Rebar", 10) }, App.Drawing.Layers.Select(l => (l.Name, l.color)));
        }

        [Fact]
        public void Beam_Draw_NoBottomBars_DrawsNoneAtTheBottom()
        {
            new TypicalBeamDraw().Beam_Draw(0.5, 0.3, 20, 10, 4, 0, 1, 40, 1000);

            Assert.All(Bars(), bar => Assert.Equal(440.0, bar.Item2));
        }

        [Fact]
        public void BeamCustom_Draw_DrawsEachLayerCount()
        {
            // With layer counts 3, 2 and 4, the second top layer sits 40 below the first, at y
            // 400, and keeps only the two outer positions.
            new TypicalBeamDraw().BeamCustom_Draw(0.5, 0.3, 20, 10, 3, 2, 4, 1, 1, 40, 1000);

            Assert.Equal(new[] { (60.0, 440.0), (150.0, 440.0), (240.0, 440.0), (60.0, 400.0), (240.0, 400.0), (60.0, 60.0), (120.0, 60.0), (180.0, 60.0), (240.0, 60.0) }, Bars());
        }

        [Theory]
        [InlineData(0.4, 12)]
        [InlineData(0.6, 10)]
        public void Column_Draw_DrawsTheLayoutsBarCount(double height, int bars)
        {
            // A section 0.4 tall gets 12 bars and one 0.6 tall gets 10, all within the band from
            // 60 to 340 across the 400 width.
            new TypicalColumnDraw().Column_Draw(height, 0.4, 20, bars, 1, 1000);

            var outline = App.Drawing.ModelSpace.OfType<Polyline>().First();
            Assert.Equal(new[] { 100, 200, 0, 500, 200, 0, 500, 200 + height * 1000, 0, 100, 200 + height * 1000, 0 }, outline.Coordinates);
            Assert.Equal("2. Column", outline.Layer);
            Assert.Equal(bars, Bars().Distinct().Count());
            Assert.All(Bars(), bar => Assert.InRange(bar.Item1, 60, 340));
            Assert.All(App.Drawing.ModelSpace.OfType<Circle>(), c => Assert.Equal((10.0, "10. Rebar"), (c.Radius, c.Layer)));
            Assert.All(App.Drawing.ModelSpace.OfType<Hatch>(), h => Assert.True(h.Evaluated));
            Assert.Equal(new[] { ("2. Column", 182), ("10. Rebar", 10) }, App.Drawing.Layers.Select(l => (l.Name, l.color)));
        }

        [Fact]
        public void Custom_Column_Draw_AddsTheTiesAndBarsChecked()
        {
            // The two options set give the corner bars first, then bars at the thirds of the 480
            // between 60 and 540 (220 and 380), then two at mid-width, x 200.
            new TypicalColumnDraw().Custom_Column_Draw(0.6, 0.4, 20, 1, 1000, true, false, false, false, false, true, false);

            Assert.Equal(new[] { (60.0, 60.0), (340.0, 60.0), (340.0, 540.0), (60.0, 540.0), (60.0, 220.0), (340.0, 220.0), (340.0, 380.0), (60.0, 380.0), (200.0, 60.0), (200.0, 540.0) },
                Bars().Select(b => (System.Math.Round(b.Item1, 6), System.Math.Round(b.Item2, 6))));
            // outline; perimeter tie and hook; tie at the height thirds and hook; single vertical tie
            Assert.Equal(6, App.Drawing.ModelSpace.OfType<Polyline>().Count());
        }

        [Fact]
        public void Draw_Stirrup_LeftSideStaysStraightWithUnequalWidthOffsets()
        {
            new TypicalColumnDraw().Draw_Stirrup(0, 0, 20, 40, 400, 400, 0, 0, 50, 10, 1, "10. Rebar", 1000);
            new TypicalBeamDraw().Draw_Stirrup(0, 0, 20, 40, 500, 300, 0, 0, 50, 10, 1, "10. Rebar", 1000);

            // Each vertex takes three values, so indices 18 and 21 are the x of the seventh and
            // eighth vertices. Both ties keep them at 90, so that side stays vertical even when
            // width and height differ.
            Assert.All(App.Drawing.ModelSpace.OfType<Polyline>().Where(p => p.Closed), tie => Assert.Equal((90.0, 90.0), (tie.Coordinates[18], tie.Coordinates[21])));
        }

        [Fact]
        public void RebarLayerArrange_FillsLayersByWidthCapacity()
        {
            var beam = new TypicalBeamDraw();
            // A 300 width fits five 20 bars in one layer but only three 32 bars.
            Assert.Equal(5.0, beam.NLayers(300, 40, 10, 20));
            Assert.Equal(3.0, beam.NLayers(300, 40, 10, 32));

            // Each pair is a total bar count and its expected split over three layers, filled from
            // the first: 6 gives 4 and 2, and 11 gives 5, 5 and 2.
            foreach (var (total, expected) in new[] { (4, (4, 0, 0)), (6, (4, 2, 0)), (8, (5, 3, 0)), (11, (5, 5, 2)), (20, (7, 7, 7)) })
            {
                // The refs start at 7, and the 20-bar case expects those same 7s back.
                int l1 = 7, l2 = 7, l3 = 7;
                beam.RebarLayerArrange(300, 20, total, ref l1, ref l2, ref l3);
                Assert.Equal(expected, (l1, l2, l3));
            }
        }
    }
}
