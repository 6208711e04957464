using System;
using System.Collections.Generic;
using TalroNix.Common.FEAccess.SQLFunction;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    /// <summary>
    /// The distinct sections met during one member extraction. Every extractor gathers them here
    /// and writes them to FEA_Sections once, after its member loop, so each key gets a single row.
    /// </summary>
    internal class SectionRegistry
    {
        private Dictionary<(double W, double H, int Shape), (int SectionNo, int ShapeType, string Material, double Tw, double Tf)> sectionByWH
            = new Dictionary<(double W, double H, int Shape), (int SectionNo, int ShapeType, string Material, double Tw, double Tf)>();

        private int nextSectionNo = 1;

        /// <summary>
        /// Returns the section number and shape type for a size in millimetres, adding the section
        /// when its key is new. steelShape classifies a STEEL section from its program's own name
        /// or shape code; every other material is classified by dimensions alone.
        /// </summary>
        public (int SectionNo, int ShapeType) GetOrAdd(double inWidth, double inHeight, string material, Func<double, double, int> steelShape)
        {
            // Material text is reduced to three classes. A value equal to "Steel" once spaces
            // are removed and case is ignored becomes STEEL, any other non-blank text becomes
            // CONCRETE, and blank becomes NONE.
            material = string.IsNullOrWhiteSpace(material)
                ? "NONE"
                : string.Equals(material.Replace(" ", ""), "Steel", StringComparison.OrdinalIgnoreCase) ? "STEEL" : "CONCRETE";
            inWidth = Math.Round(inWidth, 3);
            inHeight = Math.Round(inHeight, 3);
            // A section whose width and height are both 10 mm or less is marked NONE whatever
            // its material. This runs after the 3-place rounding, so 10.0004 rounds to 10.0
            // and is included.
            if (inWidth <= 10.0 && inHeight <= 10.0) material = "NONE";

            int shapeType = material == "STEEL"
                ? steelShape(inWidth, inHeight)
                : SteelSectionProfile.DimensionalShape(inWidth, inHeight);
            SteelSectionProfile.DeriveThickness(shapeType, inWidth, inHeight, out double tw, out double tf);

            // Round-like shapes are keyed by their largest dimension with height 0. A 500×500
            // circle and a 500×499.9 one therefore share a key, while rectangles keep both
            // dimensions.
            bool isRound = SteelSectionProfile.IsRoundLike(shapeType);
            double keyWidth = isRound ? Math.Round(Math.Max(inWidth, inHeight), 3) : inWidth;
            double keyHeight = isRound ? 0.0 : inHeight;

            // The key includes the shape type, so equal dimensions with different shapes get
            // separate section numbers. The material is not part of the key, so the first
            // material seen for a key is the one stored.
            var key = (keyWidth, keyHeight, shapeType);
            if (sectionByWH.TryGetValue(key, out var existing))
                return (existing.SectionNo, existing.ShapeType);

            // Section numbers start at 1 and follow the order in which members first use each
            // distinct key. They are not tied to the program's property names.
            int sectionNo = nextSectionNo++;
            sectionByWH[key] = (sectionNo, shapeType, material, tw, tf);
            return (sectionNo, shapeType);
        }

        /// <summary>
        /// Writes every gathered section to FEA_Sections in one batch; nothing when none was added.
        /// </summary>
        public void Insert(SQLCommandLibrary sqlCommand, string saveLocation, string errorLocation)
        {
            if (sectionByWH.Count == 0) return;

            // The thickness columns must exist before the Tw/Tf insert below can succeed.
            SteelSectionProfile.EnsureThicknessColumns(sqlCommand, saveLocation, errorLocation);
            var sectionBatch = new List<(string sql, Dictionary<string, object> parameters)>(sectionByWH.Count);
            foreach (var entry in sectionByWH)
            {
                // Width and Height come from the key, so round-like sections are stored with
                // Height 0 and the largest dimension as Width.
                sectionBatch.Add((
                    @"INSERT INTO FEA_Sections (SectionNo, ShapeType, Width, Height, Material, Tw, Tf)
                                                VALUES (@SectionNo, @ShapeType, @Width, @Height, @Material, @Tw, @Tf)",
                    new Dictionary<string, object>
                    {
                        { "@SectionNo", entry.Value.SectionNo }, { "@ShapeType", entry.Value.ShapeType },
                        { "@Width", entry.Key.W }, { "@Height", entry.Key.H },
                        { "@Material", entry.Value.Material }, { "@Tw", entry.Value.Tw }, { "@Tf", entry.Value.Tf }
                    }));
            }
            sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, sectionBatch);
        }
    }
}
