/*
 * Three UI callbacks that act on the current selection in a running OpenSTAAD model through
 * objOpenSTAAD: they assign member releases to selected beams, fixed supports to selected nodes,
 * or create a material and a general prismatic property. Each one first calls IsStaadRunning and
 * does nothing if it returns false. Any exception is shown in a message box and not rethrown, so
 * the caller carries on.
 */
using System;
using TalroNix.Common.HelperFunction;
using System.Windows.Forms;
using TalroNix.Common.GraphicsData;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        /// <summary>
        /// Builds the release specification from six flags, each mapped to 1 or 0 in order R1..R6;
        /// for example, only R1 true gives r = {1,0,0,0,0,0}.
        /// </summary>
        private void CallbackReleaseProperty(bool R1, bool  R2, bool  R3, bool  R4, bool  R5, bool  R6, bool  OptionStartRelease)
        {
            try
            {
                bool boolIsRunning = IsStaadRunning();
                if (boolIsRunning)
                {
                    int _R1 = R1 ? 1 : 0;
                    int _R2 = R2 ? 1 : 0;
                    int _R3 = R3 ? 1 : 0;
                    int _R4 = R4 ? 1 : 0;
                    int _R5 = R5 ? 1 : 0;
                    int _R6 = R6 ? 1 : 0;
                    Double _OptionStartRelease = 0;
                    // The flag is inverted: true passes 0 as the first argument to
                    // CreateMemberReleaseSpec, and false passes 1.
                    if (OptionStartRelease==true)
                        _OptionStartRelease = 0;
                    else
                        _OptionStartRelease = 1;

                    int[] r = { _R1, _R2, _R3, _R4, _R5, _R6 };
                    // All six values stay at their default of 0.0 and are passed alongside r.
                    double[] values = new double[6];


                    int NoOfEntries = objOpenSTAAD.Geometry.GetNoOfSelectedBeams;
                    int[] SelectedBeams = new int[NoOfEntries];
                    // The out call supplies the array that is used; the array sized from the count
                    // above is replaced.
                    objOpenSTAAD.Geometry.GetSelectedBeams(out SelectedBeams);
                    objOpenSTAAD.Property.AssignMemberSpecToBeam(SelectedBeams, objOpenSTAAD.Property.CreateMemberReleaseSpec(_OptionStartRelease, r, values));
                    Array.Clear(SelectedBeams, 0, SelectedBeams.Length);
                }
            }
            catch (Exception ex)
            {
                // Failures from any of the OpenSTAAD calls land here.
                MessageBox.Show(@"Error Message: " + ex.Message);
            }
        }

        private void CallbackAddFixedSupport()
        {
            try
            {
                bool boolIsRunning = IsStaadRunning();
                if (boolIsRunning)
                {

                    int NumOfSelectedNodes = objOpenSTAAD.Geometry.GetNoOfSelectedNodes;
                    int[] SelectedNodes = new int[NumOfSelectedNodes];
                    objOpenSTAAD.Geometry.GetSelectedNodes(out SelectedNodes);

                    // The same fixed-support specification goes to every selected node in one
                    // call.
                    objOpenSTAAD.Support.AssignSupportToNode(SelectedNodes, objOpenSTAAD.Support.CreateSupportFixed);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Error Message: " + ex.Message);
            }
        }

        private void CallbackMaterialDummy()
        {
            try
            {
                bool boolIsRunning = IsStaadRunning();
                if (boolIsRunning)
                {
                    string strMaterialName1 = "Dummy";
                    double e1 = 1000.0;                 // Young's modulus
                    double poi1 = 0.10;                 // Poisson ratio
                    double weight1 = 1000.0;             // Unit weight
                    double alpha1 = 1.0;
                    double K1 = 0.000010;               //Thermal Co-eff
                    double dam1 = 0.01;
                    // Creates an isotropic material named "Dummy" from the constants above.
                    objOpenSTAAD.Property.CreateIsotropicMaterialProperties(strMaterialName1, e1, poi1, weight1, alpha1, K1, dam1);
                    double[] dblYoungsModulus = new double[10];
                    for (int i = 0; i < dblYoungsModulus.Length; i++)
                    {
                        dblYoungsModulus[i] = 0.0001;
                    }
                    // The property is built from ten entries, each 0.0001.
                    objOpenSTAAD.Property.CreatePrismaticGeneralProperty(dblYoungsModulus);
                    // Shown only if both create calls return without throwing.
                    MessageBox.Show(@"Done Creating Materials");
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(@"Error Message: " + ex.Message);
            }
        }
    }
}
