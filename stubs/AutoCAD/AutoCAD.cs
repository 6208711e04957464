// Stands in for AutoCAD's automation object ("AutoCAD.Application"), keeping what is drawn in static state.
using System;
using System.Collections.Generic;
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

        public bool Visible { get; set; }
        public Documents Documents => new Documents();
        public Document ActiveDocument => Drawing;
        public App Application => this;
        public object GetInterfaceObject(string progId) => progId;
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
    }

    public class Circle
    {
        public double[] Center;
        public double Radius;
        public string Layer { get; set; }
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
    }
}
