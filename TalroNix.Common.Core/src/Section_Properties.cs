using System;
using System.Collections.Generic;
using System.Linq;

namespace TalroNix.Common.Core
{
    /// <summary>
    /// section properties class
    /// </summary>
    public class Section_Properties
    {
        /// <summary>
        /// The ValidateMin
        /// </summary>
        /// <param name="value">The value<see cref="double"/></param>
        /// <param name="min">The min<see cref="double"/></param>
        /// <param name="name">The name<see cref="string"/></param>
        /// <returns>The <see cref="double"/></returns>
        private static double ValidateMin(double value, double min, string name)
        {
            // The check is a strict less-than, so a value equal to min is accepted. NaN also
            // passes, because any comparison with NaN is false.
            if (value < min)
                throw new ArgumentOutOfRangeException(name, value, "Minimum allowed value is " + min);
            // The caller stores the returned value, so a setter leaves its field unchanged only
            // when this throws.
            return value;
        }
           
        /// <summary>
        /// Defines the <see cref="Slab" />
        /// </summary>
        public class Slab
        {
            /// <summary>
            /// Gets or sets the ShortSpan
            /// </summary>
            public double ShortSpan
            {
                // Slab is held in the static SlabSection, so every reader sees the same spans
                // until SlabSection itself is replaced.
                get { return _shortSpan; }
                // The span must be at least 0.2. Anything smaller throws
                // ArgumentOutOfRangeException, and the field keeps its previous value (default
                // 3.0).
                set { _shortSpan = Section_Properties.ValidateMin(value, 0.2, nameof(ShortSpan)); }
            }
            /// <summary>
            /// Gets or sets the LongSpan
            /// </summary>
            public double LongSpan
            {
                // LongSpan is not compared with ShortSpan, so a long span shorter than the short
                // span is accepted.
                get { return _longSpan; }
                // The minimum is the same 0.2 as for ShortSpan. The default is 4.0.
                set { _longSpan = Section_Properties.ValidateMin(value, 0.2, nameof(LongSpan)); }
            }
            /// <summary>
            /// Gets or sets the Thickness
            /// </summary>
            public double Thickness
            {
                // The default is 100, and no unit conversion is done on this value.
                get { return _thickness; }
                // Zero is allowed because the check is strict less-than. Only negative values
                // throw.
                set { _thickness = Section_Properties.ValidateMin(value, 0, nameof(Thickness)); }
            }
            /// <summary>
            /// Gets or sets the FloorFinishThickness
            /// </summary>
            public double FloorFinishThickness
            {
                // The default is 25, stored alongside Thickness with no conversion.
                get { return _floorFinishThickness; }
                // Zero is allowed, so a slab with no finish layer is valid. Negative values throw.
                set { _floorFinishThickness = Section_Properties.ValidateMin(value, 0, nameof(FloorFinishThickness)); }
            }
            /// <summary>
            /// Gets or sets the _shortSpan
            /// </summary>
            private double _shortSpan = 3.0;
            /// <summary>
            /// Gets or sets the _longSpan
            /// </summary>
            private double _longSpan = 4.0;
            /// <summary>
            /// Gets or sets the _thickness
            /// </summary>
            private double _thickness = 100;
            /// <summary>
            /// Gets or sets the _floorFinishThickness
            /// </summary>
            private double _floorFinishThickness = 25;
        }

        /// <summary>
        /// Gets or sets the SlabSection
        /// </summary>
        public static Slab SlabSection { get; set; } = new Slab();

        /// <summary>
        /// Defines the <see cref="StripFootingWallFooting" />
        /// </summary>
        public class StripFootingWallFooting
        {
            /// <summary>
            /// Gets or sets the Width_Footing
            /// </summary>
            public double Width_Footing { get; set; } = 1.0;
            /// <summary>
            /// Gets or sets the Thickness_Footing
            /// </summary>
            public double Thickness_Footing { get; set; } = 0.3;
            /// <summary>
            /// Gets or sets the Thickness_Wall
            /// </summary>
            public double Thickness_Wall { get; set; } = 0.3;
            /// <summary>
            /// Gets or sets the Offset_Wall
            /// </summary>
            public double Offset_Wall { get; set; } = 0;
            /// <summary>
            /// Gets or sets the Cover
            /// </summary>
            public double Cover { get; set; } = 0.075;
        }

        /// <summary>
        /// Gets or sets the StripFootingSection
        /// </summary>
        public static StripFootingWallFooting StripFootingSection { get; set; } = new StripFootingWallFooting();
        /// <summary>
        /// Gets or sets the TemporayIsolatedFootingSection
        /// </summary>
        public static IsolatedFooting TemporayIsolatedFootingSection { get; set; } = new IsolatedFooting();
        /// <summary>
        /// Gets or sets the IsolatedFootingSection
        /// </summary>
        public static IsolatedFooting IsolatedFootingSection { get; set; } = new IsolatedFooting();
        /// <summary>
        /// Gets or sets the CombinedFootingSection
        /// </summary>
        public static IsolatedFooting CombinedFootingSection { get; set; } = new IsolatedFooting();
        /// <summary>
        /// Gets or sets the CombinedFootingColumnSection
        /// </summary>
        public static CombinedColumnFooting CombinedFootingColumnSection { get; set; } = new CombinedColumnFooting();
        /// <summary>
        /// Gets or sets the StrapFootingSection
        /// </summary>
        public static StrapFooting StrapFootingSection { get; set; } = new StrapFooting();
        /// <summary>
        /// Gets or sets the IsolatedFootingColumnSection
        /// </summary>
        public static Column IsolatedFootingColumnSection { get; set; } = new Column();
        /// <summary>
        /// Gets or sets the ColumnSection
        /// </summary>
        public static Column ColumnSection { get; set; } = new Column();
        /// <summary>
        /// Gets or sets the BeamSection
        /// </summary>
        public static Beam BeamSection { get; set; } = new Beam();
        /// <summary>
        /// Gets or sets the IsolatedFootingTempColumn
        /// </summary>
        public static Temporary.Column IsolatedFootingTempColumn { get; set; } = new Temporary.Column();
        /// <summary>
        /// Gets or sets the IsolatedFootingTempFooting
        /// </summary>
        public static Temporary.Footing IsolatedFootingTempFooting { get; set; } = new Temporary.Footing();
        /// <summary>
        /// Gets or sets the ConcreteColumnSection
        /// </summary>
        public static Column ConcreteColumnSection { get; set; } = new Column();
        /// <summary>
        /// Gets or sets the ColumnProperties
        /// </summary>
        public static ColumnCaclProperties ColumnProperties { get; set; } = new ColumnCaclProperties();

        /// <summary>
        /// Defines the <see cref="IsolatedFooting" />
        /// </summary>
        public class IsolatedFooting
        {
            /// <summary>
            /// Gets or sets the InitialLength
            /// </summary>
            public double InitialLength { get; set; } = 1;
            /// <summary>
            /// Gets or sets the InitialWidth
            /// </summary>
            public double InitialWidth { get; set; } = 1;
            /// <summary>
            /// Gets or sets the TotalLenght
            /// </summary>
            public double TotalLenght { get; set; } = 1;
            /// <summary>
            /// Gets or sets the ColDistance
            /// </summary>
            public double ColDistance { get; set; } = 2;
            /// <summary>
            /// Gets or sets the Width
            /// </summary>
            public double Width { get; set; } = 1.2; // in meters
            /// <summary>
            /// Gets or sets the Length
            /// </summary>
            public double Length { get; set; } = 1.2; // in meters
            /// <summary>
            /// Gets or sets the Thickness
            /// </summary>
            public double Thickness { get; set; } = 0.3; // in meters
            /// <summary>
            /// Gets or sets the Depth
            /// </summary>
            public double Depth { get; set; } = 1.2; // in meters
            /// <summary>
            /// Gets or sets the Cover
            /// </summary>
            public double Cover { get; set; } = 0.075; // always in meters
        }

        /// <summary>
        /// Defines the <see cref="CombinedColumnFooting" />
        /// </summary>
        public class CombinedColumnFooting
        {
            /// <summary>
            /// Gets or sets the ExteriorColumn
            /// </summary>
            public Column ExteriorColumn { get; set; } = new Column();
            /// <summary>
            /// Gets or sets the InteriorColumn
            /// </summary>
            public Column InteriorColumn { get; set; } = new Column();
            /// <summary>
            /// Gets or sets the Columns
            /// </summary>
            public List<Column> Columns { get; set; } = new List<Column>();
        }

        /// <summary>
        /// Defines the <see cref="StrapFooting" />
        /// </summary>
        public class StrapFooting
        {
            /// <summary>
            /// Gets or sets the ExteriorFooting
            /// </summary>
            public IsolatedFooting ExteriorFooting { get; set; } = new IsolatedFooting() { Width = 1, Length = 1, Thickness = 0.3 };
            /// <summary>
            /// Gets or sets the InteriorFooting
            /// </summary>
            public IsolatedFooting InteriorFooting { get; set; } = new IsolatedFooting() { Width = 1, Length = 1, Thickness = 0.3 };
            /// <summary>
            /// Gets or sets the ExteriorColumn
            /// </summary>
            public Column ExteriorColumn { get; set; } = new Column();
            /// <summary>
            /// Gets or sets the InteriorColumn
            /// </summary>
            public Column InteriorColumn { get; set; } = new Column();
            /// <summary>
            /// Gets or sets the StrapBeam
            /// </summary>
            public Beam StrapBeam { get; set; } = new Beam() { Width = 0.25, Height = 0.4 };
            /// <summary>
            /// Gets or sets the ColDistance
            /// </summary>
            public double ColDistance { get; set; } = 2;
            /// <summary>
            /// Gets or sets the Depth
            /// </summary>
            public double Depth { get; set; } = 1.2;
            /// <summary>
            /// Gets or sets the Cover
            /// </summary>
            public double Cover { get; set; } = 0.075;
        }

        /// <summary>
        /// Defines the <see cref="Column" />
        /// </summary>
        public class Column
        {
            /// <summary>
            /// Gets or sets the Width
            /// </summary>
            public double Width
            {
                // Width drives Widthmm and the stirrup lengths Type1, Type2 and Type4. With 0.3 x
                // 0.3: Type1 = 2(0.225) + 2(0.225) + 0.12 = 1.02, Type2 = 0.345, and Type4 =
                // 4·√(0.11² + 0.11²) + 0.12 ≈ 0.742.
                get { return _width; }
                // Zero is accepted. With width 0, Type2 comes out as 0.045 and Type1 gets a
                // negative width term. The stirrup formulas use a fixed 0.075 (0.08 in Type4), not
                // ConcreteCover.
                set { _width = ValidateMin(value, 0, nameof(Width)); }
            }
            /// <summary>
            /// Gets or sets the Height
            /// </summary>
            public double Height
            {
                // Height feeds Heightmm, Type1, Type3 and Type4 the same way Width does for its
                // terms.
                get { return _height; }
                // Only negative heights throw. Zero is stored as given.
                set { _height = ValidateMin(value, 0, nameof(Height)); }
            }
            /// <summary>
            /// Gets or sets the Length
            /// </summary>
            public double Length
            {
                // Length is stored in meters, and Lengthmm multiplies it by 1000 (3 becomes 3000).
                get { return _length; }
                // The minimum is 0. Length does not enter any stirrup formula.
                set { _length = ValidateMin(value, 0, nameof(Length)); }
            }
            /// <summary>
            /// Gets or sets the ConcreteCovermm
            /// </summary>
            public double ConcreteCovermm
            {
                // Cover is stored in millimeters, unlike Width, Height and Length. ConcreteCover
                // divides by 1000, so the default 40 becomes 0.04.
                get { return _concreteCovermm; }
                // The cover must be at least 10 mm. Smaller values throw and the previous cover is
                // kept.
                set { _concreteCovermm = ValidateMin(value, 10, nameof(ConcreteCovermm)); }
            }
            /// <summary>
            /// Gets or sets the OffsetX
            /// </summary>
            public double OffsetX
            {
                // OffsetX has no validation, so negative values are allowed for placing the column
                // either side of center.
                get => _offsetX;
                // The value is stored as given. Nothing here recomputes it from footing or column
                // widths.
                set => _offsetX = value;
            }

            /// <summary>
            /// Gets or sets the OffsetY
            /// </summary>
            public double OffsetY { 
                // OffsetY is unvalidated in the same way as OffsetX and defaults to 0.
                get => _offsetY;
                // The value is stored as given, with no range check.
                set => _offsetY = value;
            }

            /// <summary>
            /// Gets or sets the Condition
            /// </summary>
            public string Condition
            {
                // Condition is free text. The field comment lists "Fixed", "Pinned" and "Free",
                // but any string, including null, is stored.
                get => _condition;
                // No check against the listed values is made here.
                set => _condition = value;
            }

            /// <summary>
            /// Gets or sets the EdgeToFaceDist
            /// </summary>
            public double EdgeToFaceDist
            {
                // EdgeToFaceDist is unvalidated and defaults to 0.
                get => _edgeToFaceDist;
                // The value is stored as given. Nothing here derives it.
                set => _edgeToFaceDist = value;
            }

            /// <summary>
            /// Gets or sets the Extension
            /// </summary>
            public double Extension
            {
                // Extension is unvalidated, so negative lengths are accepted.
                get => _extension;
                // The value is stored as given and defaults to 0.
                set => _extension = value;
            }

            /// <summary>
            /// Gets the Type1
            /// </summary>
            public double Type1 => 2 * (_width - 0.075) + 2 * (_height - 0.075) + 0.12; // Square

            /// <summary>
            /// Gets the Type2
            /// </summary>
            public double Type2 => _width - 0.075 + 0.12; // Rectangular

            /// <summary>
            /// Gets the Type3
            /// </summary>
            public double Type3 => _height - 0.075 + 0.12; // Rectangular

            /// <summary>
            /// Gets the Type4
            /// </summary>
            public double Type4 => Math.Sqrt(Math.Pow((_width - 0.08) / 2, 2) + Math.Pow((_height - 0.08) / 2, 2)) * 4 + 0.12;

            /// <summary>
            /// Gets or sets the Location
            /// </summary>
            public string Location
            {
                // Location is free text. The field comment lists the expected values, but any
                // string is accepted.
                get => _location;
                // No check is made here, and changing Location does not change OffsetX or OffsetY.
                set => _location = value;
            }

            /// <summary>
            /// Gets or sets the SectionType
            /// </summary>
            public string SectionType
            {
                // SectionType is free text and is only passed through in ToTuple and
                // ToAllMillimeter. The stirrup formulas do not read it.
                get => _sectionType;
                // The value is stored as given and defaults to "Rectangular".
                set => _sectionType = value;
            }

            /// <summary>
            /// Gets the Widthmm
            /// </summary>
            public double Widthmm => _width * 1000;
            /// <summary>
            /// Gets the Heightmm
            /// </summary>
            public double Heightmm => _height * 1000;
            /// <summary>
            /// Gets the Lengthmm
            /// </summary>
            public double Lengthmm => _length * 1000;


            /// <summary>
            /// Gets the ConcreteCover
            /// </summary>
            public double ConcreteCover => ConcreteCovermm / 1000;

            /// <summary>
            /// The ToTuple
            /// </summary>
            /// <returns>The <see cref="(string SectionType, double Width, double Height, double ConcreteCover, double Length, double Widthmm, double Heightmm, (double ConcreteCovermm, double Lengthmm))"/></returns>
            public (string SectionType, double Width, double Height, double ConcreteCover, double Length,
                    double Widthmm, double Heightmm, (double ConcreteCovermm, double Lengthmm)) ToTuple()
                        => (SectionType, Width, Height, ConcreteCover, Length, Widthmm, Heightmm,
                            (ConcreteCovermm, Lengthmm));

            /// <summary>
            /// The ToMillimeter
            /// </summary>
            /// <returns>The <see cref="(double Widthmm, double Heightmm, double Lengthmm)"/></returns>
            public (double Widthmm, double Heightmm, double Lengthmm) ToMillimeter()
                        => (Widthmm, Heightmm, Lengthmm);

            /// <summary>
            /// The ToAllMillimeter
            /// </summary>
            /// <returns>The <see cref="(string SectionType, double Widthmm, double Heightmm, double Lengthmm, double concreteCovermm)"/></returns>
            public (string SectionType, double Widthmm, double Heightmm, double Lengthmm, double concreteCovermm) ToAllMillimeter()
                        => (SectionType, Widthmm, Heightmm, Lengthmm, ConcreteCovermm);

            /// <summary>
            /// The ToStirrup
            /// </summary>
            /// <returns>The <see cref="(double Type1, double Type2, double Type3, double Type4)"/></returns>
            public (double Type1, double Type2, double Type3, double Type4) ToStirrup()
                        => (Type1, Type2, Type3, Type4);

            /// <summary>
            /// The ValidateMin
            /// </summary>
            /// <param name="value">The value<see cref="double"/></param>
            /// <param name="min">The min<see cref="double"/></param>
            /// <param name="name">The name<see cref="string"/></param>
            /// <returns>The <see cref="double"/></returns>
            private static double ValidateMin(double value, double min, string name)
            {
                // This is the same strict less-than rule as the outer ValidateMin. Equal values
                // and NaN pass.
                if (value < min)
                    throw new ArgumentOutOfRangeException(name, value, "Minimum allowed value is " + min);
                // The setters store this return value, so assignment happens only after the check
                // passes.
                return value;
            }

            /// <summary>
            /// Gets or sets the _width
            /// </summary>
            private double _width = 0.3; // in meters
            /// <summary>
            /// Gets or sets the _height
            /// </summary>
            private double _height = 0.3; // in meters
            /// <summary>
            /// Gets or sets the _length
            /// </summary>
            private double _length = 3; // in meters
            /// <summary>
            /// Gets or sets the _concreteCovermm
            /// </summary>
            private double _concreteCovermm = 40; // always in millimeters
            /// <summary>
            /// Gets or sets the _sectionType
            /// </summary>
            private string _sectionType = "Rectangular"; // Shape type: "Rectangular", "Square", "Diamond"
            /// <summary>
            /// Gets or sets the _location
            /// </summary>
            private string _location = "Center"; // "Center", "Exterior", "Interior", "Corner", "Custom"
            /// <summary>
            /// Gets or sets the _offsetX
            /// </summary>
            private double _offsetX = 0; // Distance from center in X directionm, Hint: _offsetX = -(Width of footing / 2) + (Width of CL / 2) + EdgoToFace
            /// <summary>
            /// Gets or sets the _offsetY
            /// </summary>
            private double _offsetY = 0; // Distance from center in Y direction
            /// <summary>
            /// Gets or sets the _condition
            /// </summary>
            private string _condition = "Fixed"; // Boundary condition: "Fixed", "Pinned", or "Free"
            /// <summary>
            /// Gets or sets the _edgeToFaceDist
            /// </summary>
            private double _edgeToFaceDist = 0; // Distance from edge of footing to face of column
            /// <summary>
            /// Gets or sets the _extension
            /// </summary>
            private double _extension = 0; // Cantilever extension length for Exterior Columns

        }

        /// <summary>
        /// Defines the <see cref="Beam" />
        /// </summary>
        public class Beam
        {
            /// <summary>
            /// Gets or sets the Widthmm
            /// </summary>
            public double Widthmm { get; set; } = 250;
            /// <summary>
            /// Gets or sets the Heightmm
            /// </summary>
            public double Heightmm { get; set; } = 400;
            /// <summary>
            /// Gets or sets the _width
            /// </summary>
            private double _width = 0.25;
            /// <summary>
            /// Gets or sets the _height
            /// </summary>
            private double _height = 0.4;
            /// <summary>
            /// Gets or sets the _length
            /// </summary>
            private double _length = 3;
            /// <summary>
            /// Gets or sets the _concreteCovermm
            /// </summary>
            private double _concreteCovermm = 40;
            /// <summary>
            /// Gets or sets the _spanType
            /// </summary>
            private string _spanType = "Simply supported"; // Default span type
            /// <summary>
            /// Gets or sets the _sectionType
            /// </summary>
            private string _sectionType = "Rectangular"; // Shape type: "Rectangular", "Square", "Diamond"

            /// <summary>
            /// Gets or sets the Width
            /// </summary>
            public double Width
            {
                // Width is the meter value. This setter also updates Widthmm, but setting Widthmm
                // does not change Width. At defaults they agree:
                // 0.25 and 250.
                get { return _width; }
                // Zero is accepted and negatives throw. StrapBeam's initializer also goes through
                // this check.
                set { _width = ValidateMin(value, 0, nameof(Width)); Widthmm = _width * 1000; }
            }

            /// <summary>
            /// Gets or sets the Height
            /// </summary>
            public double Height
            {
                // Setting Height also updates Heightmm. Setting Heightmm leaves Height
                // at its old value.
                get { return _height; }
                // Only negative heights throw.
                set { _height = ValidateMin(value, 0, nameof(Height)); Heightmm = _height * 1000; }
            }

            /// <summary>
            /// Gets or sets the Length
            /// </summary>
            public double Length
            {
                // Length is in meters, and Lengthmm multiplies it by 1000 (3 becomes 3000).
                get { return _length; }
                // The minimum is 0.
                set { _length = ValidateMin(value, 0, nameof(Length)); }
            }

            /// <summary>
            /// Gets or sets the ConcreteCovermm
            /// </summary>
            public double ConcreteCovermm
            {
                // Cover is in millimeters. ConcreteCover divides by 1000, so 40 becomes 0.04.
                get { return _concreteCovermm; }
                // The cover must be at least 10 mm. Smaller values throw.
                set { _concreteCovermm = ValidateMin(value, 10, nameof(ConcreteCovermm)); }
            }

            /// <summary>
            /// Gets or sets the SpanType
            /// </summary>
            public string SpanType
            {
                // SpanType is free text and defaults to "Simply supported". No check is made.
                get => _spanType;
                // The value is stored as given.
                set => _spanType = value;
            }

            /// <summary>
            /// Gets or sets the SectionType
            /// </summary>
            public string SectionType
            {
                // SectionType is free text and defaults to "Rectangular".
                get => _sectionType;
                // The value is stored as given.
                set => _sectionType = value;
            }

            /// <summary>
            /// Gets the Lengthmm
            /// </summary>
            public double Lengthmm => _length * 1000;

            /// <summary>
            /// Gets the ConcreteCover
            /// </summary>
            public double ConcreteCover => ConcreteCovermm / 1000;

            /// <summary>
            /// The ValidateMin
            /// </summary>
            /// <param name="value">The value<see cref="double"/></param>
            /// <param name="min">The min<see cref="double"/></param>
            /// <param name="name">The name<see cref="string"/></param>
            /// <returns>The <see cref="double"/></returns>
            private static double ValidateMin(double value, double min, string name)
            {
                // This is the same strict less-than rule as the other ValidateMin copies. Equal
                // values and NaN pass.
                if (value < min)
                    throw new ArgumentOutOfRangeException(name, value, "Minimum allowed value is " + min);
                // The value is returned unchanged for the setter to store.
                return value;
            }
        }

        /// <summary>
        /// Defines the <see cref="Temporary" />
        /// </summary>
        public class Temporary
        {
            /// <summary>
            /// Defines the <see cref="Column" />
            /// </summary>
            public class Column
            {
                /// <summary>
                /// Gets or sets the Width
                /// </summary>
                public double Width { get; set; } = 0.3;
                /// <summary>
                /// Gets or sets the Height
                /// </summary>
                public double Height { get; set; } = 0.3;
                /// <summary>
                /// Gets or sets the Location
                /// </summary>
                public string Location { get; set; } = "Center";
                /// <summary>
                /// Gets or sets the OffsetX
                /// </summary>
                public double OffsetX { get; set; } = 0;
                /// <summary>
                /// Gets or sets the OffsetY
                /// </summary>
                public double OffsetY { get; set; } = 0;
                /// <summary>
                /// Gets or sets the FlipX
                /// </summary>
                public string FlipX { get; set; } = "No";
                /// <summary>
                /// Gets or sets the FlipY
                /// </summary>
                public string FlipY { get; set; } = "No";
            }

            /// <summary>
            /// Defines the <see cref="Footing" />
            /// </summary>
            public class Footing
            {
                /// <summary>
                /// Gets or sets the Support
                /// </summary>
                public int Support { get; set; } = 0;
                /// <summary>
                /// Gets or sets the Width
                /// </summary>
                public double Width { get; set; } = 1.2; // in meters
                /// <summary>
                /// Gets or sets the Length
                /// </summary>
                public double Length { get; set; } = 1.2; // in meters
                /// <summary>
                /// Gets or sets the Thickness
                /// </summary>
                public double Thickness { get; set; } = 0.3; // in meters
                /// <summary>
                /// Gets or sets the Depth
                /// </summary>
                public double Depth { get; set; } = 1.2; // in meters
                /// <summary>
                /// Gets or sets the Cover
                /// </summary>
                public double Cover { get; set; } = 0.075; // always in meters
                /// <summary>
                /// Gets or sets the SizingLoad
                /// </summary>
                public string SizingLoad { get; set; } = "None";
                /// <summary>
                /// Gets or sets the SizingFactor
                /// </summary>
                public double SizingFactor { get; set; } = 0;
                /// <summary>
                /// Gets or sets the ThicknessLoad
                /// </summary>
                public string ThicknessLoad { get; set; } = "None";
                /// <summary>
                /// Gets or sets the ThicknessFactor
                /// </summary>
                public double ThicknessFactor { get; set; } = 0;
            }
        }

        /// <summary>
        /// Defines the <see cref="CombinedFootingIndividual_ColumnProperties" /> 
        /// </summary>
        public class CombinedFootingIndividual_ColumnProperties
        {
            // Static Properties for Supports

            #region Supports

                /// <summary>
                /// Gets or sets the SupportClickLocation
                /// </summary>
                public static string SupportClickLocation { get; set; } = null; // Exterior, Interior, Center

                /// <summary>
                /// Gets or sets the Factor
                /// </summary>
                public static double Factor { get; set; } = 1.0;

            #endregion

            #region Exterior Column Support

                /// <summary>
                /// Defines the <see cref="Exterior" />
                /// </summary>
                public static class Exterior
                {
                    /// <summary>
                    /// Gets or sets the Width
                    /// </summary>
                    public static double Width { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Height
                    /// </summary>
                    public static double Height { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Node
                    /// </summary>
                    public static double Node { get; set; } = 0;

                #region Footing
                    /// <summary>
                    /// Defines the <see cref="Footing" />
                    /// </summary>
                    public static class Footing
                    {
                        /// <summary>
                        /// Gets or sets the Width
                        /// </summary>
                        public static double Width { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Height
                        /// </summary>
                        public static double Height { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Thickness
                        /// </summary>
                        public static double Thickness { get; set; } = 0.3;
                    }
                #endregion

                #region ServiceLoading
                    /// <summary>
                    /// Defines the <see cref="ServiceLoading" />
                    /// </summary>
                    public static class ServiceLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion

                #region UlimateLoading
                    /// <summary>
                    /// Defines the <see cref="UlimateLoading" />
                    /// </summary>
                    public static class UlimateLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion
            }
            #endregion

            #region Interior Column Support

                /// <summary>
                /// Defines the <see cref="Interior" />
                /// </summary>
                public static class Interior
                {
                    /// <summary>
                    /// Gets or sets the Width
                    /// </summary>
                    public static double Width { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Height
                    /// </summary>
                    public static double Height { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Node
                    /// </summary>
                    public static double Node { get; set; } = 0;

                #region Footing
                    /// <summary>
                    /// Defines the <see cref="Footing" />
                    /// </summary>
                    public static class Footing
                    {
                        /// <summary>
                        /// Gets or sets the Width
                        /// </summary>
                        public static double Width { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Height
                        /// </summary>
                        public static double Height { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Thickness
                        /// </summary>
                        public static double Thickness { get; set; } = 0.3;
                    }
                #endregion

                #region ServiceLoading
                    /// <summary>
                    /// Defines the <see cref="ServiceLoading" />
                    /// </summary>
                    public static class ServiceLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion

                #region UlimateLoading
                    /// <summary>
                    /// Defines the <see cref="UlimateLoading" />
                    /// </summary>
                    public static class UlimateLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion
                }
            #endregion
        }

        /// <summary>
        /// Defines the <see cref="StrapFootingIndividual_ColumnProperties" />
        /// </summary>
        public class StrapFootingIndividual_ColumnProperties
        {
            // Static Properties for Supports

            #region Supports

                /// <summary>
                /// Gets or sets the SupportClickLocation
                /// </summary>
                public static string SupportClickLocation { get; set; } = null; // Exterior, Interior, Center

                /// <summary>
                /// Gets or sets the Factor
                /// </summary>
                public static double Factor { get; set; } = 1.0;

        #endregion

        #region Exterior Column Support

                /// <summary>
                /// Defines the <see cref="Exterior" />
                /// </summary>
                public static class Exterior
                {
                    /// <summary>
                    /// Gets or sets the Width
                    /// </summary>
                    public static double Width { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Height
                    /// </summary>
                    public static double Height { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Node
                    /// </summary>
                    public static double Node { get; set; } = 0;

                #region Footing
                    /// <summary>
                    /// Defines the <see cref="Footing" />
                    /// </summary>
                    public static class Footing
                    {
                        /// <summary>
                        /// Gets or sets the Width
                        /// </summary>
                        public static double Width { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Height
                        /// </summary>
                        public static double Height { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Thickness
                        /// </summary>
                        public static double Thickness { get; set; } = 0.3;
                    }
                #endregion

                #region ServiceLoading
                    /// <summary>
                    /// Defines the <see cref="ServiceLoading" />
                    /// </summary>
                    public static class ServiceLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion

                #region UlimateLoading
                    /// <summary>
                    /// Defines the <see cref="UlimateLoading" />
                    /// </summary>
                    public static class UlimateLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion
                }
        #endregion

        #region Interior Column Support

                /// <summary>
                /// Defines the <see cref="Interior" />
                /// </summary>
                public static class Interior
                {
                    /// <summary>
                    /// Gets or sets the Width
                    /// </summary>
                    public static double Width { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Height
                    /// </summary>
                    public static double Height { get; set; } = 0.3;

                    /// <summary>
                    /// Gets or sets the Node
                    /// </summary>
                    public static double Node { get; set; } = 0;

                #region Footing
                    /// <summary>
                    /// Defines the <see cref="Footing" />
                    /// </summary>
                    public static class Footing
                    {
                        /// <summary>
                        /// Gets or sets the Width
                        /// </summary>
                        public static double Width { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Height
                        /// </summary>
                        public static double Height { get; set; } = 1.0;

                        /// <summary>
                        /// Gets or sets the Thickness
                        /// </summary>
                        public static double Thickness { get; set; } = 0.3;
                    }
                #endregion

                #region ServiceLoading
                    /// <summary>
                    /// Defines the <see cref="ServiceLoading" />
                    /// </summary>
                    public static class ServiceLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion

                #region UlimateLoading
                    /// <summary>
                    /// Defines the <see cref="UlimateLoading" />
                    /// </summary>
                    public static class UlimateLoading
                    {
                        /// <summary>
                        /// Gets or sets the LoadCombination
                        /// </summary>
                        public static string LoadCombination { get; set; }

                        /// <summary>
                        /// Gets or sets the Axial
                        /// </summary>
                        public static double Axial { get; set; }

                        /// <summary>
                        /// Gets or sets the Moment
                        /// </summary>
                        public static double Moment { get; set; }

                        /// <summary>
                        /// Gets or sets the Shear
                        /// </summary>
                        public static double Shear { get; set; }
                    }
                #endregion
                }
        #endregion
        }

        /// <summary>
        /// Defines the <see cref="ColumnCaclProperties" />
        /// </summary>
        public class ColumnCaclProperties
        {
            /// <summary>
            /// Gets or sets the CentroidX
            /// </summary>
            public double CentroidX { get; set; }
            /// <summary>
            /// Gets or sets the CentroidY
            /// </summary>
            public double CentroidY { get; set; }
            /// <summary>
            /// Gets or sets the SectionArea
            /// </summary>
            public double SectionArea { get; set; }
            /// <summary>
            /// Gets or sets the AreaRatio
            /// </summary>
            public double AreaRatio { get; set; }
            /// <summary>
            /// Gets or sets the Inertia22
            /// </summary>
            public double Inertia22 { get; set; }
            /// <summary>
            /// Gets or sets the Inertia33
            /// </summary>
            public double Inertia33 { get; set; }
            /// <summary>
            /// Gets or sets the ShearArea22
            /// </summary>
            public double ShearArea22 { get; set; }
            /// <summary>
            /// Gets or sets the ShearArea33
            /// </summary>
            public double ShearArea33 { get; set; }
            /// <summary>
            /// Gets or sets the SteelRebarArea
            /// </summary>
            public double SteelRebarArea { get; set; }
            /// <summary>
            /// Gets or sets the SteelConcreteRatio
            /// </summary>
            public double SteelConcreteRatio { get; set; }
            /// <summary>
            /// Gets or sets the Gyration2
            /// </summary>
            public double Gyration2 { get; set; }
            /// <summary>
            /// Gets or sets the Gyration3
            /// </summary>
            public double Gyration3 { get; set; }
            /// <summary>
            /// Gets or sets the SectionModulusLeft
            /// </summary>
            public double SectionModulusLeft { get; set; }
            /// <summary>
            /// Gets or sets the SectionModulusRight
            /// </summary>
            public double SectionModulusRight { get; set; }
            /// <summary>
            /// Gets or sets the SectionModulusTop
            /// </summary>
            public double SectionModulusTop { get; set; }
            /// <summary>
            /// Gets or sets the SectionModulusBottom
            /// </summary>
            public double SectionModulusBottom { get; set; }
            /// <summary>
            /// Gets or sets the PuMax
            /// </summary>
            public double PuMax { get; set; }
        }
    }
}
