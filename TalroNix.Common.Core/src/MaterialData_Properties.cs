/*
 * Holds concrete and steel material values for each design module as static MaterialData objects.
 * Each one is created separately, so editing one module's strength leaves the others unchanged.
 * ToMaterialProperty packs the numeric values into one tuple for callers that take them by
 * position.
 */
namespace TalroNix.Common.Core
{
    public class MaterialData_Properties
    {
        public class MaterialData
        {
            public int MaterialNo { get; set; } = 0;
            /// <summary>
            /// MaterialID and MaterialAssign have no default and stay null until set.
            /// </summary>
            public string MaterialID { get; set; }
            public string MaterialAssign { get; set; }
            public double ConcreteFc { get; set; } = 20.7;
            public double ConcreteCompressiveStrain { get; set; } = 0.003;
            public double MainYieldStrengthFy { get; set; } = 414;
            public double ShearYieldStrengthFy { get; set; } = 276;
            public double SteelElasticPlastic { get; set; } = 200000;
            /// <summary>
            /// The order differs from the declarations: ConcreteCompressiveStrain is declared
            /// second but returned last, so the defaults give (20.7, 414, 276, 200000, 0.003).
            /// </summary>
            public (double, double, double, double, double) ToMaterialProperty()
            {
                return (this.ConcreteFc, MainYieldStrengthFy, ShearYieldStrengthFy, SteelElasticPlastic, ConcreteCompressiveStrain);
            }
        }

        public MaterialData_Properties() { }

        public static MaterialData InitialSlabMaterial { get; set; } = new MaterialData();
        public static MaterialData IsolatedFootingMaterial { get; set; } = new MaterialData();
        public static MaterialData CombinedFootingMaterial { get; set; } = new MaterialData();
        public static MaterialData StripFootingMaterial { get; set; } = new MaterialData();
        public static MaterialData StrapFootingMaterial { get; set; } = new MaterialData();
        public static MaterialData ConcreteBeamMaterial { get; set; } = new MaterialData();
        public static MaterialData SlabMaterial { get; set; } = new MaterialData();
        public static MaterialData ConcreteColumnMaterial { get; set; } = new MaterialData();
    }
}
