using System.Linq;
using TalroNix.Common.FEAccess.ExtractClass.ETABS;
using Xunit;

namespace TalroNix.Tests.Etabs
{
    /// <summary>
    /// ForceSampler on stations of our own: the zones, the member direction, the step types, rounding.
    /// </summary>
    public class ForceSamplerTests
    {
        // Stations 0..10 on a 10 m member. The zones end at the last station below 17%, 33%, 67%
        // and 83% of the length: [0..1], [3..6] and [8..10].
        private static readonly double[] Stations = Enumerable.Range(0, 11).Select(i => (double)i).ToArray();
        private static readonly double[] Falling = Stations.Select(s => 10 - s).ToArray();
        private static readonly string[] OneStep = Enumerable.Repeat("Max", 11).ToArray();

        [Fact]
        public void ZonesRunToTheLastStationBelowEachMark()
        {
            var f = ForceSampler.SampleForces(true, 10, OneStep, Stations, Stations, Falling, null, null, null, null);

            Assert.Equal((1.0, 6.0, 10.0), (f.AxialLeft, f.AxialMid, f.AxialRight));
            Assert.Equal((10.0, 7.0, 2.0), (f.ShearXLeft, f.ShearXMid, f.ShearXRight));
        }

        // A member whose end is nearer the origin reads its stations from the other end: every force
        // and moment trades left and right, whether read from one step type or from Max/Min halves.
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        public void AReversedMemberSwapsLeftAndRightForEveryForce(int stepTypes)
        {
            double[] sta = Enumerable.Repeat(Stations, stepTypes).SelectMany(s => s).ToArray();
            string[] steps = new[] { "Max", "Min" }.Take(stepTypes).SelectMany(s => Enumerable.Repeat(s, 11)).ToArray();
            var beam = ForceSampler.SampleForces(false, 10, steps, sta, sta, null, null, null, sta, sta);
            var column = ForceSampler.SampleColumnForces(false, 10, steps, sta, sta, null, null, null, sta, sta);

            var expected = (10.0, 6.0, 1.0);
            Assert.Equal(expected, (beam.AxialLeft, beam.AxialMid, beam.AxialRight));
            Assert.Equal(expected, (beam.MomentMinorLeft, beam.MomentMinorMid, beam.MomentMinorRight));
            Assert.Equal(expected, (beam.MomentXBotLeft, beam.MomentXBotMid, beam.MomentXBotRight));
            Assert.Equal(expected, (column.AxialLeft, column.AxialMid, column.AxialRight));
            Assert.Equal(expected, (column.MomentXLeft, column.MomentXMid, column.MomentXRight));
            Assert.Equal(expected, (column.MomentYLeft, column.MomentYMid, column.MomentYRight));
        }

        [Fact]
        public void MaxAndMinHalvesAreSampledApartWhileOneStepTypeIsReadDirectly()
        {
            // Stations 0..9 on a 9 m member, twice: zones [0..1], [2..6] and [7..9] of each half.
            double[] sta = Enumerable.Range(0, 20).Select(i => (double)(i % 10)).ToArray();
            double[] m = new double[20];
            m[0] = 100; m[9] = 5;       // Max step
            m[14] = -40; m[19] = -300;  // Min step
            string[] maxMin = Enumerable.Repeat("Max", 10).Concat(Enumerable.Repeat("Min", 10)).ToArray();

            var halves = ForceSampler.SampleForces(true, 9, maxMin, sta, m, null, null, null, null, m);
            Assert.Equal((100.0, 40.0, 300.0), (halves.AxialLeft, halves.AxialMid, halves.AxialRight));
            Assert.Equal((100.0, 0.0, 5.0), (halves.MomentXBotLeft, halves.MomentXBotMid, halves.MomentXBotRight));
            Assert.Equal((0.0, 40.0, 300.0), (halves.MomentXTopLeft, halves.MomentXTopMid, halves.MomentXTopRight));

            var direct = ForceSampler.SampleForces(true, 9, Enumerable.Repeat("Max", 20).ToArray(), sta, m, null, null, null, null, m);
            Assert.Equal((100.0, 0.0, 300.0), (direct.AxialLeft, direct.AxialMid, direct.AxialRight));
        }

        [Fact]
        public void ValuesAreMagnitudesRoundedToTwoPlaces()
        {
            var f = ForceSampler.SampleForces(true, 10, OneStep, Stations, Stations.Select(s => s + 0.004).ToArray(),
                                              null, null, null, null, Stations.Select(s => -s - 0.006).ToArray());

            Assert.Equal((1.0, 6.0, 10.0), (f.AxialLeft, f.AxialMid, f.AxialRight));
            Assert.Equal((1.01, 6.01, 10.01), (f.MomentXTopLeft, f.MomentXTopMid, f.MomentXTopRight));
        }
    }
}
