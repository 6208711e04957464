namespace TalroNix.Common.Core
{
    /// <summary>
    /// Defines the <see cref="Soil_Properties" />
    /// </summary>
    public class Soil_Properties
    {
        #region Universal Soil Properties

        // Natural Soil (Or Compacted Soil if embedment is above 300 mm)
        public static GeneralData IsolatedSoilFooting { get; set; } = new GeneralData();
        /// <summary>
        /// Each footing type has its own GeneralData instance, so editing one type's soil values
        /// does not affect the others.
        /// </summary>
        public static GeneralData CombinedSoilFooting { get; set; } = new GeneralData();
        /// <summary>
        /// This is separate from the isolated and combined footing data and starts with the same
        /// defaults.
        /// </summary>
        public static GeneralData StripSoilFooting { get; set; } = new GeneralData();
        /// <summary>
        /// This is separate again, starting from the same defaults as the others.
        /// </summary>
        public static GeneralData StrapSoilFooting { get; set; } = new GeneralData();

        /// <summary>
        /// Defines the <see cref="GeneralData" />
        /// </summary>
        public class GeneralData
        {
            /// <summary>
            /// Gets or sets the MaterialNo
            /// </summary>
            public int MaterialNo { get; set; } = 0;

            /// <summary>
            /// The default bearing capacity is 144 kN/m². No validation is done.
            /// </summary>
            public double SBCapacity { get; set; } = 144.00; // SBC (kN/m^2)

            /// <summary>
            /// The default density is 18 kN/m³.
            /// </summary>
            public double SoilDensity { get; set; } = 18.0; // Density (kN/m^3)

            /// <summary>
            /// This is stored independently of FrictionAngle. Changing one does not update the
            /// other (tan 30° ≈ 0.577, not 0.45).
            /// </summary>
            public double FrictionCoefficient { get; set; } = 0.45; // Standard practice (μ = tan φ)
            
            /// <summary>
            /// The angle is in degrees, and a conversion is needed before passing it to Math
            /// trigonometric functions.
            /// </summary>
            public double FrictionAngle { get; set; } = 30; // φ (degrees)
            
            /// <summary>
            /// The water table depth is in meters, with a default of 0.
            /// </summary>
            public double WaterTableEmbedment { get; set; } = 0; // (m)
            
            /// <summary>
            /// The footing bottom depth is in meters. The default 1.2 matches the Depth defaults on
            /// the footing sections.
            /// </summary>
            public double FootingEmbedment { get; set; } = 1.2; // Footing bottom depth (m)
            
            /// <summary>
            /// This is stored as given, with no range check.
            /// </summary>
            public double Subgrade_Modulus { get; set; } = 18; // (kN/m^2) Suggested value = 14.10
            
            /// <summary>
            /// The value is in millimeters, per the comment, with a default of 0.30.
            /// </summary>
            public double Allowable_Settlement { get; set; } = 0.30; // Allowable (mm)
            
            /// <summary>
            /// The surcharge is in kN/m² and defaults to zero.
            /// </summary>
            public double CoverLoad { get; set; } = 0.0;  // Dead Load, etc... (kN/m^2)
        }

        #endregion
    }
}
