using System;
using TalroNix.Common.Core;
using Xunit;

namespace TalroNix.Tests.Core
{
    public class DesignInputTests
    {
        [Fact]
        public void ValidateMin_RejectsBelowMinimum_KeepsOldValue_AcceptsMinimum()
        {
            var column = new Section_Properties.Column();
            column.ConcreteCovermm = 50;
            Assert.Throws<ArgumentOutOfRangeException>(() => column.ConcreteCovermm = 9.99);
            Assert.Equal(50, column.ConcreteCovermm);
            column.ConcreteCovermm = 10;
            Assert.Equal(10, column.ConcreteCovermm);

            var slab = new Section_Properties.Slab();
            Assert.Throws<ArgumentOutOfRangeException>(() => slab.ShortSpan = 0.19);
            slab.ShortSpan = 0.2;
            Assert.Equal(0.2, slab.ShortSpan);

            var beam = new Section_Properties.Beam();
            Assert.Throws<ArgumentOutOfRangeException>(() => beam.Width = -0.01);
            Assert.Equal(0.25, beam.Width);
            beam.Width = 0;
            Assert.Equal(0, beam.Width);
        }

        [Fact]
        public void Column_ConvertsMetresToMillimetres_AndStirrupLengths()
        {
            var column = new Section_Properties.Column { Width = 0.3, Height = 0.45, Length = 3, ConcreteCovermm = 40 };
            var mm = column.ToMillimeter();
            Assert.Equal((300.0, 450.0, 3000.0), (mm.Widthmm, mm.Heightmm, mm.Lengthmm));
            var all = column.ToAllMillimeter();
            Assert.Equal(("Rectangular", 300.0, 450.0, 3000.0, 40.0), (all.SectionType, all.Widthmm, all.Heightmm, all.Lengthmm, all.concreteCovermm));
            Assert.Equal(0.04, column.ConcreteCover, 9);

            var square = new Section_Properties.Column { Width = 0.3, Height = 0.3 };
            var stirrup = square.ToStirrup();
            Assert.Equal(1.02, stirrup.Type1, 9);
            Assert.Equal(0.345, stirrup.Type2, 9);
            Assert.Equal(0.742, stirrup.Type4, 3);

            var beam = new Section_Properties.Beam { Length = 5, Width = 0.3, Height = 0.6 };
            Assert.Equal((5000.0, 300.0, 600.0), (beam.Lengthmm, beam.Widthmm, beam.Heightmm));
            Assert.Equal(0.04, beam.ConcreteCover, 9);
        }
    }
}
