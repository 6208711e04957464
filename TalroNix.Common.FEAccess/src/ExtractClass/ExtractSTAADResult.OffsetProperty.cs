/*
 * Assigns a member offset specification to the given beams through the OpenSTAAD Property object,
 * after checking that STAAD is running; problems are shown in message boxes.
 */
using System;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        private void CallbackGetTheOffsetProperty(int[] BeamMember, double EndStart, double OffsetCol, double OffsetBeam)
        {
            try
            {
                if (!IsStaadRunning())
                {
                    MessageBox.Show("STAAD is not running. Please start STAAD and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    // Returns before objOpenSTAAD is used, so nothing is assigned.
                    return;
                }

                // Retrieve the Property object
                dynamic propertyValue = ((dynamic)objOpenSTAAD).Property;

                // Create member offset spec
                propertyValue.AssignMemberSpecToBeam(BeamMember, ((dynamic)objOpenSTAAD).Property.CreateMemberOffsetSpec(EndStart, 1, OffsetCol, OffsetBeam, 0));
            }
            catch (Exception ex)
            {
                // Exceptions from the dynamic calls are shown and not rethrown, so callers can't
                // tell if assignment failed.
                MessageBox.Show("Error Message: " + ex.Message);
            }
        }
    }
}
