/*
 * Holds reinforcement choices for each member type as static objects. MainRebar groups several Bar
 * settings (size, double flag, spacing) together with bar counts. ShearRebar holds stirrup and
 * confinement data, LayerRebar counts bars per layer, and BeamSection and AddBeamRebar arrange
 * those layers at the top and bottom of three beam sections. Each static is created once at type
 * initialization and can be read, changed or replaced from any code, and the tuple methods flatten
 * values for callers that take them by position.
 */
using System;

namespace TalroNix.Common.Core
{
    public class Reinforcement_Properties
    {
        public Reinforcement_Properties() { }

        public class MainRebar
        {
            public class Bar
            {
                public double Rebar { get; set; } = 16;
                public double SlabRebar { get; set; } = 10;
                public bool RebarDouble { get; set; } = false;
                public double Spacing { get; set; } = 0.2;

                /// <summary>
                /// Returns only Rebar and RebarDouble; SlabRebar and Spacing are left out.
                /// </summary>
                public (double, bool) ToTuple() 
                {
                    return (this.Rebar, this.RebarDouble);
                }
            }

            public Bar FlexuralRebar { get; set; } = new Bar();
            public Bar TorsionRebar { get; set; } = new Bar();
            public Bar StirrupRebar { get; set; } = new Bar();  
            public Bar Top { get; set; } = new Bar();
            public Bar Bottom { get; set; } = new Bar();
            public Bar TempBar { get; set; } = new Bar();

            public Bar Corner { get; set; } = new Bar(); 
            public Bar Side { get; set; } = new Bar();

            public int AlongX { get; set; } = 2;
            public int AlongY { get; set; } = 2;
            public int ShearLegs { get; set; } = 2;

            /// <summary>
            /// Built only from Corner and Side, not from the other Bar slots, as (Corner.Rebar,
            /// Corner.RebarDouble, Side.Rebar, Side.RebarDouble, AlongX, AlongY); with defaults
            /// this is (16, false, 16, false, 2, 2).
            /// </summary>
            public (double, bool, double, bool, int, int) ToTuple()
            {
                var (nominalRebar, notDoubleRebar) = this.Corner.ToTuple();
                var (spacingRebar, notDoubleRebar1) = this.Side.ToTuple();

                return (nominalRebar, notDoubleRebar, spacingRebar, notDoubleRebar1, this.AlongX, this.AlongY);
            }
        }

        public class ShearRebar
        {
            public int StirrupRebar { get; set; } = 12;
            public double StirrupSpacing { get; set; } = 100;
            public double ConfinementSpacing { get; set; } = 100;
            /// <summary>
            /// ConfinementNumber and both leg counts default to 0, and Gridlines and TypeStirrip
            /// default to null, so ToShearLeg gives (0, 0, 0) and ToGridStirrup gives (null, null)
            /// until they are set.
            /// </summary>
            public double ConfinementNumber { get; set; }
            public double LegsAlongX { get; set; }
            public double LegsAlongY { get; set; }

            public int[] Gridlines { get; set; }
            public string[] TypeStirrip { get; set; }

            /// <summary>
            /// StirrupRebar is an int widened to double here, so the defaults give (12.0, 100.0,
            /// 100.0).
            /// </summary>
            public (double, double, double) ToRebar() 
            {
                return (StirrupRebar, StirrupSpacing, ConfinementSpacing);
            }
            public (double, double, double) ToShearLeg()
            {
                return (ConfinementNumber, LegsAlongX, LegsAlongY);
            }
            public (int[], string[]) ToGridStirrup()
            {
                return (Gridlines, TypeStirrip);
            }
        }

        public class ColumnRebarCoordinate
        {
            public double CoordinateX { get; set; }
            public double CoordinateY { get; set; }
            public double RebarArea { get; set; }

            /// <summary>
            /// The arguments come area first, then X and Y, unlike the property order, so
            /// positional calls must follow this order.
            /// </summary>
            public ColumnRebarCoordinate(double rebarArea, double coordinateX, double coordinateY)
            {
                RebarArea = rebarArea;
                CoordinateX = coordinateX;
                CoordinateY = coordinateY;
            }
        }

        public class AddBeamRebar
        {
            public BeamSection LeftSection { get; set; } = new BeamSection();
            public BeamSection MidSection { get; set; } = new BeamSection();
            public BeamSection RightSection { get; set; } = new BeamSection();
        }

        public class BeamSection
        {
            public LayerRebar Top { get; set; } = new LayerRebar();
            public LayerRebar Bottom { get; set; } = new LayerRebar();
        }

        public class LayerRebar
        {
            public int Layer1 { get; set; } = 2;
            public int Layer2 { get; set; }
            public int Layer3 { get; set; }
            /// <summary>
            /// Total is stored separately and not computed from the three layers; with defaults
            /// Layer1 is 2, the other layers are 0 and Total is 2.
            /// </summary>
            public int Total { get; set; } = 2;

            public (int, int, int, int) ToRebarLayer()
            {
                return (Layer1, Layer2, Layer3, Total);
            }
        }

        public static MainRebar IsolatedFootingReinforcement{ get; set; } = new MainRebar();
        /// <summary>
        /// The nested initializers set Spacing on the Top and Bottom Bars that MainRebar has
        /// already created, without replacing those Bars, so their other values keep the Bar
        /// defaults, such as Rebar 16.
        /// </summary>
        public static MainRebar CombinedFootingReinforcement { get; set; } = new MainRebar() { 
            Top = { Spacing = 0.3 }, 
            Bottom = { Spacing = 0.2 } 
        };

        public static MainRebar StripFootingReinforcement { get; set; } = new MainRebar();

        /// <summary>
        /// Rebar 16 and Spacing 0.2 equal the Bar defaults, so this object starts out the same as a
        /// plain MainRebar.
        /// </summary>
        public static MainRebar StrapFootingReinforcement { get; set; } = new MainRebar() {
            Top = { Rebar = 16, Spacing = 0.2 }, 
            Bottom = { Rebar = 16, Spacing = 0.2 } 
        };

        public static MainRebar SlabReinforcement { get; set; } = new MainRebar();
        public static MainRebar BeamReinforcement { get; set; } = new MainRebar();
        public static MainRebar ColumnMainReinforcement { get; set; } = new MainRebar();
        public static ShearRebar ColumnShearReinforcement { get; set; } = new ShearRebar();
        public static AddBeamRebar BeamRebar { get; set; } = new AddBeamRebar();
    }
}
