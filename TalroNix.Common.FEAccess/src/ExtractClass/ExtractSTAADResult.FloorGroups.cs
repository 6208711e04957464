/*
 * Wraps floor handling for a STAAD model, where a floor is a beam group, and condenses a member's
 * station results into design values. BeamMemStressResult makes repeated extreme-value queries
 * over one shared station context. The three callbacks add, list and delete groups through the
 * objOpenSTAAD field. Each one first checks IsStaadRunning and returns early with an error box if
 * that fails. Each also clears objOpenSTAAD in its finally block, so the field does not outlive
 * the callback.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.ExtractClass;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    partial class ExtractSTAADResult
    {
        (double N, double Mx, double My, double Mxx, double Myy, double Shearx, double Sheary) BeamMemStressResult(List<(double Position, double N, double Mx, double My, double Mxx, double Myy, double SF, double t)> memberMomentLength, double startLength, double endLength)
        {
            // One context, passed by ref, is shared by every query below, so each query can see
            // what earlier ones left in it.
            var stations = new BeamMomentContext { memberMomentLength = memberMomentLength };
            // Ranking uses magnitudes and the result is made positive again, so a station at -40
            // beats one at +25 and N comes out as 40.
            double N = Math.Abs(SelectMomentLengthExtreme(m => Math.Abs(m.N), startLength, endLength, true, ref stations));
            double Mx = Math.Abs(SelectMomentLengthExtreme(m => Math.Abs(m.Mx), startLength, endLength, true, ref stations));
            double My = Math.Abs(SelectMomentLengthExtreme(m => Math.Abs(m.My), startLength, endLength, true, ref stations));
            double Mxx = Math.Abs(SelectMomentLengthExtreme(m => Math.Abs(m.Mxx), startLength, endLength, true, ref stations));
            double Myy = Math.Abs(SelectMomentLengthExtreme(m => Math.Abs(m.Myy), startLength, endLength, true, ref stations));
            // Both shear values read the same SF column and differ only in the boolean flag passed
            // to the selector.
            double Shearx = SelectMomentLengthExtreme(m => m.SF, startLength, endLength, true, ref stations);
            double Sheary = SelectMomentLengthExtreme(m => m.SF, startLength, endLength, false, ref stations);
            return new(N, Mx, My, Mxx, Myy, Shearx, Sheary);
        }
        private void CallbackAddFloor(string GroupNameStr, string TypeFloor)
        {
            try
            {
                if (!IsStaadRunning())
                {
                    MessageBox.Show("STAAD is not running. Please start STAAD and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The lock covers both the selection read and the group creation, so they happen
                // together under StaadDispatcher.Lock.
                lock (StaadDispatcher.Lock)
                {

                    int noBeams = objOpenSTAAD.Geometry.GetNoOfSelectedBeams;

                    int[] beamList = new int[noBeams];
                    objOpenSTAAD.Geometry.GetSelectedBeams(out beamList);

                    // A group name "L1" with type "Slab" gives "_L1Slab".
                    string GroupName = "_" + GroupNameStr + TypeFloor;

                    // The beam count from the selection is passed as the member count of the new
                    // type-6 group.
                    objOpenSTAAD.Geometry.CreateGroupEx(6, GroupName, noBeams, beamList);

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Message: " + ex.Message);
            }
            finally
            {
                // Runs on success, early return or exception alike.
                objOpenSTAAD = null;
            }
        }
        private string[] CallbackGetFloorGroup()
        {
            try
            {
                if (!IsStaadRunning())
                {
                    MessageBox.Show("STAAD is not running. Please start STAAD and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return Array.Empty<string>();
                }

                int noBeams = objOpenSTAAD.Geometry.GetGroupCount(6);

                // A zero or negative count returns an empty array without asking for names.
                if (noBeams <= 0)
                    return Array.Empty<string>();

                string[] groupNameArray = new string[noBeams];

                objOpenSTAAD.Geometry.GetGroupNames(6, out groupNameArray);

                return groupNameArray;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Message: " + ex.Message);
                return Array.Empty<string>();
            }
            finally
            {
                objOpenSTAAD = null;
            }



        }
        private void CallbackDeleteFloorGroup(string GroupName)
        {
            try
            {
                if (!IsStaadRunning())
                {
                    MessageBox.Show("STAAD is not running. Please start STAAD and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // The name is passed exactly as given, so a caller listing groups above gets names
                // it can pass back here.
                objOpenSTAAD.Geometry.DeleteGroup(GroupName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Message: " + ex.Message);
            }
            finally
            {
                objOpenSTAAD = null;
            }



        }
    }



}
