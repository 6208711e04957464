// Stand-in for the DXF library's entities: each writes itself as a DXF entity.
using System;
using System.Collections.Generic;
using System.Linq;
using TalroNix.CustomUILibrary.netDxf.Tables;

namespace TalroNix.CustomUILibrary.netDxf.Entities
{
    public abstract class EntityObject
    {
        public Layer Layer { get; set; } = new Layer("0");
        public AciColor Color { get; set; } = AciColor.ByLayer;

        internal abstract void Write(DxfWriter w, string owner);
    }

    public class Line : EntityObject
    {
        private readonly Vector2 start, end;

        public Line(Vector2 start, Vector2 end)
        {
            this.start = start;
            this.end = end;
        }

        internal override void Write(DxfWriter w, string owner)
        {
            w.Entity("LINE", owner, this, "AcDbLine").Pair(10, start.X).Pair(20, start.Y).Pair(30, 0.0)
                .Pair(11, end.X).Pair(21, end.Y).Pair(31, 0.0);
        }
    }

    public class Circle : EntityObject
    {
        internal readonly Vector2 Center;
        internal readonly double Radius;

        public Circle(Vector2 center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        internal override void Write(DxfWriter w, string owner)
        {
            w.Entity("CIRCLE", owner, this, "AcDbCircle").Pair(10, Center.X).Pair(20, Center.Y).Pair(30, 0.0).Pair(40, Radius);
        }
    }

    /// <summary>An arc from the start to the end angle, in degrees, counter-clockwise.</summary>
    public class Arc : EntityObject
    {
        private readonly Vector2 center;
        private readonly double radius, startAngle, endAngle;

        public Arc(Vector2 center, double radius, double startAngle, double endAngle)
        {
            this.center = center;
            this.radius = radius;
            this.startAngle = startAngle;
            this.endAngle = endAngle;
        }

        internal override void Write(DxfWriter w, string owner)
        {
            w.Entity("ARC", owner, this, "AcDbCircle").Pair(10, center.X).Pair(20, center.Y).Pair(30, 0.0).Pair(40, radius)
                .Pair(100, "AcDbArc").Pair(50, startAngle).Pair(51, endAngle);
        }
    }

    public class Polyline2DVertex
    {
        internal readonly Vector2 Position;

        public Polyline2DVertex(Vector2 position)
        {
            Position = position;
        }
    }

    public class Polyline2D : EntityObject
    {
        private readonly List<Polyline2DVertex> vertexes;

        public Polyline2D(IEnumerable<Polyline2DVertex> vertexes)
        {
            this.vertexes = vertexes.ToList();
        }

        public bool IsClosed { get; set; }

        internal override void Write(DxfWriter w, string owner)
        {
            w.Entity("LWPOLYLINE", owner, this, "AcDbPolyline").Pair(90, vertexes.Count).Pair(70, IsClosed ? 1 : 0);
            foreach (Polyline2DVertex vertex in vertexes) w.Pair(10, vertex.Position.X).Pair(20, vertex.Position.Y);
        }
    }

    public enum MTextAttachmentPoint
    {
        TopLeft = 1,
        MiddleCenter = 5
    }

    public class MText : EntityObject
    {
        private readonly string text;
        private readonly Vector2 position;
        private readonly double height;

        public MText(string text, Vector2 position, double height)
        {
            this.text = text;
            this.position = position;
            this.height = height;
        }

        public MTextAttachmentPoint AttachmentPoint { get; set; } = MTextAttachmentPoint.TopLeft;
        /// <summary>Degrees.</summary>
        public double Rotation { get; set; }
        public TextStyle Style { get; set; }
        public double RectangleWidth { get; set; }

        internal override void Write(DxfWriter w, string owner)
        {
            w.Entity("MTEXT", owner, this, "AcDbMText").Pair(10, position.X).Pair(20, position.Y).Pair(30, 0.0)
                .Pair(40, height).Pair(41, RectangleWidth).Pair(71, (int)AttachmentPoint).Pair(72, 1);
            string value = DxfWriter.Escape(text);
            for (; value.Length > 250; value = value.Substring(250)) w.Pair(3, value.Substring(0, 250));
            w.Pair(1, value).Pair(7, Style?.Name ?? "Standard").Pair(50, Rotation * Math.PI / 180);
        }
    }

    public class HatchPattern
    {
        private HatchPattern(string name)
        {
            Name = name;
        }

        internal string Name { get; }

        public static HatchPattern Solid => new HatchPattern("SOLID");
    }

    /// <summary>A closed boundary made of the given entities' outlines.</summary>
    public class HatchBoundaryPath
    {
        internal readonly List<EntityObject> Edges;

        public HatchBoundaryPath(IEnumerable<EntityObject> edges)
        {
            Edges = edges.ToList();
        }
    }

    public class Hatch : EntityObject
    {
        private readonly HatchPattern pattern;
        private readonly bool associative;

        public Hatch(HatchPattern pattern, bool associative)
        {
            this.pattern = pattern;
            this.associative = associative;
        }

        public List<HatchBoundaryPath> BoundaryPaths { get; } = new List<HatchBoundaryPath>();

        /// <summary>
        /// Circles become full circular-arc edges; the hatch is solid filled, with no source
        /// objects linked since its boundaries are not drawn entities.
        /// </summary>
        internal override void Write(DxfWriter w, string owner)
        {
            w.Entity("HATCH", owner, this, "AcDbHatch").Pair(10, 0.0).Pair(20, 0.0).Pair(30, 0.0)
                .Pair(210, 0.0).Pair(220, 0.0).Pair(230, 1.0).Pair(2, pattern.Name).Pair(70, pattern.Name == "SOLID" ? 1 : 0)
                .Pair(71, associative ? 1 : 0).Pair(91, BoundaryPaths.Count);
            foreach (HatchBoundaryPath path in BoundaryPaths)
            {
                // Any edge that is not a circle is left out of the path in this stub, whereas
                // netDxf also writes lines, arcs, ellipses and polylines as boundary edges.
                List<Circle> circles = path.Edges.OfType<Circle>().ToList();
                w.Pair(92, 1).Pair(93, circles.Count);
                foreach (Circle circle in circles)
                {
                    w.Pair(72, 2).Pair(10, circle.Center.X).Pair(20, circle.Center.Y).Pair(40, circle.Radius)
                        .Pair(50, 0.0).Pair(51, 360.0).Pair(73, 1);
                }
                w.Pair(97, 0);
            }
            w.Pair(75, 0).Pair(76, 1).Pair(98, 0);
        }
    }
}
