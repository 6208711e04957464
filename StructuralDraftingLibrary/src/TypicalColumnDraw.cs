/*
 * Draws a rectangular column cross-section in AutoCAD through late-bound COM calls: a closed
 * outline placed at one point the user picks, closed rounded tie loops, open single ties and
 * solid-filled circles for bars. Column_Draw chooses a fixed layout from the bar count and from
 * whether the section is square, while Custom_Column_Draw builds a layout from boolean flags. Both
 * scale the inputs, create the two layers, ask for the base point, and then pass that point and
 * the scaled sizes to the helper methods. The helpers share no fields: each one reattaches to
 * AutoCAD and draws into the active document's model space, so every coordinate reaches them
 * through their arguments.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace StructuralDraftingLibrary
{
    /// <summary>
    /// Holds no fields, so instances carry no state between calls. Every drawing method finds or
    /// starts the AutoCAD application again on its own. That lets the helpers run on their own, but
    /// a helper's lines only end up on the right layers when the caller has already created those
    /// layers.
    /// </summary>
    public class TypicalColumnDraw
    {
        /// <summary>
        /// Parameterless constructor with nothing to set up, because the class keeps no state.
        /// </summary>
        public TypicalColumnDraw() { }

        /// <summary>
        /// Draws a preset column section. Height and Width are scaled by both scale factors, and
        /// BeamSize (divided by 1000) becomes the bar diameter. RebarNumber picks one branch of the
        /// table below, and the section is square exactly when the scaled height equals the scaled
        /// width. A RebarNumber that no branch lists, such as 6 for a square section or 8 for a
        /// rectangular one, leaves only the outline drawn. Any such value still connects to
        /// AutoCAD, adds the layers and prompts for a point.
        /// </summary>
        public void Column_Draw(double Height, double Width, double BeamSize, double RebarNumber, double Column_Scale, double GlobalScale)
        {
            // Declared dynamic because every AutoCAD object here is reached through late-bound COM
            // dispatch, so member names are only checked at run time.
            dynamic acadApp, document, columnLayer, rebarLayer, polyline;
            string columnLayerName, rebarLayerName;
            double startX, startY;
            dynamic pickedPoint;

            // Every drawn length is the input times Column_Scale times GlobalScale. For example,
            // Height 0.5 with both scales at 1 gives 0.5 drawing units, and with Column_Scale 2 it
            // gives 1.0.
            double height = Height * Column_Scale * GlobalScale;
            double width = Width * Column_Scale * GlobalScale;
            // BeamSize is divided by 1000 before scaling, so a BeamSize of 20 with unit scales
            // gives a bar diameter of 0.02, the same order as the 0.04 cover. The helpers use this
            // value as the stirrup corner radius and as the bar circle diameter.
            double mainRebar = BeamSize / 1000d * Column_Scale * GlobalScale;
            // The cover is fixed at 0.04 before scaling. It is the gap from the outline to the
            // outer face of every stirrup and to each row of bars.
            double cover = 0.04 * Column_Scale * GlobalScale;
            // Holds four 3D points as flat x, y, z triples, which is the array layout AddPolyline
            // takes.
            double[] outline = new double[12];

            // The outer try only catches a failure of the fallback launch in the inner catch. If
            // the application can be neither found nor created, the user sees a message and
            // nothing is drawn.
            try
            {
                acadApp = null;
                try
                {
                    // Attaching to an already running AutoCAD comes first, so drawings go into the
                    // session the user has open. When no instance is registered this call throws
                    // and control passes to the launch below.
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    // SetProjectError and ClearProjectError only keep the Visual Basic Err object
                    // in step with the caught exception. They do not change the control flow.
                    ProjectData.SetProjectError(ex);
                    // Starts a new AutoCAD instance when none is running and makes it visible so
                    // the point prompt below can be answered.
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            document = null;

            // Documents.Count comes back as a late-bound object, so the comparison goes through
            // the Visual Basic object comparer instead of a plain integer compare.
            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                // With no drawing open, a new one is created from the acad.dwt template so the
                // layer and entity calls below have a document to work on.
                document = acadApp.Documents.Add("acad.dwt");
            }

            // The helpers Draw_RebarDiamond, Draw_StirrupDiamond, Draw_StirrupSingleUp and
            // Draw_StirrupSingleSide write the rebar layer name into their own code. Renaming
            // either layer name here therefore has to be repeated in each of them.
            columnLayerName = "2. Column";

            columnLayer = null;
            try
            {
                // The layer is added to the document found above, while the entities below are
                // created through acadApp.Application.ActiveDocument. If adding the layer or
                // setting its color throws, a message is shown and the method returns before the
                // point prompt.
                columnLayer = document.Layers.Add(columnLayerName);
                // Sets the layer's color through the late-bound property as a color index number.
                columnLayer.color = 182;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            rebarLayerName = "10. Rebar";
            rebarLayer = null;
            try
            {
                // The rebar layer is set up the same way as the column layer. Its name is then
                // passed to Draw_Stirrup and Draw_Rebar, so every stirrup and bar lands on it.
                rebarLayer = document.Layers.Add(rebarLayerName);
                rebarLayer.color = 10;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            // Missing.Value leaves out the base point, so the prompt shows no rubber-band line.
            // The returned point is a three-element array, and only its X and Y are read.
            pickedPoint = acadApp.ActiveDocument.Utility.GetPoint(Missing.Value, "\rSelect Point 1: ");
            startX = Conversions.ToDouble((object)pickedPoint[0]);
            startY = Conversions.ToDouble((object)pickedPoint[1]);

            // The corners go counter-clockwise from the picked point, which becomes the lower-left
            // corner. With a pick at (0, 0), width 0.3 and height 0.5, the points are (0,0),
            // (0.3,0), (0.3,0.5) and (0,0.5), and every z value is 0.
            outline[0] = startX;
            outline[1] = startY;
            outline[2] = 0d;
            outline[3] = startX + width;
            outline[4] = startY;
            outline[5] = 0d;
            outline[6] = startX + width;
            outline[7] = startY + height;
            outline[8] = 0d;
            outline[9] = startX;
            outline[10] = startY + height;
            outline[11] = 0d;

            // Only four vertices are given. Setting Closed adds the fourth side from the last
            // corner back to the first.
            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(outline);
            polyline.Layer = columnLayerName;
            polyline.Closed = true;

            // The distance between the centres of the bottom and top corner bars is the scaled
            // height minus twice the cover and twice the bar diameter, and this value is one third
            // of it. With height 0.5, cover 0.04 and bar 0.02 that distance is 0.38 and a third is
            // about 0.1267. Passing it as both height offsets puts bars at 0.1867 and 0.3133
            // between corner bars at 0.06 and 0.44, giving equal gaps.
            double heightThird = (height - 2d * cover - mainRebar - mainRebar) / 3d;
            // One quarter of the same span between corner bar centres, 0.095 in the example above.
            // Bars offset by it sit at 0.155 and 0.345, which leaves room for the mid-height bar
            // that Draw_RebarDiamond places at 0.25.
            double heightQuarter = (height - 2d * cover - mainRebar - mainRebar) / 4d;
            // One third of the span between the left and right corner bar centres. With width 0.3
            // the span is 0.18 and a third is 0.06, so offset bars land at 0.12 and 0.18 between
            // corners at 0.06 and 0.24.
            double widthThird = (width - 2d * cover - mainRebar - mainRebar) / 3d;

            // An exact floating-point comparison of the scaled sizes. Inputs that differ only by
            // rounding in the last digits take the rectangular branch.
            if (height == width)
            {
                // RebarNumber is matched by exact equality, so only whole-number values listed in
                // a branch produce reinforcement.
                if (RebarNumber == 4d)
                {
                    // Draw_Stirrup and Draw_Rebar take the scales as int. Math.Round rounds halves
                    // to even, so a scale of 2.5 becomes 2 and 3.5 becomes 4, and checked makes a
                    // scale beyond the int range throw OverflowException here, after the outline
                    // has been drawn. Only the hook length in Draw_Stirrup uses the rounded scale
                    // values.
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 8d)
                {
                    // Adds to the perimeter stirrup a rotated loop through the mid-points of the
                    // four sides and the four mid-side bars it wraps. The 1 passed as Column_Scale
                    // makes that loop's hook length 0.05 times GlobalScale.
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_StirrupDiamond(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Both flags are 1, so bars are placed at the middle of all four sides, at the
                    // corners of the rotated loop drawn above.
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 1, 1);
                }
                else if (RebarNumber == 12d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    // Zero height offsets with widthThird on both sides shrink the stirrup
                    // horizontally to the middle third. It spans the full height and encloses the
                    // two inner bar columns drawn with the same offsets below.
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    // The same narrowing applied vertically: full width, middle third of the
                    // height.
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // The offsets passed to Draw_Rebar must match those of the stirrup drawn for
                    // the same band, so that each bar sits concentric with that stirrup's corner
                    // arc.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 16d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // An offset of exactly one bar diameter places a second bar one diameter
                    // inside each corner bar along the height. The bars are drawn at the four
                    // corners of the slightly shorter rectangle.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 20d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // The same one-diameter offset along the width. Together with the previous
                    // call, each corner gets a bar beside it in both directions.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 24d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Each third-point bar gets a neighbour one diameter further toward the
                    // centre. With the example width, widthThird plus a diameter is 0.08, which
                    // puts bars at 0.14 and 0.16 beside those at 0.12 and 0.18.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird + mainRebar, widthThird + mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird + mainRebar, heightThird + mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 28d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird + mainRebar, widthThird + mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird + mainRebar, heightThird + mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 32d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Combines both offsets, a diameter along the height and a third along the
                    // width. The four bars sit one diameter inside the third-point bars along the
                    // height.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird + mainRebar, widthThird + mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird + mainRebar, heightThird + mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
            }
            else
            {
                // Rectangular sections use their own table of bar counts. Several of its entries
                // divide the height into quarters and add a bar at mid-height, while the width
                // still uses thirds.
                if (RebarNumber == 4d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 6d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    // A single horizontal tie across mid-height from the left to the right
                    // mid-side bar. The matching bars come from Draw_RebarDiamond with only the
                    // height flag set, two calls below.
                    Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Height flag 1 and width flag 0 draw bars at mid-height on the left and right
                    // sides only.
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, 1);
                }
                else if (RebarNumber == 10d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    // A single vertical tie from the top mid-side bar down to the bottom one. The
                    // matching bars come from the Draw_RebarDiamond call with only the width flag
                    // set.
                    Draw_StirrupSingleUp(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    // Narrows the stirrup to the middle third of the height across the full width.
                    // It pairs with the bars drawn at heightThird offsets below.
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 0, 1, 1);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 12d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                }
                else if (RebarNumber == 14d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    // Quarter offsets leave a gap of two quarters between the offset bars in each
                    // side. The mid-height bar and the single horizontal tie below go into that
                    // gap.
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    // The horizontal single tie is drawn after the stirrups. Order does not change
                    // the result, because every call adds separate entities.
                    Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Bars at the quarter points of the side span, with the corresponding stirrup
                    // drawn above using the same heightQuarter offsets.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Adds the mid-height bars on both sides, the remaining quarter point between
                    // the two bars drawn above.
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, 1);
                }
                else if (RebarNumber == 18d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Adds a bar one diameter inside each corner bar along the width, beside the
                    // corner bars on the top and bottom faces.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, 1);
                }
                else if (RebarNumber == 22d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // The same one-diameter offset along the height, adding a bar beside each
                    // corner bar on the left and right faces.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, 1);
                }
                else if (RebarNumber == 26d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Each third-point bar along the width gets a neighbour one diameter toward
                    // the centre, as in the square 24 layout.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird + mainRebar, widthThird + mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    // Each quarter-point bar along the height gets a neighbour one diameter toward
                    // the middle.
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter + mainRebar, heightQuarter + mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, 1);
                }
                else if (RebarNumber == 30d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird + mainRebar, widthThird + mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter + mainRebar, heightQuarter + mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, 1);
                }
                else if (RebarNumber == 32d)
                {
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                    Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, 1, GlobalScale);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, mainRebar, mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, mainRebar, mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird + mainRebar, widthThird + mainRebar, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter + mainRebar, heightQuarter + mainRebar, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, 1);
                    // Passing the height reduced by two bar diameters moves the mid-height bars
                    // down by one bar diameter, because Draw_RebarDiamond places them at y plus
                    // half the height given. They end up one diameter below the pair from the
                    // previous call, at the same x positions.
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height - mainRebar - mainRebar, width, 1, 0, 1);
                }
            }
        }

        /// <summary>
        /// Draws the outline, the perimeter stirrup and the four corner bars every time. Each true
        /// flag then adds one more set of ties and bars, so any combination of flags can be drawn.
        /// B and C place intermediate bars along the height at thirds or quarters, and D and E do
        /// the same along the width. F adds the rotated mid-side loop, G the vertical single tie
        /// and H the horizontal single tie.
        /// </summary>
        public void Custom_Column_Draw(double Height, double Width, double ColumnSize, double Column_Scale, double GlobalScale, bool CkB, bool CkC, bool CkD, bool CkE, bool CkF, bool CkG, bool CkH)
        {
            dynamic acadApp, document, columnLayer, rebarLayer, polyline;
            string columnLayerName, rebarLayerName;
            double startX, startY;
            dynamic pickedPoint;

            double height = Height * Column_Scale * GlobalScale;
            double width = Width * Column_Scale * GlobalScale;
            // ColumnSize plays the role BeamSize has in Column_Draw: divided by 1000 and scaled,
            // it becomes the bar diameter and the stirrup corner radius.
            double mainRebar = ColumnSize / 1000d * Column_Scale * GlobalScale;
            double cover = 0.04 * Column_Scale * GlobalScale;
            double[] outline = new double[12];

            try
            {
                acadApp = null;
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            document = null;

            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                document = acadApp.Documents.Add("acad.dwt");
            }

            columnLayerName = "2. Column";

            columnLayer = null;
            try
            {
                columnLayer = document.Layers.Add(columnLayerName);
                columnLayer.color = 182;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            rebarLayerName = "10. Rebar";
            rebarLayer = null;
            try
            {
                rebarLayer = document.Layers.Add(rebarLayerName);
                rebarLayer.color = 10;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            pickedPoint = acadApp.ActiveDocument.Utility.GetPoint(Missing.Value, "\rSelect Point 1: ");
            startX = Conversions.ToDouble((object)pickedPoint[0]);
            startY = Conversions.ToDouble((object)pickedPoint[1]);

            outline[0] = startX;
            outline[1] = startY;
            outline[2] = 0d;
            outline[3] = startX + width;
            outline[4] = startY;
            outline[5] = 0d;
            outline[6] = startX + width;
            outline[7] = startY + height;
            outline[8] = 0d;
            outline[9] = startX;
            outline[10] = startY + height;
            outline[11] = 0d;

            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(outline);
            polyline.Layer = columnLayerName;
            polyline.Closed = true;

            // Same derivations as in Column_Draw. The gaps between corner bar centres are split
            // into thirds and quarters, and each part is used as an offset from both ends.
            double heightThird = (height - 2d * cover - mainRebar - mainRebar) / 3d;
            double heightQuarter = (height - 2d * cover - mainRebar - mainRebar) / 4d;
            double widthThird = (width - 2d * cover - mainRebar - mainRebar) / 3d;
            // One quarter of the span between the left and right corner bar centres. It is used
            // only by flag E and has no counterpart in Column_Draw.
            double widthQuarter = (width - 2d * cover - mainRebar - mainRebar) / 4d;

            // These two calls run whatever the flags are, so even with every flag false the
            // section shows a tie and four corner bars.
            Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
            Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);

            // Flag B narrows a stirrup to the middle third of the height and adds the two matching
            // bars on each side face.
            if (CkB)
            {
                Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightThird, heightThird, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
            }

            // Flag C uses quarter offsets and adds the mid-height bars on the left and right
            // through the height flag of Draw_RebarDiamond.
            if (CkC)
            {
                Draw_Stirrup(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                Draw_Rebar(startX, startY, mainRebar, cover, height, width, heightQuarter, heightQuarter, 0d, 0d, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                // Here Column_Scale is passed unrounded as an object, unlike the rounded int
                // values given to Draw_Stirrup and Draw_Rebar.
                Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, Column_Scale);
            }

            if (CkD)
            {
                // Flag D narrows a stirrup to the middle third of the width and adds the two
                // matching bars on the top and bottom faces.
                Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthThird, widthThird, checked((int)Math.Round(Column_Scale)), rebarLayerName);
            }

            if (CkE)
            {
                Draw_Stirrup(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthQuarter, widthQuarter, checked((int)Math.Round(Column_Scale)), rebarLayerName, checked((int)Math.Round(GlobalScale)));
                Draw_Rebar(startX, startY, mainRebar, cover, height, width, 0d, 0d, widthQuarter, widthQuarter, checked((int)Math.Round(Column_Scale)), rebarLayerName);
                // Flag E's mid-width bars come from the width flag. Flag G checks CkE below so
                // that these bars are not placed a second time.
                Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 0, 1, Column_Scale);
            }

            if (CkF)
            {
                // Flag F draws the rotated loop with the real Column_Scale, so its hook length is
                // 0.05 times GlobalScale times Column_Scale. It also adds bars at all four
                // mid-sides without checking C or E, whose bars sit at positions F shares.
                Draw_StirrupDiamond(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, Column_Scale, GlobalScale);
                Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 1, Column_Scale);
            }

            if (CkG)
            {
                // Flag E already puts bars at the top and bottom mid-points, so G adds them only
                // when E is off. The vertical tie is drawn in both cases.
                if (!CkE)
                {
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 0, 1, Column_Scale);
                }
                Draw_StirrupSingleUp(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, Column_Scale, GlobalScale);
            }

            if (CkH)
            {
                // Flag C already puts bars at the left and right mid-points, so H adds them only
                // when C is off before drawing the horizontal tie.
                if (!CkC)
                {
                    Draw_RebarDiamond(startX, startY, mainRebar, cover, height, width, 1, 0, Column_Scale);
                }
                Draw_StirrupSingleSide(startX, startY, mainRebar, cover, height, width, 0, 0, 0, 0, Column_Scale, GlobalScale);
            }
        }

        /// <summary>
        /// Draws one closed rounded-rectangle stirrup and one hook at its top-left corner. The
        /// start and end offsets move the bottom, top, left and right edges inward, which is how
        /// callers draw narrower inner stirrups in the same section. The scale parameters affect
        /// only the hook leg length, and the inner edge of each straight side lies one cover inside
        /// the boxed region.
        /// </summary>
        public void Draw_Stirrup(double x, double y, double MainRebar, double Cover, double Column_Height, double Column_Width, double Column_Height_Start, double Column_Height_End, double Column_Width_Start, double Column_Width_End, int Column_Scale, string layerRebarName, int GlobalScale)
        {
            dynamic acadApp, document, polyline;
            // Eight 3D vertices, two for each corner. Every z entry stays at the array's default
            // of 0 because only x and y slots are assigned.
            double[] outline = new double[24];
            // Four 3D vertices for the hook: two leg ends and the two ends of the semicircle that
            // wraps the corner bar.
            double[] hook = new double[12];
            int vertex;

            try
            {
                acadApp = null;
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            // The document found or created here is not used for drawing. Entities go to
            // acadApp.Application.ActiveDocument, which this branch only affects when no drawing
            // was open.
            document = null;

            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                document = acadApp.Documents.Add("acad.dwt");
            }

            // Each corner is cut back by one bar diameter on both edges. With x = y = 0, width
            // 0.3, height 0.5, cover 0.04, bar 0.02 and no offsets, the vertices are (0.06,0.04),
            // (0.24,0.04), (0.26,0.06), (0.26,0.44), (0.24,0.46), (0.06,0.46), (0.04,0.44) and
            // (0.04,0.06). The vertices run counter-clockwise.
            outline[0] = x + Cover + MainRebar + Column_Width_Start;
            outline[1] = y + Cover + Column_Height_Start;
            outline[3] = x - Cover - MainRebar + Column_Width - Column_Width_End;
            outline[4] = y + Cover + Column_Height_Start;
            outline[6] = x - Cover + Column_Width - Column_Width_End;
            outline[7] = y + Cover + MainRebar + Column_Height_Start;
            outline[9] = x - Cover + Column_Width - Column_Width_End;
            outline[10] = y - Cover + Column_Height - MainRebar - Column_Height_End;
            outline[12] = x - Cover - MainRebar + Column_Width - Column_Width_End;
            outline[13] = y - Cover + Column_Height - Column_Height_End;
            outline[15] = x + MainRebar + Cover + Column_Width_Start;
            outline[16] = y - Cover + Column_Height - Column_Height_End;
            outline[18] = x + Cover + Column_Width_Start;
            outline[19] = y - Cover - MainRebar + Column_Height - Column_Height_End;
            outline[21] = x + Cover + Column_Width_Start;
            outline[22] = y + Cover + MainRebar + Column_Height_Start;

            // Closed adds the eighth segment from the last vertex back to the first, which is the
            // lower-left corner arc that the bulge loop below sets.
            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(outline);
            polyline.Layer = layerRebarName;
            polyline.Closed = true;

            // The bulge is set on vertices 1, 3, 5 and 7, whose outgoing segments are the four
            // corner cuts. The loop stops when the index reaches 9. Segment 7 is the closing
            // segment, so the polyline must already be closed for that corner to become an arc.
            vertex = 1;
            do
            {
                // A bulge is the tangent of a quarter of the arc's included angle, so tan(pi/8)
                // turns each corner cut into a 90 degree counter-clockwise arc. The arc's centre
                // is (x+Cover+MainRebar, y+Cover+MainRebar) for the lower-left corner, the same
                // point Draw_Rebar uses as the bar centre, so each bar sits concentric inside the
                // bend.
                polyline.SetBulge(vertex, Math.Tan(0.39269908169872414));
                vertex = checked(vertex + 2);
            } while (vertex <= 8);

            // ConvTRad returns a boxed double, so it is converted back before Math.Sin. The result
            // is about 0.7071, used to step 45 degrees diagonally.
            double sin45 = Math.Sin(Conversions.ToDouble(ConvTRad(45d)));
            // Both scale factors here are the rounded int values from the caller. With both at 1
            // each hook leg is 0.05 long, and with GlobalScale 2 and Column_Scale 5 it is 0.5.
            double hookLength = 0.05 * GlobalScale * Column_Scale;

            // Vertices 1 and 2 lie on the 45 degree diagonal through the top-left bar centre, one
            // bar diameter to either side of it, and so are 2 times MainRebar apart. Vertices 0
            // and 3 step from them by the leg length toward the inside of the column, down and to
            // the right. In the example above they come out near (0.0812,0.3905), (0.0459,0.4259),
            // (0.0741,0.4541) and (0.1095,0.4188).
            hook[0] = x + Cover + (MainRebar - sin45 * MainRebar) + sin45 * hookLength + Column_Width_Start;
            hook[1] = y - Cover - MainRebar + Column_Height - sin45 * MainRebar - sin45 * hookLength - Column_Height_End;
            hook[3] = x + Cover + (MainRebar - sin45 * MainRebar) + Column_Width_Start;
            hook[4] = y - Cover - MainRebar + Column_Height - sin45 * MainRebar - Column_Height_End;
            hook[6] = x + MainRebar + Cover + sin45 * MainRebar + Column_Width_Start;
            hook[7] = y - Cover + Column_Height - MainRebar + sin45 * MainRebar - Column_Height_End;
            hook[9] = x + MainRebar + Cover + sin45 * MainRebar + sin45 * hookLength + Column_Width_Start;
            hook[10] = y - Cover + Column_Height - MainRebar + sin45 * MainRebar - sin45 * hookLength - Column_Height_End;

            // The hook is a separate open polyline, so it is not closed, and only its middle
            // segment becomes an arc.
            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(hook);
            polyline.Layer = layerRebarName;
            // A bulge of tan(-pi/4), which is -1, makes segment 1 a clockwise half circle. Running
            // from the lower-left point to the upper-right one, it passes around the outside of
            // the top-left bar.
            polyline.SetBulge(1, Math.Tan(-0.7853981633974483));
        }

        public object ConvTRad(double angle)
        {
            return angle * 3.141592653589793 / 180.0;
        }

        /// <summary>
        /// Places four solid-filled bar circles at the corners of the rectangle bounded by the
        /// given offsets. Each centre is MainRebar inside the stirrup edge and each radius is
        /// MainRebar divided by 2. Callers pair it with Draw_Stirrup given the same offsets, so
        /// every bar sits in a stirrup corner arc.
        /// </summary>
        public void Draw_Rebar(double x, double y, double MainRebar, double Cover, double Column_Height, double Column_Width, double Column_Height_Start, double Column_Height_End, double Column_Width_Start, double Column_Width_End, int Column_Scale, string layerRebarName)
        {
            dynamic acadApp, document, hatch;
            // AppendOuterLoop takes an array of boundary objects. A one-element array is refilled
            // with each new circle and reused for every bar.
            dynamic[] outerLoop = new dynamic[1];
            string patternName = "Solid";
            // Passed with the "Solid" pattern name so that the hatch fills each circle completely.
            long patternType = 1L;
            bool associative = true;
            // Only x and y are set for each bar. The z element keeps its default of 0 across all
            // four reuses of the array.
            double[] center = new double[3];

            try
            {
                acadApp = null;
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            document = null;

            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                document = acadApp.Documents.Add("acad.dwt");
            }

            // Each bar has its own try. A failure in creating or evaluating one hatch is discarded
            // and the remaining bars are still drawn, so no error from this part ever reaches the
            // caller.
            try
            {
                // The lower-left bar. With the earlier example (x = y = 0, cover 0.04, bar 0.02,
                // no offsets) its centre is (0.06, 0.06).
                center[0] = x + Cover + MainRebar + Column_Width_Start;
                center[1] = y + Cover + MainRebar + Column_Height_Start;

                // The hatch is created before its boundary exists. It gets its loop and is
                // evaluated only after the circle is added below.
                hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, MainRebar / 2d);
                // Sets the hatch style by number before the boundary is attached.
                hatch.HatchStyle = 2;
                hatch.AppendOuterLoop(outerLoop);
                // Evaluate computes the fill from the appended loop. Without it the solid fill
                // would not reflect the circle just added.
                hatch.Evaluate();
                // The hatch and its boundary circle are moved to the rebar layer separately,
                // because each is its own entity.
                hatch.Layer = layerRebarName;
                outerLoop[0].Layer = layerRebarName;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            try
            {
                // The lower-right bar, at (0.24, 0.06) in the example: right edge minus cover
                // minus one diameter, with the right offset subtracted.
                center[0] = x - Cover - MainRebar + Column_Width - Column_Width_End;
                center[1] = y + Cover + MainRebar + Column_Height_Start;

                hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, MainRebar / 2d);
                hatch.HatchStyle = 2;
                hatch.AppendOuterLoop(outerLoop);
                hatch.Evaluate();
                hatch.Layer = layerRebarName;
                outerLoop[0].Layer = layerRebarName;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            try
            {
                // The upper-right bar, at (0.24, 0.44) in the example. The top and right offsets
                // both move it inward.
                center[0] = x - Cover - MainRebar + Column_Width - Column_Width_End;
                center[1] = y - Cover - MainRebar + Column_Height - Column_Height_End;

                hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, MainRebar / 2d);
                hatch.HatchStyle = 2;
                hatch.AppendOuterLoop(outerLoop);
                hatch.Evaluate();
                hatch.Layer = layerRebarName;
                outerLoop[0].Layer = layerRebarName;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }

            try
            {
                // The upper-left bar, at (0.06, 0.44) in the example. It is the bar the hook from
                // Draw_Stirrup wraps.
                center[0] = x + MainRebar + Cover + Column_Width_Start;
                center[1] = y - MainRebar - Cover + Column_Height - Column_Height_End;

                hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, MainRebar / 2d);
                hatch.HatchStyle = 2;
                hatch.AppendOuterLoop(outerLoop);
                hatch.Evaluate();
                hatch.Layer = layerRebarName;
                outerLoop[0].Layer = layerRebarName;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Places bars at side mid-points. A width flag equal to 1 puts them at half the width on
        /// the bottom and top faces, and a height flag equal to 1 puts them at half the height on
        /// the left and right faces. The parameters are objects, so all arithmetic goes through the
        /// Visual Basic late-bound operators.
        /// </summary>
        public void Draw_RebarDiamond(object x, object y, object MainRebar, object Cover, object Column_Height, object Column_Width, object Column_Height_Appear, object Column_Width_Appear, object Column_Scale)
        {
            dynamic acadApp, document, hatch;
            dynamic[] outerLoop = new dynamic[1];
            string patternName = "Solid";
            long patternType = 1L;
            // Uses the rebar layer name written here, not a parameter, so it has to match the name
            // Column_Draw and Custom_Column_Draw create.
            string rebarLayerName = "10. Rebar";
            bool associative = true;
            double[] center = new double[3];

            try
            {
                acadApp = null;
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            document = null;
            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                document = acadApp.Documents.Add("acad.dwt");
            }

            // Compares the object with 1 using Visual Basic numeric rules, so an int 1 or a double
            // 1.0 both enable the pair, and any other value skips it.
            if (Operators.ConditionalCompareObjectEqual(Column_Width_Appear, 1, false))
            {
                try
                {
                    // The bottom mid-point bar lies at x plus half the width, one cover and one
                    // diameter above y. For a 0.4 square with cover 0.04 and bar 0.02 at the
                    // origin, that is (0.2, 0.06).
                    center[0] = Conversions.ToDouble(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)));
                    center[1] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Cover), MainRebar));

                    hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                    outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, Operators.DivideObject(MainRebar, 2));
                    hatch.HatchStyle = 2;
                    hatch.AppendOuterLoop(outerLoop);
                    hatch.Evaluate();
                    hatch.Layer = rebarLayerName;
                    outerLoop[0].Layer = rebarLayerName;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }

                try
                {
                    center[0] = Conversions.ToDouble(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)));
                    // The top mid-point bar, at the same x, with y at height minus cover minus
                    // diameter, which is (0.2, 0.34) in the square example.
                    center[1] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height));

                    hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                    outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, Operators.DivideObject(MainRebar, 2));
                    hatch.HatchStyle = 2;
                    hatch.AppendOuterLoop(outerLoop);
                    hatch.Evaluate();
                    hatch.Layer = rebarLayerName;
                    outerLoop[0].Layer = rebarLayerName;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }

            // The height flag is checked on its own, so setting both flags draws four bars, as the
            // rotated loop in Draw_StirrupDiamond needs.
            if (Operators.ConditionalCompareObjectEqual(Column_Height_Appear, 1, false))
            {
                try
                {
                    // The right mid-side bar lies one cover and one diameter inside the right edge
                    // at half the height, which is (0.34, 0.2) in the square example.
                    center[0] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(x, Cover), MainRebar), Column_Width));
                    center[1] = Conversions.ToDouble(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)));

                    hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                    outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, Operators.DivideObject(MainRebar, 2));
                    hatch.HatchStyle = 2;
                    hatch.AppendOuterLoop(outerLoop);
                    hatch.Evaluate();
                    hatch.Layer = rebarLayerName;
                    outerLoop[0].Layer = rebarLayerName;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }

                try
                {
                    // The left mid-side bar, at (0.06, 0.2) in the square example.
                    // Draw_StirrupSingleSide starts its tie around this same centre.
                    center[0] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, MainRebar), Cover));
                    center[1] = Conversions.ToDouble(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)));

                    hatch = acadApp.Application.ActiveDocument.ModelSpace.AddHatch(patternType, patternName, associative);
                    outerLoop[0] = acadApp.Application.ActiveDocument.ModelSpace.AddCircle(center, Operators.DivideObject(MainRebar, 2));
                    hatch.HatchStyle = 2;
                    hatch.AppendOuterLoop(outerLoop);
                    hatch.Evaluate();
                    hatch.Layer = rebarLayerName;
                    outerLoop[0].Layer = rebarLayerName;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    ProjectData.ClearProjectError();
                }
            }
        }

        /// <summary>
        /// Draws a closed rotated loop through the four mid-side bar positions used by
        /// Draw_RebarDiamond, plus a hook around the top one. The start and end offset parameters
        /// do not enter the geometry, so the loop always spans the full section.
        /// </summary>
        public void Draw_StirrupDiamond(object x, object y, object MainRebar, object Cover, object Column_Height, object Column_Width, object Column_Height_Start, object Column_Height_End, object Column_Width_Start, object Column_Width_End, object Column_Scale, object GlobalScale)
        {
            dynamic acadApp, document, polyline;
            string rebarLayerName;
            double[] diamond, hook;
            int vertex;

            rebarLayerName = "10. Rebar";
            diamond = new double[24];
            hook = new double[12];

            try
            {
                acadApp = null;
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            document = null;
            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                document = acadApp.Documents.Add("acad.dwt");
            }

            // Vertices come in pairs around each mid-side bar centre, stepped 45 degrees either
            // side by the diameter times sin 45. The straight segments run between the bars, and
            // the bulged segments wrap the outside of each bar. Both ConvTRad(45) and the literal
            // 0.785398 give sin 45 of about 0.7071.
            diamond[0] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), Operators.MultiplyObject(Math.Sin(Conversions.ToDouble(ConvTRad(45d))), MainRebar)));
            // Bottom-bar centre y (y + Cover + MainRebar) minus 0.7071 times the diameter. In the
            // 0.4 square example vertex 0 comes out near (0.2141, 0.0459), just right of the
            // bottom mid-point bar at (0.2, 0.06).
            diamond[1] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Cover), Operators.SubtractObject(MainRebar, Operators.MultiplyObject(Math.Sin(0.785398), MainRebar))));
            // Vertices 1 and 2 sit around the right mid-side bar at (0.34, 0.2) in the example, at
            // about (0.3541, 0.1859) and (0.3541, 0.2141).
            diamond[3] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(x, Cover), MainRebar), Column_Width), Operators.MultiplyObject(Math.Sin(Conversions.ToDouble(ConvTRad(45d))), MainRebar)));
            diamond[4] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[6] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(x, Cover), MainRebar), Column_Width), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[7] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[9] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[10] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(Operators.SubtractObject(y, Cover), Column_Height), Operators.SubtractObject(MainRebar, Operators.MultiplyObject(Math.Sin(0.785398), MainRebar))));
            diamond[12] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[13] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(Operators.SubtractObject(y, Cover), Column_Height), Operators.SubtractObject(MainRebar, Operators.MultiplyObject(Math.Sin(0.785398), MainRebar))));
            diamond[15] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(Operators.AddObject(x, Cover), MainRebar), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[16] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[18] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(Operators.AddObject(x, Cover), MainRebar), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[19] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[21] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), Operators.MultiplyObject(Math.Sin(0.785398), MainRebar)));
            diamond[22] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Cover), Operators.SubtractObject(MainRebar, Operators.MultiplyObject(Math.Sin(0.785398), MainRebar))));

            // Closed is needed for the last corner, because the arc round the bottom bar is the
            // closing segment from vertex 7 back to vertex 0.
            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(diamond);
            polyline.Closed = true;
            polyline.Layer = rebarLayerName;

            // As in Draw_Stirrup, vertices 1, 3, 5 and 7 get a tan(pi/8) bulge, so each pair of
            // points becomes a 90 degree counter-clockwise arc round one mid-side bar.
            vertex = 1;
            do
            {
                polyline.SetBulge(vertex, Math.Tan(0.39269908169872414));
                vertex = checked(vertex + 2);
            } while (vertex <= 8);

            // The hook straddles the top mid-point bar. Vertices 1 and 2 lie one diameter right
            // and left of its centre at the same height, and vertices 0 and 3 hang straight down
            // from them by the leg length.
            hook[0] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            // The leg length here is 0.05 times GlobalScale times Column_Scale, without rounding.
            // Column_Draw passes 1 as Column_Scale, so there the legs are 0.05 times GlobalScale.
            hook[1] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height), Operators.MultiplyObject(Operators.MultiplyObject(0.05, GlobalScale), Column_Scale)));
            hook[3] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            hook[4] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height));
            hook[6] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            hook[7] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height));
            hook[9] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            hook[10] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height), Operators.MultiplyObject(Operators.MultiplyObject(0.05, GlobalScale), Column_Scale)));

            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(hook);
            polyline.Layer = rebarLayerName;
            // A bulge of +1 makes the segment from the right point to the left one a
            // counter-clockwise half circle, which passes over the top of the bar.
            polyline.SetBulge(1, Math.Tan(0.7853981633974483));
        }

        /// <summary>
        /// Draws one open tie from the top mid-point bar down to the bottom one. It wraps the top
        /// bar with a half circle, runs down the right side of the bars' centre line, turns a
        /// quarter circle under the bottom bar and ends with a horizontal leg. The offset
        /// parameters do not enter the geometry.
        /// </summary>
        public void Draw_StirrupSingleUp(object x, object y, object MainRebar, object Cover, object Column_Height, object Column_Width, object Column_Height_Start, object Column_Height_End, object Column_Width_Start, object Column_Width_End, object Column_Scale, object GlobalScale)
        {
            dynamic acadApp, document, polyline;
            string rebarLayerName;
            double[] tie;

            rebarLayerName = "10. Rebar";
            tie = new double[18];

            try
            {
                acadApp = null;
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            document = null;
            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                document = acadApp.Documents.Add("acad.dwt");
            }

            // The tie starts at the end of a leg hanging down from the left side of the top bar.
            // Its first two vertices are one diameter left of the centre line, with the leg length
            // set by the scales as in Draw_StirrupDiamond.
            tie[0] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            tie[1] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height), Operators.MultiplyObject(Operators.MultiplyObject(0.05, GlobalScale), Column_Scale)));
            tie[3] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            tie[4] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height));
            // Vertex 2 is one diameter right of the top bar centre. The half circle from vertex 1
            // to here wraps the top of that bar, and the tie then drops straight down this line.
            tie[6] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            tie[7] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(y, Cover), MainRebar), Column_Height));
            tie[9] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), MainRebar));
            // Vertex 3 is level with the bottom bar centre (y + Cover + MainRebar), one diameter
            // to its right.
            tie[10] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Cover), MainRebar));
            tie[12] = Conversions.ToDouble(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)));
            // Vertex 4 is directly under the bottom bar centre at the cover line, one diameter
            // below the centre, so the quarter circle from vertex 3 ends here.
            tie[13] = Conversions.ToDouble(Operators.AddObject(y, Cover));
            // The last vertex runs a leg of 0.05 times GlobalScale times Column_Scale to the left
            // along the cover line.
            tie[15] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(x, Operators.DivideObject(Column_Width, 2)), Operators.MultiplyObject(Operators.MultiplyObject(0.05, GlobalScale), Column_Scale)));
            tie[16] = Conversions.ToDouble(Operators.AddObject(y, Cover));

            // Left open, because the tie ends in two free legs.
            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(tie);

            // Bulge -1 on segment 1 is a clockwise half circle from left to right, passing over
            // the top bar. Bulge tan(-pi/8) on segment 3 is a clockwise quarter circle round the
            // bottom bar, from its right side down to its underside.
            polyline.SetBulge(1, Math.Tan(-0.7853981633974483));
            polyline.SetBulge(3, Math.Tan(-0.39269908169872414));
            polyline.Layer = rebarLayerName;
        }

        /// <summary>
        /// Draws one open horizontal tie across mid-height. It starts with a leg and half circle
        /// round the left mid-side bar, runs along the top side of the bars' centre line to the
        /// right bar, turns a quarter circle round it and drops a vertical leg. The offset
        /// parameters do not enter the geometry.
        /// </summary>
        public void Draw_StirrupSingleSide(object x, object y, object MainRebar, object Cover, object Column_Height, object Column_Width, object Column_Height_Start, object Column_Height_End, object Column_Width_Start, object Column_Width_End, object Column_Scale, object GlobalScale)
        {
            dynamic acadApp, document, polyline;
            string rebarLayerName;
            double[] tie;

            rebarLayerName = "10. Rebar";
            tie = new double[18];

            try
            {
                acadApp = null;
                try
                {
                    acadApp = Marshal.GetActiveObject("AutoCAD.Application");
                    acadApp.Visible = true;
                }
                catch (Exception ex)
                {
                    ProjectData.SetProjectError(ex);
                    acadApp = Interaction.CreateObject("AutoCAD.Application", "");
                    acadApp.Visible = true;
                    ProjectData.ClearProjectError();
                }
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                ProjectData.ClearProjectError();
                return;
            }

            document = null;
            if (Operators.ConditionalCompareObjectGreater((object)acadApp.Documents.Count, 0, false))
                document = acadApp.ActiveDocument;
            else
            {
                document = acadApp.Documents.Add("acad.dwt");
            }

            // The first two vertices lie one diameter below mid-height. Vertex 0 is the leg length
            // to the right of the left bar centre (x + MainRebar + Cover), and vertex 1 is
            // directly under that centre.
            tie[0] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(Operators.AddObject(x, MainRebar), Cover), Operators.MultiplyObject(Operators.MultiplyObject(0.05, GlobalScale), Column_Scale)));
            tie[1] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), MainRebar));
            tie[3] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, MainRebar), Cover));
            tie[4] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), MainRebar));
            // Vertex 2 is one diameter above the left bar centre, so the half circle from vertex 1
            // wraps the left side of that bar.
            tie[6] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(x, MainRebar), Cover));
            tie[7] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), MainRebar));
            // Vertex 3 is one diameter above the right mid-side bar centre (right edge minus cover
            // minus diameter), at the end of the straight run.
            tie[9] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(Operators.SubtractObject(x, Cover), MainRebar), Column_Width));
            tie[10] = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), MainRebar));
            // Vertex 4 is at the cover line on the right at exact mid-height, one diameter right
            // of the bar centre, where the quarter circle ends.
            tie[12] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(x, Cover), Column_Width));
            tie[13] = Conversions.ToDouble(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)));
            tie[15] = Conversions.ToDouble(Operators.AddObject(Operators.SubtractObject(x, Cover), Column_Width));
            // The final leg hangs down from vertex 4 by 0.05 times GlobalScale times Column_Scale.
            tie[16] = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(y, Operators.DivideObject(Column_Height, 2)), Operators.MultiplyObject(Operators.MultiplyObject(0.05, GlobalScale), Column_Scale)));

            polyline = acadApp.Application.ActiveDocument.ModelSpace.AddPolyline(tie);

            // Bulge -1 on segment 1 is a clockwise half circle from below to above the left bar,
            // passing round its left side. Bulge tan(-pi/8) on segment 3 is a clockwise quarter
            // circle from the top of the right bar to its right side.
            polyline.SetBulge(1, Math.Tan(-0.7853981633974483));
            polyline.SetBulge(3, Math.Tan(-0.39269908169872414));
            polyline.Layer = rebarLayerName;
        }
    }
}
