/*
 * Applies member offsets to the open STAAD model and reports the outcome in a message box. A first
 * pass, run only when HeightOffset is true, offsets both ends of every member whose property index
 * 11 is 0 by minus half of property index 1. A second pass takes each member whose index 11 is 1
 * and visits the index-11-is-0 members connected at its two nodes. It gives each of them a
 * sideways offset at the shared end, plus the same height offset, or zero height when HeightOffset
 * is false. Any exception is caught and shown as a message box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.HelperFunction;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        private void CallbackOffsetAuto(bool HeightOffset)
        {
            try
            {
                // Nothing is done and no message is shown when STAAD is not running.
                bool BOpen = IsStaadRunning();
                if (BOpen)
                {
                    int BeamCount = objOpenSTAAD.Geometry.GetMemberCount();
                    int[] BeamList = new int[(int)BeamCount];
                    // The out parameter replaces the array allocated above, so BeamCount alone
                    // sets the loop bound.
                    objOpenSTAAD.Geometry.GetBeamList(out BeamList);
                    for (int MemberCount = 0; MemberCount < BeamCount; MemberCount++)
                    {
                        // With HeightOffset false, the first pass exits on its first iteration,
                        // and only the second pass runs.
                        if (!HeightOffset) break;
                        var Stif = STAADMemberProperty(BeamList[MemberCount]);
                        if (Stif[11] == 0) //Only perform offset on Beam member
                        {
                            // Rounded after scaling: 0.456 gives Round(456) = 456, times -1,
                            // divided by 2000 = -0.228.
                            var localOffsetHeight = Math.Round(Stif[1] * 1000) * -1 / 2000;
                            var JointSide = 0;
                            objOpenSTAAD.Property.AssignMemberSpecToBeam(BeamList[MemberCount], objOpenSTAAD.Property.CreateMemberOffsetSpec(JointSide, 1, 0,
                                localOffsetHeight, 0));
                            // The same spec is created again for the other end, so both ends of
                            // the member move by the same amount.
                            JointSide = 1;
                            objOpenSTAAD.Property.AssignMemberSpecToBeam(BeamList[MemberCount], objOpenSTAAD.Property.CreateMemberOffsetSpec(JointSide, 1, 0,
                                localOffsetHeight, 0));
                        }
                    }
                    for (int MemberCount = 0; MemberCount < BeamCount; MemberCount++)
                    {
                        
                        var BeamProp = STAADMemberProperty(BeamList[MemberCount]);
                        if (BeamProp[11] == 1)
                        {
                            int[] connectedBeams = new int[11];
                            // Index 9 is passed as a node number here and index 10 below, so the
                            // two loops cover the member's two ends.
                            objOpenSTAAD.Geometry.GetBeamsConnectedAtNode(BeamProp[9], out connectedBeams);
                            // Only the non-zero entries are counted, and the loop visits that many
                            // entries from the start of the array.
                            var foundMember = connectedBeams.Count(s => s != 0);
                            for (int SupComp = 0; SupComp < foundMember; SupComp++)
                            {
                                var BeamProp2 = STAADMemberProperty(connectedBeams[SupComp]);
                                if (BeamProp2[11] == 0)
                                {
                                    // Joint 0 and a positive direction are used when the
                                    // neighbour's index 9 node is this node, otherwise joint 1 and
                                    // a negative direction.
                                    double Joint = BeamProp[9] == BeamProp2[9] ? 0 : 1;
                                    var JointDir = BeamProp[9] == BeamProp2[9] ? 1 : -1;
                                    // Rounded to two places before scaling: 0.456 becomes 0.46,
                                    // which gives -0.23.
                                    var LocalOffsetHeight = HeightOffset ? (Convert.ToDouble((Math.Round(BeamProp2[1], 2)) * 1000)) * -1 / 2000 : 0;  //This will return -ve (up) height which will be use for offset
                                    var Neighbour =
                                        BeamProp[9] == BeamProp2[9] ? CalculateAngle(BeamProp[3], BeamProp[4], BeamProp2[6], BeamProp2[7]) : CalculateAngle(BeamProp[3], BeamProp[4], BeamProp2[3], BeamProp2[4]);
                                    // Both angles in the same band (for example 90 and 100, or 30
                                    // and 150) give half of index 1, otherwise half of index 0 is
                                    // used.
                                    var offSetDir = ((BeamProp[12] > 45 && BeamProp[12] < 135) && (Neighbour > 45 && Neighbour < 135)) || ((BeamProp[12] <= 45 || BeamProp[12] >= 135) && (Neighbour <= 45 || Neighbour >= 135)) ? Convert.ToDouble(BeamProp[1] * 1000 / 2000) : Convert.ToDouble(BeamProp[0] * 1000 / 2000);
                                    objOpenSTAAD.Property.AssignMemberSpecToBeam(connectedBeams[SupComp], objOpenSTAAD.Property.CreateMemberOffsetSpec(Joint, 1,
                                        offSetDir * JointDir, LocalOffsetHeight, 0));
                                }
                            }

                            connectedBeams = new int[11];
                            objOpenSTAAD.Geometry.GetBeamsConnectedAtNode(BeamProp[10], out connectedBeams);
                            foundMember = connectedBeams.Count(s => s != 0);
                            for (int SupSec = 0; SupSec < foundMember; SupSec++)
                            {
                                var BeamProp2 = STAADMemberProperty(connectedBeams[SupSec]);
                                if (BeamProp2[11] == 0)
                                {
                                    // Mirrors the first loop, with the index 10 node in place of
                                    // the index 9 node and the coordinates at indexes 6 and 7 for
                                    // the angle.
                                    double Joint = BeamProp[10] == BeamProp2[9] ? 0 : 1;
                                    var JointDir = BeamProp[10] == BeamProp2[9] ? 1 : -1;
                                    var LocalOffsetHeight = HeightOffset ? (Convert.ToDouble((Math.Round(BeamProp2[1], 2)) * 1000)) * -1 / 2000 : 0;  //This will return -ve (up) height which will be use for offset
                                    var Neighbour =
                                        BeamProp[10] == BeamProp2[9] ? CalculateAngle(BeamProp[6], BeamProp[7], BeamProp2[6], BeamProp2[7]) : CalculateAngle(BeamProp[6], BeamProp[7], BeamProp2[3], BeamProp2[4]);
                                    var offSetDir = ((BeamProp[12] > 45 && BeamProp[12] < 135) && (Neighbour > 45 && Neighbour < 135)) || ((BeamProp[12] <= 45 || BeamProp[12] >= 135) && (Neighbour <= 45 || Neighbour >= 135)) ? Convert.ToDouble(BeamProp[1] * 1000 / 2000) : Convert.ToDouble(BeamProp[0] * 1000 / 2000);
                                    objOpenSTAAD.Property.AssignMemberSpecToBeam(connectedBeams[SupSec], objOpenSTAAD.Property.CreateMemberOffsetSpec(Joint, 1,
                                        offSetDir * JointDir, LocalOffsetHeight, 0));
                                }
                            }
                        }
                    }
                    // Shown after both passes finish, even when no member qualified.
                    MessageBox.Show(@"Offset Complete");
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(@"Error Message: " + exc.Message);
            }
        }
    }
}
