/*
 * Mutable point record for drawing. A node may carry a numeric NodeID, a WireID, a text LabelID,
 * 2D or 3D coordinates, two support flags and a Color. Each constructor fills a subset through one
 * of the two SetCoordinates overloads, and anything it skips keeps its default of 0, null, false
 * or Color.Empty, so a 2D node has Z_Coordinate 0. All properties have public setters, so any
 * holder of a node can change it after construction.
 */
using System.Drawing;

namespace TalroNix.Common.GraphicsData
{
    public class GraphicsNodeData
    {
        public GraphicsNodeData(int nodeId, double x, double y)
        {
            NodeID = nodeId;
            SetCoordinates(x, y);
        }

        public GraphicsNodeData(string labelId, double x, double y)
        {
            LabelID = labelId;
            SetCoordinates(x, y);
        }

        public GraphicsNodeData(double x, double y)
        {
            SetCoordinates(x, y);
        }

        public GraphicsNodeData(double x, double y, Color color)
        {
            SetCoordinates(x, y);
            Color = color;
        }

        /// <summary>
        /// The 2D overload leaves Z_Coordinate untouched, which is 0 on a new object.
        /// </summary>
        private void SetCoordinates(double x, double y)
        {
            X_Coordinate = x;
            Y_Coordinate = y;
        }


        /// <summary>
        /// The parameter wareId is stored in WireID.
        /// </summary>
        public GraphicsNodeData(int wareId, int nodeId, double x, double y, double z)
        {
            WireID = wareId;
            NodeID = nodeId;
            SetCoordinates(x, y, z);
        }

        public GraphicsNodeData(int nodeId, double x, double y, double z)
        {
            NodeID = nodeId;
            SetCoordinates(x, y, z);
        }

        public GraphicsNodeData(string labelId, double x, double y, double z)
        {
            LabelID = labelId;
            SetCoordinates(x, y, z);
        }

        public GraphicsNodeData(double x, double y, double z)
        {
            SetCoordinates(x, y, z);
        }

        public GraphicsNodeData(double x, double y, double z, Color color)
        {
            SetCoordinates(x, y, z);
            Color = color;
        }

        /// <summary>
        /// Only this constructor sets the support flags. Every other constructor leaves X_Support
        /// and Y_Support false.
        /// </summary>
        public GraphicsNodeData(string labelId, double x, double y, double z, bool xSupport, bool ySupport)
        {
            LabelID = labelId;
            SetCoordinates(x, y, z);
            X_Support = xSupport;
            Y_Support = ySupport;
        }

        private void SetCoordinates(double x, double y, double z)
        {
            X_Coordinate = x;
            Y_Coordinate = y;
            Z_Coordinate = z;
        }
        
        public int NodeID { get; set; }

        public int WireID { get; set; }

        public string LabelID { get; set; }

        public double X_Coordinate { get; set; }

        public double Y_Coordinate { get; set; }

        public double Z_Coordinate { get; set; }

        public bool X_Support { get; set; }

        public bool Y_Support { get; set; }

        public Color Color { get; set; }
    }
}
