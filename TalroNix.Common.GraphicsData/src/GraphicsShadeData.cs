/*
 * Point record for shading, built by one of four constructors: with an ID and a stress value, with
 * an ID and two colors, with two colors and no ID, or with only a shade value. Only the two color
 * constructors check coordinates, and they throw ArgumentOutOfRangeException when x, y or z is
 * negative. The stress constructor accepts any coordinates.
 */
using System;
using System.Drawing;

namespace TalroNix.Common.GraphicsData
{
    public class GraphicsShadeData
    {
        public GraphicsShadeData(int shadeID, double x, double y, double z, double stress)
        {
            ShadeID = shadeID;
            PointX = x;
            PointY = y;
            PointZ = z;
            Stress = stress;
        }
        
        public GraphicsShadeData(int shadeID, double x, double y, double z, Color color, Color color2)
        {
            // Validation runs first, so nothing is assigned when it throws. For example, (1, -2,
            // 0) fails on y and reports the parameter name y.
            ValidateCoordinates(x, y, z);
            ShadeID = shadeID;
            PointX = x;
            PointY = y;
            PointZ = z;
            Color = color;
            Color2 = color2;
        }
        
        public GraphicsShadeData(double x, double y, double z, System.Drawing.Color color, System.Drawing.Color color2)
        {
            ValidateCoordinates(x, y, z);
            PointX = x;
            PointY = y;
            PointZ = z;
            Color = color;
            Color2 = color2;
        }

        /// <summary>
        /// Checks x, then y, then z, and throws for the first negative value. Zero passes.
        /// </summary>
        private static void ValidateCoordinates(double x, double y, double z)
        {
            if (x < 0)
                throw new ArgumentOutOfRangeException(nameof(x), "X must be non-negative.");
            if (y < 0)
                throw new ArgumentOutOfRangeException(nameof(y), "Y must be non-negative.");
            if (z < 0)
                throw new ArgumentOutOfRangeException(nameof(z), "Z must be non-negative.");
        }
        
        /// <summary>
        /// Sets only ShadeValue, so the coordinates, ShadeID and Stress stay 0 and both colors stay
        /// Color.Empty.
        /// </summary>
        public GraphicsShadeData(double shadeValue)
        {
            ShadeValue = shadeValue;
        }
        
        public int ShadeID { get; }

        public double PointX { get; }

        public double PointY { get; }

        public double PointZ { get; }

        public double Stress { get; }
        
        public double ShadeValue { get; }
        
        /// <summary>
        /// Unlike the other properties, the two colors have setters and may change after
        /// construction.
        /// </summary>
        public Color Color { get; set; }

        public Color Color2 { get; set; }
    }
}
