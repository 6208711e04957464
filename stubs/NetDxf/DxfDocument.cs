// Stand-in for the DXF library's document: keeps layers and entities and saves them as an ASCII DXF (AutoCAD 2000 format).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using TalroNix.CustomUILibrary.netDxf.Collections;
using TalroNix.CustomUILibrary.netDxf.Entities;
using TalroNix.CustomUILibrary.netDxf.Tables;

namespace TalroNix.CustomUILibrary.netDxf
{
    public struct Vector2
    {
        public Vector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Read-only here; netDxf lets X and Y be set.
        /// </summary>
        public double X { get; }
        public double Y { get; }
    }

    public class AciColor
    {
        /// <summary>
        /// Private here; netDxf also has public constructors, one taking RGB values.
        /// </summary>
        private AciColor(short index)
        {
            Index = index;
        }

        /// <summary>The AutoCAD colour index; 256 is "by layer".</summary>
        public short Index { get; }

        public static AciColor Yellow => new AciColor(2);
        public static AciColor ByLayer => new AciColor(256);
        public static AciColor FromCadIndex(short index) => new AciColor(index);
    }

    /// <summary>Line weights in hundredths of a millimetre, as DXF stores them.</summary>
    public enum Lineweight
    {
        /// <summary>
        /// Only four widths here; netDxf also has ByLayer, ByBlock, Default and W0 to W211.
        /// </summary>
        W5 = 5,
        W15 = 15,
        W20 = 20,
        W25 = 25
    }

    public class DxfDocument
    {
        public LayerCollection Layers { get; } = new LayerCollection();
        public EntityCollection Entities { get; } = new EntityCollection();

        /// <summary>Writes the drawing to the file; a path that can't be written throws.</summary>
        public bool Save(string file)
        {
            var w = new DxfWriter();
            List<Layer> layers = new[] { new Layer("0") }.Concat(Layers.Items).Concat(Entities.Items.Select(e => e.Layer))
                .GroupBy(l => l.Name).Select(g => g.First()).ToList();
            List<string> styles = new[] { "Standard" }.Concat(Entities.Items.OfType<MText>().Where(t => t.Style != null).Select(t => t.Style.Name))
                .Distinct().ToList();
            string fontOf(string name) => Entities.Items.OfType<MText>().Select(t => t.Style).FirstOrDefault(s => s?.Name == name)?.Font ?? "txt";

            w.Section("HEADER");
            w.Pair(9, "$ACADVER").Pair(1, "AC1015");
            w.Pair(9, "$DWGCODEPAGE").Pair(3, "ANSI_1252");
            // A fixed seed where netDxf writes the next free handle; handles given out here must
            // stay below FFFFF.
            w.Pair(9, "$HANDSEED").Pair(5, "FFFFF");
            w.Pair(0, "ENDSEC");

            w.Section("TABLES");
            string modelSpace = null;
            w.Table("VPORT", 0, _ => { });
            w.Table("LTYPE", 1, owner =>
            {
                w.Record("LTYPE", owner, "AcDbLinetypeTableRecord").Pair(2, "CONTINUOUS").Pair(70, 0).Pair(3, "Solid line")
                    .Pair(72, 65).Pair(73, 0).Pair(40, 0.0);
            });
            w.Table("LAYER", layers.Count, owner =>
            {
                foreach (Layer layer in layers)
                {
                    w.Record("LAYER", owner, "AcDbLayerTableRecord").Pair(2, layer.Name).Pair(70, 0)
                        .Pair(62, layer.Color.Index).Pair(6, "CONTINUOUS").Pair(370, (int)layer.Lineweight);
                }
            });
            w.Table("STYLE", styles.Count, owner =>
            {
                foreach (string style in styles)
                {
                    w.Record("STYLE", owner, "AcDbTextStyleTableRecord").Pair(2, style).Pair(70, 0).Pair(40, 0.0)
                        .Pair(41, 1.0).Pair(50, 0.0).Pair(71, 0).Pair(42, 0.2).Pair(3, fontOf(style)).Pair(4, "");
                }
            });
            w.Table("VIEW", 0, _ => { });
            w.Table("UCS", 0, _ => { });
            w.Table("APPID", 1, owner => w.Record("APPID", owner, "AcDbRegAppTableRecord").Pair(2, "ACAD").Pair(70, 0));
            w.Table("DIMSTYLE", 0, _ => { }, "AcDbDimStyleTable");
            string paperSpace = null;
            w.Table("BLOCK_RECORD", 2, owner =>
            {
                modelSpace = w.NextHandle();
                w.Record("BLOCK_RECORD", owner, "AcDbBlockTableRecord", modelSpace).Pair(2, "*Model_Space");
                paperSpace = w.NextHandle();
                w.Record("BLOCK_RECORD", owner, "AcDbBlockTableRecord", paperSpace).Pair(2, "*Paper_Space");
            });
            w.Pair(0, "ENDSEC");

            w.Section("BLOCKS");
            foreach ((string name, string owner) in new[] { ("*Model_Space", modelSpace), ("*Paper_Space", paperSpace) })
            {
                w.Pair(0, "BLOCK").Pair(5, w.NextHandle()).Pair(330, owner).Pair(100, "AcDbEntity").Pair(8, "0")
                    .Pair(100, "AcDbBlockBegin").Pair(2, name).Pair(70, 0).Pair(10, 0.0).Pair(20, 0.0).Pair(30, 0.0).Pair(3, name).Pair(1, "");
                w.Pair(0, "ENDBLK").Pair(5, w.NextHandle()).Pair(330, owner).Pair(100, "AcDbEntity").Pair(8, "0").Pair(100, "AcDbBlockEnd");
            }
            w.Pair(0, "ENDSEC");

            w.Section("ENTITIES");
            foreach (EntityObject entity in Entities.Items)
            {
                entity.Write(w, modelSpace);
            }
            w.Pair(0, "ENDSEC");

            w.Section("OBJECTS");
            string root = w.NextHandle();
            string groups = w.NextHandle();
            w.Pair(0, "DICTIONARY").Pair(5, root).Pair(330, "0").Pair(100, "AcDbDictionary").Pair(281, 1).Pair(3, "ACAD_GROUP").Pair(350, groups);
            w.Pair(0, "DICTIONARY").Pair(5, groups).Pair(330, root).Pair(100, "AcDbDictionary").Pair(281, 1);
            w.Pair(0, "ENDSEC");
            w.Pair(0, "EOF");

            File.WriteAllText(file, w.ToString(), Encoding.ASCII);
            return true;
        }
    }

    /// <summary>
    /// Writes DXF group code and value pairs, and hands out entity handles.
    /// </summary>
    internal class DxfWriter
    {
        private readonly StringBuilder text = new StringBuilder();
        private int handle = 0x10;

        public string NextHandle() => (handle++).ToString("X");

        public DxfWriter Pair(int code, object value)
        {
            string written = value is double d ? d.ToString("0.0###########", CultureInfo.InvariantCulture)
                : System.Convert.ToString(value, CultureInfo.InvariantCulture);
            text.Append(code.ToString().PadLeft(3)).Append("\r\n").Append(written).Append("\r\n");
            return this;
        }

        public void Section(string name) => Pair(0, "SECTION").Pair(2, name);

        public void Table(string name, int count, System.Action<string> records, string subclass = null)
        {
            string owner = NextHandle();
            Pair(0, "TABLE").Pair(2, name).Pair(5, owner).Pair(330, "0").Pair(100, "AcDbSymbolTable").Pair(70, count);
            if (subclass != null) Pair(100, subclass);
            records(owner);
            Pair(0, "ENDTAB");
        }

        public DxfWriter Record(string type, string owner, string subclass, string handle = null)
        {
            return Pair(0, type).Pair(5, handle ?? NextHandle()).Pair(330, owner).Pair(100, "AcDbSymbolTableRecord").Pair(100, subclass);
        }

        /// <summary>Starts an entity: its handle, owner, layer and colour (left out when by layer).</summary>
        public DxfWriter Entity(string type, string owner, EntityObject entity, string subclass)
        {
            Pair(0, type).Pair(5, NextHandle()).Pair(330, owner).Pair(100, "AcDbEntity").Pair(8, entity.Layer.Name);
            if (entity.Color.Index != 256) Pair(62, entity.Color.Index);
            return Pair(100, subclass);
        }

        /// <summary>Text outside ASCII is written as DXF's \U+XXXX escapes.</summary>
        public static string Escape(string value)
        {
            var escaped = new StringBuilder();
            foreach (char c in value ?? "") escaped.Append(c < 128 ? c.ToString() : $"\\U+{(int)c:X4}");
            return escaped.ToString();
        }

        public override string ToString() => text.ToString();
    }
}
