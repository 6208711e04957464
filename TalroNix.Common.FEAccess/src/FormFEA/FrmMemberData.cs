/*
 * Runs one of several FE extraction back ends, chosen by a text key, and shows its progress on a
 * borderless splash form with one label and one progress bar. Each extraction method resets the
 * bar to 0 and creates the extractor named by FEA_Use. It passes the extractor a callback that
 * copies each reported percentage and message onto the bar and label, then sets the bar to 100%
 * when the extractor returns. On any exception the error is logged to errorLocation through
 * HelperAPI, shown in a message box, and the form is hidden and disposed.
 */
using TalroNix.Common.FEAccess.ExtractClass;
using System;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.Properties;
using TalroNix.Common.HelperFunction;

namespace TalroNix.Common.FEAccess.FormFEA
{
    internal partial class FrmMemberData : Form
    {
        /// <summary>
        /// Builds the label, bar and error provider from the designer part; no extraction starts
        /// until one of the public methods is called.
        /// </summary>
        public FrmMemberData()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Passes straight through to a new ExtractSTAADResult. It has no try/catch and touches no
        /// control, so any exception reaches the caller and the form shows no progress.
        /// </summary>
        public void StaadRegistryEditor()
        {
            var extractStaad = new ExtractSTAADResult();
            extractStaad.StaadRegistryEditor();
        }

        /// <summary>
        /// Extracts node coordinates with the back end whose name is matched case-sensitively
        /// against STAAD, ETABS, FRAMECE and MIDAS. Both paths go to the extractor unchanged, and
        /// errorLocation also receives any caught exception.
        /// </summary>
        public void NodeCoordinate(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                // Refresh repaints each control at once rather than waiting for the message loop,
                // so the reset bar and starting text show before the extractor starts.
                progressBar.Value = 0;
                LblRemark.Text = "Starting node extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        // The callback sets the bar's Value directly. The designer leaves the
                        // default range of 0 to 100, so a reported progress such as 101 throws
                        // ArgumentOutOfRangeException, which lands in the catch below.
                        extractStaad.NodeCoordinate(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "ETABS":
                        var extractETABS = new ExtractETABSResult();
                        extractETABS.NodeCoordinate(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "FRAMECE":
                        var extractframce = new ExtractFRAMECeResult();
                        extractframce.NodeCoordinate(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "MIDAS":
                        var extractmidas = new ExtractMIDASResult();
                        extractmidas.NodeCoordinate(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    // Any other key, for example lowercase staad or null, returns here before the
                    // completion steps. The bar stays at 0 with the starting text, and the form is
                    // neither hidden nor disposed.
                    default:
                        return;
                }

                // This overrides whatever value the extractor last reported, so the bar ends full
                // even if the callback never reached 100. Unlike PlateConnection, the form stays
                // open for the caller to close.
                progressBar.Value = 100;
                LblRemark.Text = "Node extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();
            }
            catch (Exception ex)
            {
                // Logging has its own try, so a failure in HelperAPI or in writing to
                // errorLocation is swallowed and the user still sees the message box.
                try
                {
                    HelperAPI at = new HelperAPI();
                    at.LogErrorToFile(ex, errorLocation);
                }
                catch
                {

                }

                // MessageBox.Show is modal, so the form is hidden and disposed only after the user
                // closes the box. This instance cannot be shown again, and a new FrmMemberData is
                // needed for another run.
                MessageBox.Show("Error Message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); this.Hide(); this.Dispose();
            }
        }

        /// <summary>
        /// Same flow as NodeCoordinate but calls each extractor's MemberConnection, with the same
        /// four keys accepted and an unknown key returning before the completion steps.
        /// </summary>
        public void MemberConnection(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                progressBar.Value = 0;
                LblRemark.Text = "Starting member extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        extractStaad.MemberConnection(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "ETABS":
                        var extractETABS = new ExtractETABSResult();
                        extractETABS.MemberConnection(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "FRAMECE":
                        var extractframce = new ExtractFRAMECeResult();
                        extractframce.MemberConnection(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "MIDAS":
                        var extractmidas = new ExtractMIDASResult();
                        extractmidas.MemberConnection(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;
                    default:
                        return;
                }

                progressBar.Value = 100;
                LblRemark.Text = "Member extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();
            }
            catch (Exception ex)
            {
                try
                {
                    HelperAPI at = new HelperAPI();
                    at.LogErrorToFile(ex, errorLocation);
                }
                catch
                {

                }

                MessageBox.Show("Error Message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); this.Hide(); this.Dispose();
            }
        }

        /// <summary>
        /// Plate extraction accepts only STAAD, ETABS and MIDAS. Unlike the other two methods, it
        /// hides and disposes the form after success as well as after an error.
        /// </summary>
        public void PlateConnection(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                progressBar.Value = 0;
                LblRemark.Text = "Starting plate extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                // With no default branch, any other key, including FRAMECE, runs no extractor yet
                // still falls through to the completion text and the hide and dispose below.
                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        extractStaad.PlateConnection(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "ETABS":
                        var extractETABS = new ExtractETABSResult();
                        extractETABS.PlateConnection(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;

                    case "MIDAS":
                        var extractmidas = new ExtractMIDASResult();
                        extractmidas.PlateConnection(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        });
                        break;
                }
                
                progressBar.Value = 100;
                LblRemark.Text = "Plate extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();

                // Hiding before Dispose takes the splash off the screen first; after this the
                // controls are released and the instance is not usable again.
                this.Hide();
                this.Dispose();
            }
            catch (Exception ex)
            {
                try
                {
                    HelperAPI at = new HelperAPI();
                    at.LogErrorToFile(ex, errorLocation);
                }
                catch
                {

                }

                MessageBox.Show("Error Message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); this.Hide(); this.Dispose();
            }
        }
    }
}
