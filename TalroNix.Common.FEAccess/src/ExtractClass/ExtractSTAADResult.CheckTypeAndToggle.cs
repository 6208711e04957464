using System;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    partial class ExtractSTAADResult
    {        
        //In order to enable intellisense, add file STAADPro.OpenSTAAD.dll
        //manually in assemblies.  This file can be found at 
        //C:\Users\Public\Documents\Bentley\STAAD.Pro OpenSTAAD\STAADPro.OpenSTAAD\STAADPro.OpenSTAAD.dll
        //You need STAAD installed to find this file    

        /// <summary>
        /// Returns "Two Way" or "One Way" from the shortest-to-longest ratio of the selected beams,
        /// or an empty string after any message box. The 0.5 cut-off is inclusive: lengths 3.0 and
        /// 6.0 give 0.5, which is "Two Way", while 3.0 and 7.5 give 0.4, which is "One Way".
        /// </summary>
        string CallbackCheckType()
        {
            try
            {
                // First check if STAAD is running
                if (!IsStaadRunning())
                {
                    MessageBox.Show("STAAD is not running. Please start STAAD and try again.",
                                   "Error",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    return string.Empty;
                }

                // Get the number of currently selected beams
                int noOfSelectedBeams = objOpenSTAAD.Geometry.GetNoOfSelectedBeams;
                
                // If fewer than two beams are selected, show a message and return
                if (noOfSelectedBeams <= 1)
                {
                    // A single beam would always give a ratio of 1, so at least two are required
                    // before any lengths are read.
                    MessageBox.Show("Please select at least two beams.",
                                   "Selection Required",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                    return string.Empty;
                }

                // Create array to hold the selected beam numbers
                int[] selectedBeamNumbers = new int[noOfSelectedBeams];

                // Get the list of selected beam numbers
                objOpenSTAAD.Geometry.GetSelectedBeams(out selectedBeamNumbers);
                
                // Initialize variables to track min and max beam lengths
                double minBeamLength = double.MaxValue;
                // Starting at MinValue means any first valid length replaces it. For example,
                // lengths 3.0 and 7.5 leave min 3.0 and max 7.5.
                double maxBeamLength = double.MinValue;

                // Loop through each selected beam and get its length
                foreach (int beamNo in selectedBeamNumbers)
                {
                    // Get the length of the current beam
                    double beamLength = objOpenSTAAD.Geometry.GetBeamLength(beamNo);

                    // Skip if the beam length is invalid
                    if (beamLength <= 0)
                    {
                        // Zero or negative lengths are skipped, so they never count as the
                        // shortest beam and a ratio of zero cannot appear from them.
                        continue;
                    }

                    // Update minimum beam length found so far
                    minBeamLength = Math.Min(minBeamLength, beamLength);

                    // Update maximum beam length found so far
                    maxBeamLength = Math.Max(maxBeamLength, beamLength);
                }

                // If no valid beams were found, show an error message
                if (maxBeamLength <= 0 || minBeamLength == double.MaxValue)
                {
                    // Reached when every selected beam was skipped, so min is still MaxValue and
                    // max is still MinValue.
                    MessageBox.Show("Unable to determine beam lengths.",
                                   "STAAD Error",
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Warning);
                    return string.Empty;
                }

                // Calculate the ratio of minimum to maximum beam length
                double beamLengthRatio = minBeamLength / maxBeamLength;

                // Determine structure type based on the length ratio
                string structuralSystem = beamLengthRatio >= 0.5 ? "Two Way" : "One Way";
                
                // Return the structure type ("Two Way" or "One Way")
                return structuralSystem;
            }
            catch (System.Exception ex)
            {
                // If there's an error, show an error message with details
                MessageBox.Show("Error Message: " + ex.Message,
                               "STAAD API Error",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Error);
                
                // Return an empty string if there was an error
                return string.Empty;
            }
        }

        /// <summary>
        /// Location and OnOff are passed through unchanged to the view label call. Nothing happens
        /// when STAAD is not running.
        /// </summary>
        void CallbackToggle(int Location, bool OnOff)
        {
            try
            {
                //Acquire the runnning object of STAAD
                bool bStaadRunning = IsStaadRunning();

                if (bStaadRunning == true)
                {
                    objOpenSTAAD.View.SetLabel(Location, OnOff);
                }
            }
            catch (Exception ex)
            {                               
                MessageBox.Show("Error: " + ex.Message + "\n" + "This app requires STAAD.Pro to be open and a model to be loaded.");
            }
            finally
            {
                // The shared static reference is cleared after every toggle, whether or not it
                // succeeded, so the next call depends on IsStaadRunning to obtain it again.
                objOpenSTAAD = null;
            
            }
        }


        /// <summary>
        /// Returns the selected member numbers. The result is null when STAAD is not running or a
        /// call throws, so callers must check for null before use.
        /// </summary>
        int[] CallbackSTAADMember()
        {
            try
            {
                
                bool bStaadRunning = IsStaadRunning();

                int[] v_SelectedBeamList = null;

                if (bStaadRunning == true)
                {
                    
                    int noOfSelectedBeams = objOpenSTAAD.Geometry.GetNoOfSelectedBeams;

                    // This array is only a placeholder; the out call replaces it with the list
                    // that STAAD returns.
                    v_SelectedBeamList = new int[noOfSelectedBeams];

                    objOpenSTAAD.Geometry.GetSelectedBeams(out v_SelectedBeamList);
                }

                return v_SelectedBeamList;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }

        }
    }
}
