/*
 * Reads one member's section size, length, end-node numbers and coordinates, and beta angle from a
 * running STAAD model through the OpenSTAAD object, then packs them into a fixed-order array of 13
 * doubles. Every failure path shows a message box and returns an empty array, so callers must
 * check the length before indexing.
 */
using System;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        private double[] CallbackSTAADMemberProperty(int MemberNumber)
        {
            double Width = 0.0, Depth = 0.0, AX = 0.0, AY = 0.0, AZ = 0.0, IX = 0.0, IY = 0.0, IZ = 0.0;
            int StartNode = 0, EndNode = 0;
            double x1 = 0.0, y1 = 0.0, z1 = 0.0, x2 = 0.0, y2 = 0.0, z2 = 0.0;
            int start1 = 0, end1 = 0;
            double x3 = 0.0, y3 = 0.0, z3 = 0.0, x4 = 0.0, y4 = 0.0, z4 = 0.0;

            try
            {
                // Check if STAAD is running
                if (!IsStaadRunning())
                {
                    MessageBox.Show("STAAD is not running. Please start STAAD and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return Array.Empty<double>(); // Exit the callback function if STAAD is not running
                }
                objOpenSTAAD.Property.GetBeamProperty(MemberNumber, out Width, out Depth, out AX, out AY, out AZ, out IX, out IY, out IZ);

                double MemberLength = objOpenSTAAD.Geometry.GetBeamLength(MemberNumber);
                // The length is compared with exact zero; a failed lookup or a degenerate member
                // ends here with an empty array.
                if (MemberLength == 0)
                {
                    MessageBox.Show("Invalid member number or zero-length member.", "STAAD Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return Array.Empty<double>(); // Exit the callback function if there's an error
                }

                // Get start and end node numbers
                objOpenSTAAD.Geometry.GetMemberIncidence(MemberNumber, out StartNode, out EndNode);

                objOpenSTAAD.Geometry.GetNodeCoordinates(StartNode, out x1, out y1, out z1);

                objOpenSTAAD.Geometry.GetNodeCoordinates(EndNode, out x2, out y2, out z2);

                double BetaAngle = objOpenSTAAD.Property.GetBetaAngle(MemberNumber);

                objOpenSTAAD.Geometry.GetMemberIncidence(MemberNumber, out start1, out end1);

                objOpenSTAAD.Geometry.GetNodeCoordinates(start1, out x3, out y3, out z3);

                objOpenSTAAD.Geometry.GetNodeCoordinates(end1, out x4, out y4, out z4);

                double Beta = objOpenSTAAD.Property.GetBetaAngle(MemberNumber);

                // YDim flags a member whose end nodes differ in height by more than 0.5 model
                // units; for example y1 = 3.0 and y2 = 0.0 gives DistY 3.0 and YDim 1, while a
                // level beam gives 0.
                double DistY = Math.Abs(y1 - y2);
                double YDim = DistY <= 0.5 ? 0 : 1;

                // Positions are fixed: each node's coordinates are stored as x, z, y, so Y and Z
                // are swapped relative to STAAD's order. Node numbers are widened to double.
                return new double[]
                {
                Width,Depth,MemberLength,x1,z1,y1,
                x2,z2,y2,StartNode,EndNode,YDim,BetaAngle
                };
            }
            catch (Exception ex)
            {
                // Handle any exceptions that may occur while accessing STAAD's API
                MessageBox.Show("Error Message: " + ex.Message, "STAAD API Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any exception thrown by the OpenSTAAD calls lands here, so callers see the same
                // empty result as the other failure paths.
                return Array.Empty<double>(); // Exit the callback function if there's an error
            }
        }

    }
}
