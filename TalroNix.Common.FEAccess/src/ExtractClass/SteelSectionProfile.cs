using TalroNix.Common.FEAccess.SQLFunction;
using System;
using System.Collections.Generic;
using System.Data;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    /// <summary>
    /// Bestimmt den PROFILTYP (ShapeType) eines Stahlquerschnitts.
    ///
    /// ShapeType-Konvention:
    ///   1 = Rund   (Width = Durchmesser)
    ///   2 = Rechteck
    ///   3 = I-Profil (I/H/W/HE/IPE/UB/UC…)
    ///   4 = Hohlkasten rechteckig (RHS/SHS/HSS/BOX/TUBE, MIDAS B/TUB)
    ///   5 = U-Profil (C/UPN/MC…)
    ///   6 = Rohr (PIPE/PIP/CHS)
    ///   7 = L-Profil (ISA/L/Winkel)
    /// Width immer in mm.
    /// </summary>
    internal static class SteelSectionProfile
    {
        public static bool IsRoundLike(int shapeType)
        {
            return shapeType == 1 || shapeType == 6;
        }

        private static bool StartsLetterDigit(string s, char letter)
        {
            // The length check guards the index access. "C1" matches, but "CH" does not.
            return s.Length >= 2 && s[0] == letter && char.IsDigit(s[1]);
        }

        /// <summary>
        /// Rückfall ohne Profilnamen: ist das kleinere Maß praktisch null
        /// (nur ein Maß vorhanden), gilt Rund, sonst Rechteck.
        /// </summary>
        public static int DimensionalShape(double widthMM, double heightMM)
        {
            // Zero or negative dimensions also count as round. The 0.1 mm tolerance absorbs small
            // float noise on a missing dimension.
            return Math.Min(widthMM, heightMM) <= 0.1 ? 1 : 2;
        }

        /// <summary>Profiltyp aus Sec Name (ETABS); bei unklarem Namen Rückfall über die Maße.</summary>
        public static int ClassifyByName(string name, double widthMM, double heightMM)
        {
            // A null or blank name goes straight to the dimension fallback.
            string n = (name ?? string.Empty).Trim().ToUpperInvariant();
            if (n.Length > 0)
            {
                // Hohlprofile zuerst
                if (n.Contains("PIPE") || n.StartsWith("PIP") || n.StartsWith("CHS") || n.StartsWith("OD")) return 6;
                if (n.Contains("TUBE") || n.StartsWith("TUB") || n.StartsWith("HSS") || n.StartsWith("SHS")
                    || n.StartsWith("RHS") || n.StartsWith("BOX")) return 4;
                // "CH" would also match "CHS", which the pipe check has already caught above; keep
                // this check below it.
                if (n.StartsWith("MC") || n.StartsWith("UPN") || n.StartsWith("PFC") || n.StartsWith("ISMC")
                    || n.StartsWith("ISLC") || n.StartsWith("CH") || StartsLetterDigit(n, 'C')) return 5;
                if (n.StartsWith("ISA") || n.StartsWith("RSA") || n.StartsWith("EA") || n.StartsWith("UA")
                    || StartsLetterDigit(n, 'L')) return 7;
                // Order matters: the bare "W", "S" and "M" prefixes match very broadly, so they
                // only work because SHS, MC and other earlier names are caught above first. Moving
                // this branch up would turn those into I-sections.
                if (n.StartsWith("UB") || n.StartsWith("UC") || n.StartsWith("IPE") || n.StartsWith("HE")
                    || n.StartsWith("HD") || n.StartsWith("HL") || n.StartsWith("HP") || n.StartsWith("ISMB")
                    || n.StartsWith("ISWB") || n.StartsWith("WPG") || n.StartsWith("W") || n.StartsWith("S")
                    || n.StartsWith("M") || n.StartsWith("JR") || StartsLetterDigit(n, 'I')
                    || StartsLetterDigit(n, 'H')) return 3;
            }
            return DimensionalShape(widthMM, heightMM);
        }

        /// <summary>Profiltyp aus dem MIDAS-Formcode; bei unbekanntem Code Rückfall über die Maße.</summary>
        public static int ClassifyMidas(string shapeCode, double widthMM, double heightMM)
        {
            string s = (shapeCode ?? string.Empty).Trim().ToUpperInvariant();
            if (s.Length > 0)
            {
                // Single letters are compared exactly, so "B" does not capture names such as
                // "BOX2". Only PIP and TUB are matched as prefixes.
                if (s == "P" || s.StartsWith("PIP")) return 6;
                if (s == "B" || s == "BOX" || s.StartsWith("TUB")) return 4;
                if (s == "C" || s == "2C") return 5;
                if (s == "L" || s == "2L") return 7;
                if (s == "H" || s == "I") return 3;
                // SR and SC are solid round sections, so they map to 1, not to pipe 6.
                if (s == "SR" || s == "SC") return 1;
                if (s == "SB") return 2;
            }
            return DimensionalShape(widthMM, heightMM);
        }

        /// <summary>
        /// Wanddicke tw / Gurtdicke tf [mm] aus Profiltyp und Maßen schätzen.
        /// I/U: tf aus der Höhe, tw aus tf; Winkel und Hohlprofile: eine
        /// gemeinsame Wanddicke aus dem kleineren Maß; sonst 0.
        /// </summary>
        public static void DeriveThickness(int shapeType, double widthMM, double heightMM,
                                           out double tw, out double tf)
        {
            // Types 1 and 2 (solid round and rectangle) keep 0 for both thicknesses.
            tw = 0;
            tf = 0;
            if (shapeType == 3 || shapeType == 5)   // I / U
            {
                // Example: height 300 gives tf = 15 and tw = 9. Height 100 gives 5, raised to the
                // 6 mm floor, and tw = round(3.6) = 4. Math.Round uses banker's rounding, so 2.5
                // becomes 2.
                tf = Math.Max(6.0, Math.Round(heightMM * 0.05));
                tw = Math.Max(4.0, Math.Round(tf * 0.6));
            }
            else if (shapeType == 7)                 // L
            {
                // Example: an L 100x75 section gives t = round(7.5) = 8 for both legs.
                double t = Math.Max(4.0, Math.Round(Math.Min(widthMM, heightMM) * 0.10));
                tw = t;
                tf = t;
            }
            else if (shapeType == 4 || shapeType == 6) // Hohlkasten / Rohr
            {
                // Example: a 200x100 box gives t = 5. A 40 mm pipe gives round(2) = 2, which is
                // raised to 3.
                double t = Math.Max(3.0, Math.Round(Math.Min(widthMM, heightMM) * 0.05));
                tw = t;
                tf = t;
            }
        }

        /// <summary>FEA_Sections immer mit Tw/Tf-Spalten führen (Alt-Datenbanken nachrüsten).</summary>
        public static void EnsureThicknessColumns(SQLCommandLibrary sql, string saveLocation, string errorLocation)
        {
            // Every failure is swallowed, so callers get no signal if the columns could not be
            // added.
            try
            {
                // New databases get Tw/Tf here; the ALTERs below only run for older tables that
                // lack them.
                sql.Execute_CRUD(saveLocation, errorLocation, @"CREATE TABLE IF NOT EXISTS FEA_Sections (
                        SectionNo INTEGER, ShapeType INTEGER, Width NUMERIC, Height NUMERIC,
                        Material TEXT, Tw NUMERIC, Tf NUMERIC)", null);
                DataTable cols = sql.GetDataTable(saveLocation, errorLocation, "PRAGMA table_info(FEA_Sections)", null);
                HashSet<string> have = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                if (cols != null) foreach (DataRow r in cols.Rows) have.Add(r["name"].ToString());
                if (!have.Contains("Tw")) sql.Execute_CRUD(saveLocation, errorLocation, "ALTER TABLE FEA_Sections ADD COLUMN Tw NUMERIC", null);
                if (!have.Contains("Tf")) sql.Execute_CRUD(saveLocation, errorLocation, "ALTER TABLE FEA_Sections ADD COLUMN Tf NUMERIC", null);
            }
            catch { }
        }
    }
}
