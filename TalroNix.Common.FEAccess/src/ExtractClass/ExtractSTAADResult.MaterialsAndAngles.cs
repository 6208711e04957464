using System;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    partial class ExtractSTAADResult
    {
        #region Function for Callback
        /// <summary>
        /// Does nothing, with no message, when the analysis program is not running.
        /// </summary>
        private void CallbackMaterialRetaining()
        {
            try
            {
                bool isRunning = IsStaadRunning();
                if (isRunning)
                {
                    //Name of material
                    string sMatName = "RetainingWall";
                    //Elastic Modulus of the material
                    double dE = 5.429625e+06;
                    //Poisson's Ratio
                    double dPois = 0.17;
                    //Shear modulus of elasticity of the stress­strain diagram
                    double dShear = 2.3203475e+06;
                    //Coefficient of thermal expansion
                    double dTherm = 23.5616;
                    // Yield stress is given only a tiny nonzero value.
                    double dYieldStress = 1e-5;
                    //DampingRatio
                    double dDampleRat = 0.05;
                    // The material is created under a fixed name, so both callbacks always write
                    // the same property values.
                    objOpenSTAAD.Property.CreateIsotropicMaterialProperties(sMatName, dE, dPois, dShear, dTherm, dYieldStress , dDampleRat);
                    System.Windows.Forms.MessageBox.Show("Done Creating Materials");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error Message: " + ex.Message);
            }
        }
        private void CallbackMaterialShear()
        {
            try
            {
                bool isRunning = IsStaadRunning();
                if (isRunning)
                {
                    //Name of material
                    string sMatName = "ShearWall";
                    //Elastic Modulus of the material
                    double dE = 1.520295e+07;
                    //Poisson's Ratio
                    double dPois = 0.17;
                    //Shear modulus of elasticity of the stress­strain diagram
                    double dShear = 6.496973e+06;
                    //Coefficient of thermal expansion
                    double dTherm = 23.5616;
                    double dYieldStress = 1e-5;
                    //DampingRatio
                    double dDampleRat = 0.05;
                    objOpenSTAAD.Property.CreateIsotropicMaterialProperties(sMatName, dE, dPois, dShear, dTherm, dYieldStress, dDampleRat);
                    System.Windows.Forms.MessageBox.Show("Done Creating Materials");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error Message: " + ex.Message);
            }
        }
        /// <summary>
        /// Angle and ELementNumber are left unchanged when the program is not running or any step
        /// throws. Callers get back whatever values they passed in.
        /// </summary>
        private void CallbackBeamAngle(double iniAngle, ref int ELementNumber, ref double Angle)
        {
            try
            {
                bool isRunning = IsStaadRunning();
                if (isRunning)
                {
                    int count = objOpenSTAAD.Geometry.GetNoOfSelectedBeams;
                    int[] BeamList = new int[count];
                    objOpenSTAAD.Geometry.GetSelectedBeams(out BeamList);
                    // Uses only the first selected beam and ignores any others. If no beam is
                    // selected, BeamList[0] throws and the error goes to the message box.
                    double[] STAADMemberValue = STAADMemberProperty((int)BeamList[0]);
                    // Computes the angle from the signed end coordinates. The result is
                    // then offset by iniAngle.
                    Angle = CalculateAngle(STAADMemberValue[3], STAADMemberValue[4], STAADMemberValue[6], STAADMemberValue[7]) + iniAngle;
                    ELementNumber = BeamList[0];
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error Message: " + ex.Message);
            }

        }
        private void CallbackNodeAngle(double iniAngle, ref double Angle)
        {
            try
            {
                bool isRunning = IsStaadRunning();
                if (isRunning)
                {
                    int count = objOpenSTAAD.Geometry.GetNoOfSelectedNodes;
                    int[] NodeList = new int[count];
                    objOpenSTAAD.Geometry.GetSelectedNodes(out NodeList);
                    double dX1 = 0, dY1 = 0, dZ1 = 0;
                    double dX2 = 0, dY2 = 0, dZ2 = 0;
                    // Needs at least two selected nodes, since NodeList[1] is also read. Only the
                    // first two are used, in the order the selection returns them.
                    objOpenSTAAD.Geometry.GetNodeCoordinates((int)NodeList[0], out dX1, out dY1, out dZ1);
                    objOpenSTAAD.Geometry.GetNodeCoordinates((int)NodeList[1], out dX2, out dY2, out dZ2);

                    // Only X and Z are passed, so the angle is measured in the X-Z plane and Y is
                    // ignored. Coordinates keep their sign, as in the beam case.
                    Angle = CalculateAngle(dX1, dZ1, dX2, dZ2) + iniAngle;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error Message: " + ex.Message);
            }
        }
        #endregion

    }
}
