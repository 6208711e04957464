/*
 * Immutable description of one line member between a start node and an end node, built by one of
 * three constructors that fill different amounts. The first takes 2D coordinates and one
 * ActualStress. The second adds Z coordinates, a width and height, and three stresses at left,
 * middle and right. The third adds a rotation and two end offsets to the second. Properties a
 * constructor does not set keep their default of 0, so readers must know which constructor made an
 * object.
 */
namespace TalroNix.Common.GraphicsData
{
    public class GraphicsMemberData
    {
        /// <summary>
        /// In this 2D form Start_ZCoordinate and End_ZCoordinate stay 0, and LeftStress, MidStress
        /// and RightStress stay 0 while ActualStress holds the stress.
        /// </summary>
        public GraphicsMemberData(int memberID, int inode, double nearX, double nearY, int jnode, double farX, double farY, double actualStress)
        {
            MemberID = memberID;
            Start_Node = inode;
            Start_XCoordinate = nearX;
            Start_YCoordinate = nearY;
            End_Node = jnode;
            End_XCoordinate = farX;
            End_YCoordinate = farY;
            ActualStress = actualStress;
        }
        
        /// <summary>
        /// This 3D form leaves Rotation, OffsetStart and OffsetEnd at 0. ActualStress also stays 0
        /// because the stress is split into three values here.
        /// </summary>
        public GraphicsMemberData(int elementID, int startNode, double nearX, double nearY, double nearZ, int endNode, double farX, double farY, double farZ,double width,double height, double leftStress,double midStress,double rightStress)
        {
            MemberID = elementID;
            Start_Node = startNode;
            Start_XCoordinate = nearX;
            Start_YCoordinate = nearY;
            Start_ZCoordinate = nearZ;
            End_Node = endNode;
            End_XCoordinate = farX;
            End_YCoordinate = farY;
            End_ZCoordinate = farZ;
            Width = width;
            Height = height;
            LeftStress = leftStress;
            MidStress = midStress;
            RightStress = rightStress;
        }

        /// <summary>
        /// Makes the same assignments as the 14-argument constructor, then adds rotation and end
        /// offsets. No check ties the offsets to the member length.
        /// </summary>
        public GraphicsMemberData(int elementID, int startNode, double nearX, double nearY, double nearZ, int endNode, double farX, double farY, double farZ, double width, double height, double leftStress, double midStress, double rightStress, double rotation, double offsetStart,double offsetEnd)
        {
            MemberID = elementID;
            Start_Node = startNode;
            Start_XCoordinate = nearX;
            Start_YCoordinate = nearY;
            Start_ZCoordinate = nearZ;
            End_Node = endNode;
            End_XCoordinate = farX;
            End_YCoordinate = farY;
            End_ZCoordinate = farZ;
            Width = width;
            Height = height;
            LeftStress = leftStress;
            MidStress = midStress;
            RightStress = rightStress;

            Rotation = rotation;
            OffsetStart = offsetStart;
            OffsetEnd = offsetEnd;
        }

        /// <summary>
        /// All properties are get-only, so an object cannot change after construction and a new one
        /// is needed to update a member.
        /// </summary>
        public int MemberID { get; }

        public int Start_Node { get; }

        public int End_Node { get; }

        public double Start_XCoordinate { get; }

        public double Start_YCoordinate { get; }

        public double Start_ZCoordinate { get; }

        public double End_XCoordinate { get; }

        public double End_YCoordinate { get; }

        public double End_ZCoordinate { get; }

        public double Width { get; }

        public double Height { get; }

        public double Rotation { get; }

        public double OffsetStart { get; }

        public double OffsetEnd { get; }

        public double ActualStress { get; }

        public double LeftStress { get; }

        public double MidStress { get; }

        public double RightStress { get; }
    }
}
