/*
 * Holds the load inputs for each design module as static objects that any code can read or
 * replace. Case carries one set of forces and moments at a location and can flatten them into
 * positional tuples. CombinedFooting groups an exterior column, an interior column and a list of
 * further column Cases under one factor, and Slab holds area loads and load factors. The strap
 * footing reuses the CombinedFooting shape, and the beam is split into left, middle and right
 * Cases.
 */
using System.Collections.Generic;

namespace TalroNix.Common.Core
{
    public class Loading_Properties
    {
        public Loading_Properties() { }

        /* Properties */
        //======================================> ISOLATED FOOTING <======================================//
        public static Case IsolatedFooting_ServiceLoading { get; set; } = new Case();
        /// <summary>
        /// Each static gets its own Case, so service, ultimate and selected loads start
        /// independent, with every force at zero.
        /// </summary>
        public static Case IsolatedFooting_UltimateLoading { get; set; } = new Case();
        public static Case IsolatedFooting_SelectedLoading { get; set; } = new Case();

        //======================================> STRIP FOOTING <======================================//
        public static Case StripFooting_ServiceLoading { get; set; } = new Case();
        public static Case StripFooting_UltimateLoading { get; set; } = new Case();

        //======================================> COMBINED FOOTING <======================================//
        public static CombinedFooting CombinedFooting_ServiceLoading { get; set; } = new CombinedFooting();
        public static CombinedFooting CombinedFooting_UltimateLoading { get; set; } = new CombinedFooting();

        //======================================> STRAP FOOTING <======================================//
        public static CombinedFooting StrapFooting_ServiceLoading { get; set; } = new CombinedFooting();
        public static CombinedFooting StrapFooting_UltimateLoading { get; set; } = new CombinedFooting();

        //======================================> RC MEMBER <======================================//
        public static Case Left_BeamLoading { get; set; } = new Case();
        public static Case Middle_BeamLoading { get; set; } = new Case();
        public static Case Right_BeamLoading { get; set; } = new Case();
        public static Case ConcreteColumn_LCase1 { get; set; } = new Case();
        public static Case ConcreteColumn_LCase2 { get; set; } = new Case();

        //======================================> SLAB <======================================//
        public static Slab Slab_Loading { get; set; } = new Slab();

        /* SLAB */
        public class Slab
        {
            /// <summary>
            /// Plain default values; nothing in this class multiplies the loads by Livefactor or
            /// Deadfactor, so callers apply the factors themselves.
            /// </summary>
            public double LiveLoading { get; set; } = 1.9;
            public double AdditionalLoading { get; set; } = 1.2;
            public string SlabType { get; set; } = "Two Way";
            public string SlabCase { get; set; } = "Case_1";
            public double Livefactor { get; set; } = 1.6;
            public double Deadfactor { get; set; } = 1.2;
        }

        /* COMBINED FOOTING*/
        public class CombinedFooting
        {
            public double Factor { get; set; } = 1;
            public Case ExteriorColumn { get; set; } = new Case();
            public Case InteriorColumn { get; set; } = new Case();

            /// <summary>
            /// Starts empty and is separate from ExteriorColumn and InteriorColumn, so adding a
            /// Case here does not change those two.
            /// </summary>
            public List<Case> Columns { get; set; } = new List<Case>();
        }

        public class Case
        {
            /// <summary>
            /// Holds the same first six items as ToTuple, plus CaseLocationFEA in seventh place, so
            /// callers can move between the two by dropping the last element.
            /// </summary>
            public (string, double, double, double, double, double, string) ToFEATuple() 
            {
                return (this.Location, this.Axial, this.MomentX, this.MomentY, this.ShearX, this.ShearY, this.CaseLocationFEA);
            }

            public (string, double, double, double, double, double) ToTuple()
            {
                return (this.Location, this.Axial, this.MomentX, this.MomentY, this.ShearX, this.ShearY);
            }
            /// <summary>
            /// Drops Location so that only numbers remain; for example, Axial 120 and MomentX 15
            /// with the other values at 0 give (120, 15, 0, 0, 0).
            /// </summary>
            public (double, double, double, double, double) ToLoading()
            {
                return (this.Axial, this.MomentX, this.MomentY, this.ShearX, this.ShearY);
            }

            /// <summary>
            /// This is a public field, not a property, created empty for each Case, so it stays
            /// non-null until someone assigns null.
            /// </summary>
            public List<double> ShadingData = new List<double>();
            public string Location { get; set; } = "";
            public double Axial { get; set; } = 0;
            public double MomentX { get; set; } = 0;
            public double MomentY { get; set; } = 0;
            public double ShearX { get; set; } = 0;
            public double ShearY { get; set; } = 0;
            /// <summary>
            /// ServiceMoment through Loading are not part of any tuple method, so code that needs
            /// them must read the properties directly.
            /// </summary>
            public double ServiceMoment { get; set; } = 0;
            public double TopMoment { get; set; } = 0;
            public double BottomMoment { get; set; } = 0;
            public double Torsion { get; set; } = 0;
            public double Deflection { get; set; } = 0;
            public string CaseLocationFEA { get; set; } = "";
            public double Factor { get; set; } = 1;
            public double Ratio { get; set; } = 1;
            public string TypeCase { get; set; } = "";
            public double Loading { get; set; } = 0;
        }
    }
}
