/*
 * Runs a result extraction through the back end named by FEA_Use and reports it on two
 * label-and-bar pairs of a borderless splash form. Every method resets both pairs to 0, creates an
 * extractor by key and hands it two callbacks. The first drives LblRemark and progressBar; the
 * second drives LblRemarkLoad and the lower progressBar2. When the extractor returns, both pairs
 * are set to 100% and the form is hidden and disposed. An error is logged to errorLocation through
 * HelperAPI, shown in a message box, and also ends with the form hidden and disposed.
 */
using System;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.Properties;
using TalroNix.Common.FEAccess.ExtractClass;
using TalroNix.Common.HelperFunction;

namespace TalroNix.Common.FEAccess.FormFEA
{
    internal partial class FrmStressExtract : Form
    {
        /// <summary>
        /// Creates the two label-and-bar pairs from the designer part. Each public method below is
        /// a single run that, on a matched key or any error, ends by disposing this instance.
        /// </summary>
        public FrmStressExtract()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs ExtractReactionForces on the extractor chosen by FEA_Use, matched case-sensitively
        /// against STAAD, ETABS, FRAMECE and MIDAS. saveLocation and errorLocation go to the
        /// extractor unchanged, and errorLocation also receives any caught exception.
        /// </summary>
        public void ExtractReaction(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                // Both pairs are reset and repainted with Refresh before any extractor runs, so
                // the splash shows its starting state without waiting for the message loop.
                progressBar.Value = 0;
                LblRemark.Text = "Starting extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 0;
                LblRemarkLoad.Text = "Starting extraction...";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        // The first callback feeds the upper pair. The extractor decides when to
                        // call each callback and with what numbers, and every call repaints at
                        // once.
                        extractStaad.ExtractReactionForces(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            // The second callback writes only to the lower pair, so the two bars
                            // advance independently. A progress outside the bar's default 0 to 100
                            // range, such as 150, throws ArgumentOutOfRangeException and ends the
                            // run in the catch below.
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    // ETABS uses the same method name and callback order as STAAD, so the first
                    // callback again feeds the upper pair.
                    case "ETABS":
                        var extractETABS = new ExtractETABSResult();
                        extractETABS.ExtractReactionForces(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    // FRAMECE is accepted here, unlike in FrmMemberData's plate extraction.
                    case "FRAMECE":
                        var extractframce = new ExtractFRAMECeResult();
                        extractframce.ExtractReactionForces(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "MIDAS":
                        var extractmidas = new ExtractMIDASResult();
                        extractmidas.ExtractReactionForces(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    // An unmatched key, for example Etabs in mixed case, returns here. Both bars
                    // stay at 0 with the starting text, and the form is left as the caller had it,
                    // neither hidden nor disposed.
                    default:
                        return;
                }

                // Both bars are set to 100 whatever the extractor last reported, then painted once
                // more before the form closes.
                progressBar.Value = 100;
                LblRemark.Text = " extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 100;
                LblRemarkLoad.Text = " extraction completed.";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                // Hide then Dispose closes the splash for the caller. A disposed form cannot be
                // shown again, so each run needs a new FrmStressExtract.
                this.Hide();
                this.Dispose();
            }
            catch (Exception ex)
            {
                // Logging has its own try, so a failure constructing HelperAPI or writing to
                // errorLocation is swallowed and the message box below still appears.
                try
                {
                    HelperAPI at = new HelperAPI();
                    at.LogErrorToFile(ex, errorLocation);
                }
                catch
                {

                }

                // MessageBox.Show is modal, so the form is hidden and disposed only after the user
                // dismisses the error.
                MessageBox.Show("Error Message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); this.Hide(); this.Dispose();
            }
        }

        /// <summary>
        /// Story drift has a single back end: only STAAD runs ExtractStoryDrift, and every other
        /// key is turned away with an information message.
        /// </summary>
        public void ExtractStoryDrift(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                progressBar.Value = 0;
                LblRemark.Text = "Starting extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 0;
                LblRemarkLoad.Text = "Starting extraction...";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                // Both pairs were already reset above, so for a rejected key the starting text is
                // what shows behind the information box.
                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        extractStaad.ExtractStoryDrift(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    default:
                        // Unlike the default branches of the other methods, this one tells the
                        // user and then closes the form, so every path through this method ends
                        // with the form disposed.
                        MessageBox.Show("Story drift extraction is currently available for STAAD only.", "Extract Story Drift",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Hide comes before Dispose, so the splash leaves the screen before its
                        // controls are released.
                        this.Hide(); this.Dispose();
                        return;
                }

                // Reached only when the STAAD extraction returns without throwing.
                progressBar.Value = 100;
                LblRemark.Text = " extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 100;
                LblRemarkLoad.Text = " extraction completed.";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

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

                MessageBox.Show("Error Message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Hide(); this.Dispose();
            }
        }

        /// <summary>
        /// Runs beam results, but the extractor method differs by back end. STAAD calls
        /// ExtractBeamForces, while ETABS, FRAMECE and MIDAS call ExtractIndividualBeamForce, all
        /// with the same two paths and two callbacks.
        /// </summary>
        public void ExtractBeamStress(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                progressBar.Value = 0;
                LblRemark.Text = "Starting extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 0;
                LblRemarkLoad.Text = "Starting extraction...";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        // For STAAD the first callback again feeds the upper pair and the second
                        // the lower pair, as in ExtractReaction.
                        extractStaad.ExtractBeamForces(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "ETABS":
                        var extractETABS = new ExtractETABSResult();
                        // The ETABS, FRAMECE and MIDAS cases differ from STAAD only in the method
                        // called. The callbacks are identical, so a change to how progress is
                        // shown has to be made in every case of every method.
                        extractETABS.ExtractIndividualBeamForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "FRAMECE":
                        var extractframce = new ExtractFRAMECeResult();
                        extractframce.ExtractIndividualBeamForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "MIDAS":
                        var extractmidas = new ExtractMIDASResult();
                        extractmidas.ExtractIndividualBeamForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    // As in ExtractReaction, an unknown key returns without completing or closing
                    // the form.
                    default:
                        return;
                }

                // Completion overwrites the last reported values of both pairs, and the
                // extractor's own final message is replaced by the completion text.
                progressBar.Value = 100;
                LblRemark.Text = " extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 100;
                LblRemarkLoad.Text = " extraction completed.";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                // After success the form is hidden and disposed, matching the error path, so the
                // caller does not close it.
                this.Hide();
                this.Dispose();
            }
            catch (Exception ex)
            {
                // As in the other methods, errors from logging are dropped, so the original
                // exception message is what the user sees.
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
        /// Column results follow the beam pattern: STAAD calls ExtractColumnForces and the other
        /// three back ends call ExtractIndividualColumnForce, with identical arguments.
        /// </summary>
        public void ExtractColumnStress(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                progressBar.Value = 0;
                LblRemark.Text = "Starting extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 0;
                LblRemarkLoad.Text = "Starting extraction...";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        // Each case builds a new extractor, so nothing carries over between runs
                        // or between these methods.
                        extractStaad.ExtractColumnForces(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "ETABS":
                        var extractETABS = new ExtractETABSResult();
                        // For ETABS, a progress outside 0 to 100 from either callback throws in
                        // the Value setter. Unless the extractor itself catches it, it reaches the
                        // catch below, which closes the form behind an error box.
                        extractETABS.ExtractIndividualColumnForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "FRAMECE":
                        var extractframce = new ExtractFRAMECeResult();
                        extractframce.ExtractIndividualColumnForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "MIDAS":
                        var extractmidas = new ExtractMIDASResult();
                        extractmidas.ExtractIndividualColumnForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    // Unknown keys return early and leave the form open, unlike the default branch
                    // of ExtractStoryDrift.
                    default:
                        return;
                }

                // Reached only after a matched extractor returns normally, whatever values its
                // callbacks last reported.
                progressBar.Value = 100;
                LblRemark.Text = " extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 100;
                LblRemarkLoad.Text = " extraction completed.";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                // Closing here means the caller regains control with this instance already
                // disposed.
                this.Hide();
                this.Dispose();
            }
            catch (Exception ex)
            {
                // The parameterless catch swallows any logging failure, including a bad
                // errorLocation, so it cannot replace the original error.
                try
                {
                    HelperAPI at = new HelperAPI();
                    at.LogErrorToFile(ex, errorLocation);
                }
                catch
                {

                }

                // The user sees only ex.Message; the whole exception object is handed to
                // LogErrorToFile above.
                MessageBox.Show("Error Message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); this.Hide(); this.Dispose();
            }
        }

        /// <summary>
        /// Steel results use the same split: STAAD calls ExtractSteelForces, and ETABS, FRAMECE and
        /// MIDAS call ExtractIndividualSteelForce, each with both paths and both callbacks.
        /// </summary>
        public void ExtractSteelStress(string saveLocation, string errorLocation, string FEA_Use)
        {
            try
            {
                progressBar.Value = 0;
                LblRemark.Text = "Starting extraction...";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 0;
                LblRemarkLoad.Text = "Starting extraction...";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                // FEA_Use is compared ordinally, so a null or differently cased key falls to the
                // default branch.
                switch (FEA_Use)
                {
                    case "STAAD":
                        var extractStaad = new ExtractSTAADResult();
                        extractStaad.ExtractSteelForces(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "ETABS":
                        var extractETABS = new ExtractETABSResult();
                        // The ETABS case calls ExtractIndividualSteelForce rather than
                        // ExtractSteelForces, the same naming split as for beams and columns.
                        extractETABS.ExtractIndividualSteelForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "FRAMECE":
                        var extractframce = new ExtractFRAMECeResult();
                        extractframce.ExtractIndividualSteelForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    case "MIDAS":
                        var extractmidas = new ExtractMIDASResult();
                        extractmidas.ExtractIndividualSteelForce(saveLocation, errorLocation, (progress, message) =>
                        {
                            LblRemark.Text = message;
                            LblRemark.Refresh();

                            progressBar.Value = progress;
                            progressBar.Refresh();
                        }, (progress, message) =>
                        {
                            LblRemarkLoad.Text = message;
                            LblRemarkLoad.Refresh();

                            progressBar2.Value = progress;
                            progressBar2.Refresh();
                        });
                        break;

                    // An unknown key returns without setting the completion text or closing the
                    // form.
                    default:
                        return;
                }

                // Both pairs are forced to 100 after a matched extractor returns, even if it never
                // reported progress.
                progressBar.Value = 100;
                LblRemark.Text = " extraction completed.";
                LblRemark.Refresh();
                progressBar.Refresh();

                progressBar2.Value = 100;
                LblRemarkLoad.Text = " extraction completed.";
                LblRemarkLoad.Refresh();
                progressBar2.Refresh();

                // Hide and Dispose end the run on success; the error path below does the same
                // after its message box.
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

                // Because Hide and Dispose follow MessageBox.Show, the form stays on screen behind
                // the modal error box until the user dismisses it.
                MessageBox.Show("Error Message: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); this.Hide(); this.Dispose();
            }
        }
    }
}
