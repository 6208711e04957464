// Stands in for AutoCAD's automation object ("AutoCAD.Application"), keeping what is drawn in static state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;

namespace AutoCADStub
{
    [ProgId("AutoCAD.Application")]
    public class App
    {
        /// <summary>The open drawing; every attach makes a new App, so it is shared. Null until Documents.Add.</summary>
        public static Document Drawing;
        /// <summary>The point GetPoint answers, as a user's pick would.</summary>
        public static double[] PickedPoint = new double[3];

        static App()
        {
            // A program that drew into the stand-in prints what it was given to draw as it ends.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
            {
                foreach (object item in Drawing?.Layers.Cast<object>().Concat(Drawing.ModelSpace) ?? new object[0])
                    Console.WriteLine(item);
            };
        }

        internal static string Points(double[] xyz) =>
            string.Join(" ", Enumerable.Range(0, xyz.Length / 3).Select(i => string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###})", xyz[3 * i], xyz[3 * i + 1])));

        public bool Visible { get; set; }
        public Documents Documents => new Documents();
        public Document ActiveDocument => Drawing;
        public App Application => this;
    }

    public class Documents
    {
        public int Count => App.Drawing == null ? 0 : 1;

        public Document Add(string template)
        {
            App.Drawing = new Document { Template = template };
            return App.Drawing;
        }
    }

    public class Document
    {
        public string Template;
        public Layers Layers { get; } = new Layers();
        public Utility Utility { get; } = new Utility();
        public ModelSpace ModelSpace { get; } = new ModelSpace();
    }

    public class Layers : List<Layer>
    {
        public Layer Add(string name)
        {
            Layer layer = Find(l => l.Name == name);
            if (layer == null)
                base.Add(layer = new Layer { Name = name });
            return layer;
        }
    }

    public class Layer
    {
        public string Name;
        public int color { get; set; }
        public override string ToString() => $"layer {Name}, colour {color}";
    }

    public class Utility
    {
        public double[] GetPoint(object point = null, string prompt = null) => (double[])App.PickedPoint.Clone();
    }

    public class ModelSpace : List<object>
    {
        public Polyline AddPolyline(double[] vertices)
        {
            var polyline = new Polyline { Coordinates = (double[])vertices.Clone(), Bulges = new double[vertices.Length / 3] };
            base.Add(polyline);
            return polyline;
        }

        public Circle AddCircle(double[] center, object radius)
        {
            var circle = new Circle { Center = (double[])center.Clone(), Radius = Convert.ToDouble(radius) };
            base.Add(circle);
            return circle;
        }

        public Hatch AddHatch(object patternType, string patternName, bool associative)
        {
            var hatch = new Hatch { PatternName = patternName };
            base.Add(hatch);
            return hatch;
        }
    }

    public class Polyline
    {
        public double[] Coordinates;
        public double[] Bulges;
        public string Layer { get; set; }
        public bool Closed { get; set; }
        public void SetBulge(int index, double bulge) => Bulges[index] = bulge;
        public override string ToString() =>
            $"polyline on {Layer}{(Closed ? ", closed" : "")}: {App.Points(Coordinates)}, bulges {string.Join(" ", Bulges.Select(b => b.ToString("0.###", CultureInfo.InvariantCulture)))}";
    }

    public class Circle
    {
        public double[] Center;
        public double Radius;
        public string Layer { get; set; }
        public override string ToString() => $"circle on {Layer}: centre {App.Points(Center)}, radius {Radius.ToString("0.###", CultureInfo.InvariantCulture)}";
    }

    public class Hatch
    {
        public string PatternName;
        public object[] OuterLoop;
        public bool Evaluated;
        public object HatchStyle { get; set; }
        public string Layer { get; set; }
        public void AppendOuterLoop(object entities) => OuterLoop = (object[])((object[])entities).Clone();
        public void Evaluate() => Evaluated = true;
        public void Update() { }
        public override string ToString() => $"hatch {PatternName} on {Layer}{(Evaluated ? "" : ", not evaluated")}";
    }
}
