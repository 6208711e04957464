// Stand-in for the DXF library's table records: layers and text styles.
namespace TalroNix.CustomUILibrary.netDxf.Tables
{
    public enum FontStyle
    {
        Regular
    }

    public class Layer
    {
        public Layer(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public AciColor Color { get; set; } = AciColor.FromCadIndex(7);
        public Lineweight Lineweight { get; set; } = (Lineweight)(-3);
    }

    public class TextStyle
    {
        /// <summary>
        /// The font style argument is ignored in this stub, whereas netDxf keeps it on the style.
        /// </summary>
        public TextStyle(string name, string font, FontStyle fontStyle)
        {
            Name = name;
            Font = font;
        }

        public string Name { get; }
        public string Font { get; }
    }
}
