/*
 * Draws a reinforced-concrete beam cross-section in AutoCAD through late-bound COM calls. It
 * attaches to a running AutoCAD or starts one, uses the active drawing or adds one, and creates
 * the girder and rebar layers. It then asks the user for a base point and draws the closed
 * outline, the stirrup with its hook, and each longitudinal bar as a solid-hatched circle.
 * BeamCustom_Draw takes the bar count of every row from the caller, while Beam_Draw splits total
 * top and bottom counts into up to three rows each through RebarLayerArrange and NLayers. Bar
 * positions pass through the shared di and di_y arrays: NRebarSpacing fills them for one row, and
 * the caller must draw that row before the next NRebarSpacing call overwrites them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace StructuralDraftingLibrary
{
    /// <summary>
    /// The state kept between calls is the bar offset arrays di and di_y and the row count
    /// Num_Layers, and NRebarSpacing rewrites all of them for every row laid out.
    /// </summary>
    public class TypicalBeamDraw
    {

        /// <summary>
        /// Every input is an object, converted with Visual Basic conversion rules, so numbers or
        /// numeric strings can be passed. TopLayer1, TopLayer2, BotLayer1 and BotLayer2 are the bar
        /// counts of two top rows and two bottom rows. Any exception not handled by the inner
        /// blocks ends in the single Invalid Input message. Beam_Scale and GlobalScale are
        /// converted to integers only for the stirrup call, where they set the hook length.
        /// </summary>
        public void BeamCustom_Draw(object Height, object Width, object BeamSize, object StirrupDia, object TopLayer1, object TopLayer2, object BotLayer1, object BotLayer2, object Beam_Scale, object Beam_Cover, object GlobalScale)
        {
            try
            {

                // The row counts are converted once, before anything is drawn, so a non-numeric
                // count fails early and lands in the outer catch.
                int Top_Layer1 = Conversions.ToInteger(TopLayer1);
                int Top_Layer2 = Conversions.ToInteger(TopLayer2);
                int Bot_Layer1 = Conversions.ToInteger(BotLayer1);
                int Bot_Layer2 = Conversions.ToInteger(BotLayer2);


                // Height and width are scaled as given, while bar sizes and cover are divided by
                // 1000 first, so the dimensions must be in a unit 1000 times the bar unit. With
                // Width 0.3, BeamSize 20, Beam_Cover 40 and both scales 1, X is 0.3, C_Main_Rebar
                // is 0.02 and CCover is 0.04.
                double Y = Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject(Height, Beam_Scale), GlobalScale));
                double X = Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject(Width, Beam_Scale), GlobalScale));
                double C_Main_Rebar = Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject(Operators.DivideObject(BeamSize, 1000), Beam_Scale), GlobalScale));
                double C_Stirrup_dia = Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject(Operators.DivideObject(StirrupDia, 1000), Beam_Scale), GlobalScale));
                double CCover = Conversions.ToDouble(Operators.MultiplyObject(Operators.MultiplyObject(Operators.DivideObject(Beam_Cover, 1000), Beam_Scale), GlobalScale));
                double Num_Layers2;


                // Holds four vertices as x, y, z triples for AddPolyline; every third slot stays
                // 0, so the outline lies at z = 0.
                double[] Vpoints = new double[12];

                string layerName = "1.Girders";
                string layerRebarName = "10. Rebar";

                double XX, YY;

                object appAuto;
                object doc;

                // Create Object
                try
                {
                    try
                    {
                        // Reuses a running AutoCAD instance. GetActiveObject throws when none is
                        // registered, which falls through to CreateObject to start one. Only when
                        // starting also fails does the outer catch report and return.
                        appAuto = System.Runtime.InteropServices.Marshal.GetActiveObject("AutoCAD.Application");
                        NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                    }
                    catch (Exception ex)
                    {

                        appAuto = Interaction.CreateObject("AutoCAD.Application");
                        NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                    return;
                }




                // An open drawing is reused; otherwise a new one is created from the acad.dwt
                // template, so there is always a document to add layers to.
                if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 0, false))
                    doc = NewLateBinding.LateGet(appAuto, null, "ActiveDocument", new object[0], null, null, null);
                else
                {
                    doc = NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Add", new object[] { "acad.dwt" }, null, null, null);
                }
                // add the material layer
                object newLayer;
                try
                {
                    object[] Args = new object[] { layerName };
                    bool[] CopyBack = new bool[] { true };
                    object CopyBackobj;
                    // Layers.Add is called with a copy-back flag, so if the call writes back into
                    // its argument, layerName takes that value. The returned layer gets colour
                    // index 6. Any failure here shows a message and returns before anything is
                    // drawn.
                    CopyBackobj = NewLateBinding.LateGet(NewLateBinding.LateGet(doc, null, "Layers", new object[0], null, null, null), null, "Add", Args, null, null, CopyBack);
                    if (CopyBack[0])
                    {
                        layerName = (string)Conversions.ChangeType(Args[0], typeof(string));
                    }

                    // set the color of the layer
                    newLayer = CopyBackobj;
                    NewLateBinding.LateSet(newLayer, null, "color", new object[] { 6 }, null, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                    return;
                }

                // add the material layer
                object newLayer1;
                try
                {
                    object[] Args = new object[] { layerRebarName };
                    bool[] CopyBack = new bool[] { true };
                    object CopyBackobj;
                    // The rebar layer is created the same way with colour index 10. layerRebarName
                    // is later passed to Draw_Stirrup, while Draw_RebarBeam uses its own literal
                    // of the same text.
                    CopyBackobj = NewLateBinding.LateGet(NewLateBinding.LateGet(doc, null, "Layers", new object[0], null, null, null), null, "Add", Args, null, null, CopyBack);
                    if (CopyBack[0])
                    {
                        layerRebarName = (string)Conversions.ChangeType(Args[0], typeof(string));
                    }

                    // set the color of the layer
                    newLayer1 = CopyBackobj;
                    NewLateBinding.LateSet(newLayer1, null, "color", new object[] { 10 }, null, null);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                    return;
                }



                object Spoint;
                // Waits for the user to pick a point in the active document. Elements 0 and 1 of
                // the returned array become the lower-left corner XX, YY of the section, and every
                // later offset is measured from it.
                Spoint = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "ActiveDocument", new object[0], null, null, null), null, "Utility", new object[0], null, null, null), null, "GetPoint", new object[] { Missing.Value, "\rindicate the point" }, null, null, null);

                XX = Conversions.ToDouble(NewLateBinding.LateIndexGet(Spoint, new object[] { 0 }, null));
                YY = Conversions.ToDouble(NewLateBinding.LateIndexGet(Spoint, new object[] { 1 }, null));
                // Vertices run counterclockwise from the picked corner: (XX, YY), (XX + X, YY),
                // (XX + X, YY + Y), (XX, YY + Y).
                Vpoints[0] = XX; Vpoints[1] = YY;
                Vpoints[3] = XX + X; Vpoints[4] = YY;
                Vpoints[6] = XX + X; Vpoints[7] = YY + Y;
                Vpoints[9] = XX; Vpoints[10] = YY + Y;




                // Create a polyline and add it to model space
                object ary;
                // The outline goes into the model space of the document active at this moment. It
                // is then put on the girder layer and closed, so the fourth side from the last
                // vertex back to the first is drawn.
                ary = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Application", new object[0], null, null, null), null, "ActiveDocument", new object[0], null, null, null), null, "ModelSpace", new object[0], null, null, null), null, "AddPolyline", new object[] { Vpoints }, null, null, null);
                {
                    var withBlock = ary;
                    NewLateBinding.LateSet(withBlock, null, "Layer", new object[] { layerName }, null, null);
                    NewLateBinding.LateSet(withBlock, null, "Closed", new object[] { true }, null, null);
                }


                //Draw Stirrup
                Draw_Stirrup(XX, YY, C_Main_Rebar, CCover, Y, X, 0, 0, 0, 0, Conversions.ToInteger(Beam_Scale), layerRebarName, Conversions.ToInteger(GlobalScale));


                int NL = Conversions.ToInteger(NLayers(Conversions.ToDouble(Operators.MultiplyObject(Width, 1000)), 40, 10, Conversions.ToInteger(BeamSize)));
                // A row is drawn only when its count exceeds 1, so NRebarSpacing always gets at
                // least two bars, one near each side face. A count above 21 runs past the end of
                // di and di_y and ends in the Invalid Input message.
                if (Top_Layer1 > 1)
                {
                    {





                        // The first top row's centres sit cover plus stirrup plus half a bar below
                        // the top face. With Y 0.5, CCover 0.04, C_Stirrup_dia 0.01 and
                        // C_Main_Rebar 0.02, its y offset is 0.44.
                        NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Top_Layer1, Y - (CCover + C_Stirrup_dia + C_Main_Rebar / 2));

                        Num_Layers2 = 0;
                        int loopTo = Top_Layer1;
                        // Indices 1 to the row count are the ones NRebarSpacing just filled; index
                        // 0 is never used. Each offset is relative to the picked corner.
                        for (int Bi = 1; Bi <= loopTo; Bi++)
                        {
                            Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);




                            if (di[Bi] > Num_Layers2)
                                Num_Layers2 = di[Bi];

                        }
                    }
                }

                if (Top_Layer2 > 1)
                {
                    {


                        // The second top row is a further two bar diameters down, centre to
                        // centre, which leaves one bar diameter of clear space between rows. With
                        // the numbers above, its y offset is 0.40.
                        NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Top_Layer2, Y - (CCover + C_Stirrup_dia + 2 * C_Main_Rebar + C_Main_Rebar / 2));

                        Num_Layers2 = 0;
                        int loopTo1 = Top_Layer2;
                        for (int Bi = 1; Bi <= loopTo1; Bi++)
                        {
                            Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);


                            if (di[Bi] > Num_Layers2)
                                Num_Layers2 = di[Bi];

                        }
                    }
                }



                if (Bot_Layer1 > 1)
                {
                    {


                        // Bottom rows are measured up from the bottom face: the first row's
                        // centres sit at cover plus stirrup plus half a bar, 0.06 with the numbers
                        // above.
                        NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Bot_Layer1, CCover + C_Stirrup_dia + C_Main_Rebar / 2);

                        Num_Layers2 = 0;
                        int loopTo2 = Bot_Layer1;
                        for (int Bi = 1; Bi <= loopTo2; Bi++)
                        {
                            Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);

                            if (di[Bi] > Num_Layers2)
                                Num_Layers2 = di[Bi];

                        }
                    }
                }


                if (Bot_Layer2 > 1)
                {
                    {


                        // The second bottom row sits two bar diameters above the first, 0.10 with
                        // the numbers above.
                        NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Bot_Layer2, CCover + C_Stirrup_dia + 2 * C_Main_Rebar + C_Main_Rebar / 2);

                        Num_Layers2 = 0;
                        int loopTo3 = Bot_Layer2;
                        for (int Bi = 1; Bi <= loopTo3; Bi++)
                        {
                            Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);

                            if (di[Bi] > Num_Layers2)
                                Num_Layers2 = di[Bi];

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Failed conversions, a failed pick and errors from the drawing calls all end here
                // with the same message. Outlines, stirrups and bars already drawn stay in the
                // drawing.
                MessageBox.Show("Invalid Input!", "Input Alert", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }



        }
        //Rebar
        public float[] di;
        // Rebar variable 
        public float[] di_y;
        /// <summary>
        /// NRebarSpacing sets this to the bar count of the row it last laid out.
        /// </summary>
        public int Num_Layers;




        private TypicalColumnDraw fc;


        public TypicalBeamDraw()
        {
            // Both arrays are sized 22, so rows of up to 21 bars fit at indices 1 to 21.
            di = new float[21 + 1];
            di_y = new float[21 + 1];

            fc = new TypicalColumnDraw();
        }

        /// <summary>
        /// Typed counterpart of BeamCustom_Draw. It takes the total top bars (RebarNumber) and
        /// bottom bars (RebarNumberBot) and lets RebarLayerArrange split each total into up to
        /// three rows. There is no outer try, so a failed pick or a row longer than 21 bars leaves
        /// as an exception to the caller instead of showing a message.
        /// </summary>
        public void Beam_Draw(double Height, double Width, double BeamSize, double StirrupDia, int RebarNumber, int RebarNumberBot, int Beam_Scale, int Beam_Cover, int GlobalScale)
        {
            double Y = Height * Beam_Scale * GlobalScale;
            double X = Width * Beam_Scale * GlobalScale;
            double C_Main_Rebar = BeamSize / 1000 * Beam_Scale * GlobalScale;
            double C_Stirrup_dia = (StirrupDia / 1000 * Beam_Scale * GlobalScale);
            // Dividing by 1000d forces floating-point division of the int cover; integer 40 / 1000
            // would give 0.
            double CCover = (Beam_Cover / 1000d * Beam_Scale * GlobalScale);
            double Num_Layers2;



            double[] Vpoints = new double[12];

            string layerName = "1.Girders";
            string layerRebarName = "10. Rebar";

            double XX, YY;

            object appAuto;
            object doc;

            // Create Object
            try
            {
                try
                {
                    // Attaches to or starts AutoCAD and picks the document in the same way as
                    // BeamCustom_Draw. A failure to start shows a message and returns before
                    // anything is drawn.
                    appAuto = System.Runtime.InteropServices.Marshal.GetActiveObject("AutoCAD.Application");
                    NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                }
                catch (Exception ex)
                {

                    appAuto = Interaction.CreateObject("AutoCAD.Application");
                    NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                return;
            }




            if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 0, false))
                doc = NewLateBinding.LateGet(appAuto, null, "ActiveDocument", new object[0], null, null, null);
            else
            {
                doc = NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Add", new object[] { "acad.dwt" }, null, null, null);

            }

            // add the material layer
            object newLayer;
            try
            {
                object[] Args = new object[] { layerName };
                bool[] CopyBack = new bool[] { true };
                object CopyBackobj;
                CopyBackobj = NewLateBinding.LateGet(NewLateBinding.LateGet(doc, null, "Layers", new object[0], null, null, null), null, "Add", Args, null, null, CopyBack);
                if (CopyBack[0])
                {
                    layerName = (string)Conversions.ChangeType(Args[0], typeof(string));
                }

                // set the color of the layer
                newLayer = CopyBackobj;
                NewLateBinding.LateSet(newLayer, null, "color", new object[] { 6 }, null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                return;
            }

            // add the material layer
            object newLayer1;
            try
            {
                object[] Args = new object[] { layerRebarName };
                bool[] CopyBack = new bool[] { true };
                object CopyBackobj;
                CopyBackobj = NewLateBinding.LateGet(NewLateBinding.LateGet(doc, null, "Layers", new object[0], null, null, null), null, "Add", Args, null, null, CopyBack);
                if (CopyBack[0])
                {
                    layerRebarName = (string)Conversions.ChangeType(Args[0], typeof(string));
                }

                // set the color of the layer
                newLayer1 = CopyBackobj;
                NewLateBinding.LateSet(newLayer1, null, "color", new object[] { 10 }, null, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                return;
            }



            object Spoint;
            // No handler surrounds the pick here, so an error from GetPoint leaves the method as
            // an exception.
            Spoint = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "ActiveDocument", new object[0], null, null, null), null, "Utility", new object[0], null, null, null), null, "GetPoint", new object[] { Missing.Value, "\rindicate the point" }, null, null, null);


            XX = Conversions.ToDouble(NewLateBinding.LateIndexGet(Spoint, new object[] { 0 }, null));
            YY = Conversions.ToDouble(NewLateBinding.LateIndexGet(Spoint, new object[] { 1 }, null));
            Vpoints[0] = XX; Vpoints[1] = YY;
            Vpoints[3] = XX + X; Vpoints[4] = YY;
            Vpoints[6] = XX + X; Vpoints[7] = YY + Y;
            Vpoints[9] = XX; Vpoints[10] = YY + Y;





            // Create a polyline and add it to model space
            object ary;
            ary = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Application", new object[0], null, null, null), null, "ActiveDocument", new object[0], null, null, null), null, "ModelSpace", new object[0], null, null, null), null, "AddPolyline", new object[] { Vpoints }, null, null, null);
            {
                var withBlock = ary;
                NewLateBinding.LateSet(withBlock, null, "Layer", new object[] { layerName }, null, null);
                NewLateBinding.LateSet(withBlock, null, "Closed", new object[] { true }, null, null);
            }


            // The scales are already integers here and go straight to the hook length in
            // Draw_Stirrup.
            Draw_Stirrup(XX, YY, C_Main_Rebar, CCover, Y, X, 0, 0, 0, 0,  Beam_Scale, layerRebarName, GlobalScale);



            int NL = Convert.ToInt32(NLayers((Width * 1000), 40, 10, Convert.ToInt32(Math.Round(BeamSize))));
            int Rowcount = Convert.ToInt32(Math.Round(fe((double)RebarNumber / NL, 0)));


            int Rowcount1 = 0, Rowcount2 = 0, Rowcount3 = 0;
            // Width is multiplied by 1000 into the bar unit, because RebarLayerArrange works with
            // a fixed cover of 40 and tie of 10 in that unit. The split comes back in Rowcount1 to
            // Rowcount3; with Width 0.3, BeamSize 20 and 8 top bars, that is 5 and 3.
            RebarLayerArrange(Width*1000, BeamSize, RebarNumber, ref Rowcount1, ref Rowcount2, ref Rowcount3);

            // Top rows stack downward from the top face in steps of two bar diameters. Row 1 sits
            // at cover plus stirrup plus half a bar, row 2 two diameters lower and row 3 four
            // diameters lower.
            if (Rowcount1 > 1)
            {
                {


                    NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Rowcount1, Y - (CCover + C_Stirrup_dia + C_Main_Rebar / 2));

                    Num_Layers2 = 0;
                    int loopTo = Rowcount1;
                    for (int Bi = 1; Bi <= loopTo; Bi++)
                    {
                        Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);




                        if (di[Bi] > Num_Layers2)
                            Num_Layers2 = di[Bi];

                    }
                }
            }

            if (Rowcount2 > 1)
            {
                {


                    NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Rowcount2, Y - (CCover + C_Stirrup_dia + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar/2));

                    Num_Layers2 = 0;
                    int loopTo1 = Rowcount2;
                    for (int Bi = 1; Bi <= loopTo1; Bi++)
                    {
                        Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);


                        if (di[Bi] > Num_Layers2)
                            Num_Layers2 = di[Bi];

                    }
                }
            }

            if (Rowcount3 > 1)
            {
                {


                    // Third top row: with Y 0.5, CCover 0.04, C_Stirrup_dia 0.01 and C_Main_Rebar
                    // 0.02, it sits 0.5 − 0.14 = 0.36 above the bottom face.
                    NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Rowcount3, Y - (CCover + C_Stirrup_dia + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar / 2));

                    Num_Layers2 = 0;
                    int loopTo2 = Rowcount3;
                    for (int Bi = 1; Bi <= loopTo2; Bi++)
                    {
                        Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);

                        if (di[Bi] > Num_Layers2)
                            Num_Layers2 = di[Bi];

                    }
                }
            }
            // The bottom counts start from zero, as the top ones do, so a bottom count that
            // RebarLayerArrange assigns nothing for draws no bars.
            Rowcount1 = 0; Rowcount2 = 0; Rowcount3 = 0;
            // Bottom bars use the same split, and their rows mirror the top ones, measured up from
            // the bottom face.
            RebarLayerArrange(Width * 1000, BeamSize, RebarNumberBot, ref Rowcount1, ref Rowcount2, ref Rowcount3);
            if (Rowcount1 > 1)
            {
                {


                    // The first bottom row sits at cover plus stirrup plus half a bar; the second
                    // and third rows sit two and four bar diameters higher.
                    NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Rowcount1, (CCover + C_Stirrup_dia + C_Main_Rebar / 2));

                    Num_Layers2 = 0;
                    int loopTo = Rowcount1;
                    for (int Bi = 1; Bi <= loopTo; Bi++)
                    {
                        Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);
                        if (di[Bi] > Num_Layers2)
                            Num_Layers2 = di[Bi];
                    }
                }
            }

            if (Rowcount2 > 1)
            {
                {


                    NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Rowcount2, (CCover + C_Stirrup_dia + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar / 2));

                    Num_Layers2 = 0;
                    int loopTo1 = Rowcount2;
                    for (int Bi = 1; Bi <= loopTo1; Bi++)
                    {
                        Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);
                        if (di[Bi] > Num_Layers2)
                            Num_Layers2 = di[Bi];
                    }
                }
            }

            if (Rowcount3 > 1)
            {
                {


                    NRebarSpacing(CCover, C_Main_Rebar, C_Stirrup_dia, X, Rowcount3, (CCover + C_Stirrup_dia + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar + C_Main_Rebar / 2));

                    Num_Layers2 = 0;
                    int loopTo2 = Rowcount3;
                    for (int Bi = 1; Bi <= loopTo2; Bi++)
                    {
                        Draw_RebarBeam(XX, YY, C_Main_Rebar, di[Bi], di_y[Bi]);
                        if (di[Bi] > Num_Layers2)
                            Num_Layers2 = di[Bi];
                    }
                }
            }




        }
        /// <summary>
        /// Lays out one row of NRow bars across width X at height Y, writing offsets from the
        /// section corner into di and di_y at indices 1 to NRow. The end bars sit e = cover +
        /// stirrup + half a bar in from each side face, and the rest are evenly spaced between
        /// them. With X 0.3, e 0.06 and NRow 4, the step is (0.3 − 0.12) / 3 = 0.06, giving 0.06,
        /// 0.12, 0.18 and 0.24. Entries above NRow keep values from earlier rows.
        /// </summary>
        private void NRebarSpacing(object CCover, object C_Main_Rebar, object C_Stirrup_dia, object X, object NRow, object Y)
        {
            int N = 1;
            di_y[N] = Conversions.ToSingle(Y);
            di[N] = Conversions.ToSingle(Operators.AddObject(Operators.AddObject(CCover, C_Stirrup_dia), Operators.DivideObject(C_Main_Rebar, 2)));

            int x = Conversions.ToInteger(Operators.SubtractObject(NRow, 1));
            // Only the interior bars are placed here; for NRow 2 the loop runs zero times. Each
            // offset is di[1] plus N − 1 steps.
            for (N = 2; N <= x; N++)
            {
                di_y[N] = Conversions.ToSingle(Y);
                di[N] = Conversions.ToSingle(Operators.AddObject(di[1], Operators.DivideObject(Operators.MultiplyObject(N - 1, Operators.SubtractObject(X, Operators.MultiplyObject(2, Operators.AddObject(Operators.AddObject(CCover, C_Stirrup_dia), Operators.DivideObject(C_Main_Rebar, 2))))), Operators.SubtractObject(NRow, 1))));
            }
            // The last bar is written after the loop. With NRow 1 it overwrites index 1, so the
            // single bar lands at the right-hand position.
            N = Conversions.ToInteger(NRow);
            di_y[N] = Conversions.ToSingle(Y);
            di[N] = Conversions.ToSingle(Operators.SubtractObject(X, Operators.AddObject(Operators.AddObject(CCover, C_Stirrup_dia), Operators.DivideObject(C_Main_Rebar, 2))));
            Num_Layers = Conversions.ToInteger(NRow);
        }

        #region Rebar Spacing

        //added function to generate rebar in beam
        public void Draw_RebarBeam(object x, object y, object MainRebar, object di, object di_y)
        {
            // Draws one bar as a circle of diameter MainRebar centred at (x + di, y + di_y),
            // filled with a solid hatch. The di and di_y here are parameters that hide the fields
            // of the same name. Every call reconnects to AutoCAD and picks a document again, so a
            // row repeats that work once per bar.
            try
            {
                object appAuto;
                object newHatch;

                // AppendOuterLoop takes an array of boundary objects, so the circle is held in a
                // one-element object array.
                object[] newCircle = new object[1];


                // Create hatch and set hatch pattern
                long PatternType = 0L;

                string PatternName = "Solid";
                // The hatch is associative, so its fill follows the circle if the circle is later
                // edited.
                bool Associativity = true;




                // Create Object
                try
                {
                    try
                    {
                        appAuto = System.Runtime.InteropServices.Marshal.GetActiveObject("AutoCAD.Application");
                        NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                    }
                    catch (Exception ex)
                    {
                        appAuto = Interaction.CreateObject("AutoCAD.Application");
                        NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                    return;
                }



                object doc;
                if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 0, false))
                    doc = NewLateBinding.LateGet(appAuto, null, "ActiveDocument", new object[0], null, null, null);
                else
                {
                    doc = NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Add", new object[] { "acad.dwt" }, null, null, null);

                }

                // The layer is named by a literal here, not by the name returned from Layers.Add
                // in the calling methods.
                string layerName = "10. Rebar";
                double[] bPoint = new double[3];

                // Any failure while drawing this bar goes to the empty catch below, so the
                // caller's loop moves on to the next bar and no message appears.
                try
                {
                    // bPoint is a 3D point whose z stays 0.
                    bPoint[0] = Conversions.ToDouble(Operators.AddObject(x, di));
                    bPoint[1] = Conversions.ToDouble(Operators.AddObject(y, di_y));

                    // Create hatch and set hatch pattern

                    newHatch = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Application", new object[0], null, null, null), null, "ActiveDocument", new object[0], null, null, null), null, "ModelSpace", new object[0], null, null, null), null, "AddHatch", new object[] { PatternType, PatternName, Associativity }, null, null, null);

                    {
                        // The hatch is created empty first. The circle is then added and appended
                        // as its outer boundary, Evaluate computes the fill from that boundary,
                        // and the hatch is moved to the rebar layer and refreshed.
                        newCircle[0] = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Application", new object[0], null, null, null), null, "ActiveDocument", new object[0], null, null, null), null, "ModelSpace", new object[0], null, null, null), null, "AddCircle", new object[] { bPoint, Operators.DivideObject(MainRebar, 2) }, null, null, null);


                        {
                            NewLateBinding.LateSet(newCircle[0], null, "Layer", new object[] { layerName }, null, null);
                            // 1 is acHatchStyleOuter.
                            NewLateBinding.LateSet(newHatch, null, "HatchStyle", new object[] { 1 }, null, null);
                            NewLateBinding.LateCall(newHatch, null, "AppendOuterLoop", new object[] { newCircle }, null, null, null, true);
                        }

                        NewLateBinding.LateCall(newHatch, null, "Evaluate", new object[0], null, null, null, true);
                        NewLateBinding.LateSet(newHatch, null, "Layer", new object[] { layerName }, null, null);

                        NewLateBinding.LateCall(newHatch, null, "update", new object[0], null, null, null, true);




                    }
                }
                catch (Exception ex)
                {
                }
                // Releases this call's references to the COM objects.
                appAuto = null;
                doc = null;
                newHatch = null;
                newCircle[0] = null;

            }
            catch (Exception ex)
            {
                // Errors outside the inner handlers also return without a message.
                return;
            }

        }
        #endregion


        #region Layer Determination

        //added for layer deternminattion
        public object NLayers(double Width, double ConcreteCover, double TBarDia, int BarDia)
        {
           
            //layer wise bar number calculation

            object NL = default;
            try
            {



                // Counts how many bars of diameter BarDia fit in one row. n bars and n − 1 gaps of
                // max(BarDia, 25) must fit within Width less two covers and two tie diameters, so
                // n = floor((Width − 2·cover − 2·tie + gap) / (BarDia + gap)). Width 300, cover
                // 40, tie 10 and bar 20 give gap 25 and floor(225 / 45) = 5. Width 100 gives 0 and
                // width 50 gives −1.
                double BarGap = Math.Max(BarDia, 25);
                NL = ff((Width + BarGap - 2 * TBarDia - (2 * ConcreteCover)) / (BarDia + BarGap), 0);
                return NL;
            }
            catch (Exception ex)
            {
                NL = 0;
                return NL;
            }
        }

        //added for Rebar arranger in Layer based packing

          public void RebarLayerArrange(double Wbeam, double BarDia, double TotalRebar, ref int Layer1, ref int Layer2, ref int Layer3)
        {
            // Splits TotalRebar into up to three rows, using the per-row capacity NL from NLayers
            // and the number of rows needed, NL2 = ceil(TotalR / NL). Results come back only
            // through the ref parameters. Any case not matched below leaves them as the caller set
            // them: zero bars, more than three rows, or NL of 0, where the division gives infinity
            // or NaN and the integer conversion throws into the empty catch.
            try
            {

                {
                    //layer wise bar number calculation

                    int TotalR = Convert.ToInt32(Math.Round(TotalRebar));

                    double Dia = BarDia;
                    double TopBarDia = 10;
                    double Cover = 40;
                    int NL = Convert.ToInt32(NLayers(Wbeam, Cover, TopBarDia, Convert.ToInt32(Math.Round(Dia))));
                    int NL2 = Convert.ToInt32(Math.Round(fe((double)TotalR / (double)NL, 0)));


                    // Every bar fits in one row.
                    if (NL2 == 1)
                    {

                        Layer1 = Convert.ToInt32(Math.Round(TotalRebar));
                        Layer2 = 0;
                        Layer3 = 0;

                    }
                    else if (NL2 == 2 && TotalR - NL == 1)
                    {
                        // Exactly one bar spills over a full row. The first row gives up one bar
                        // so the second row gets two, because both callers skip rows of a single
                        // bar. NL 5 and 6 bars give 4 and 2.
                        Layer1 = NL - 1;
                        Layer2 = Convert.ToInt32(Math.Round(Math.Max(TotalRebar - NL, 2)));
                        Layer3 = 0;
                    }
                    else if (NL2 == 2 && TotalR - NL > 1)
                    {
                        // Two or more bars spill over: a full first row and the remainder in the
                        // second. NL 5 and 8 bars give 5 and 3. NL2 of 2 always means TotalR
                        // exceeds NL, so these two branches cover that case.
                        Layer1 = NL;
                        Layer2 = Convert.ToInt32(Math.Round(Math.Max(TotalRebar - NL, 2)));
                        Layer3 = 0;
                    }
                    else if (NL2 == 3)
                    {
                        // Two full rows and the rest in a third row, raised to at least two bars.
                        // NL 5 and 11 bars give 5, 5 and 2, which is 12 bars in all.
                        Layer1 = NL;
                        Layer2 = NL;
                        Layer3 = Convert.ToInt32(Math.Round(Math.Max(TotalRebar - NL - NL, 2)));
                    }

                }
            }
            catch(Exception ex)
            {
            }
        }
        /// <summary>
        /// Rounds x up to i decimal places, so fe(1.2, 0) is 2; above it turns a bar ratio into a
        /// whole number of rows.
        /// </summary>
        private double fe(double x, int i)
        {
            {
                return (Math.Ceiling(x * Math.Pow(10, i)) / Math.Pow(10, i));
            }
        }
        /// <summary>
        /// Rounds x down to i decimal places, so ff(4.99, 0) is 4 and ff(−0.5, 0) is −1.
        /// </summary>
        private double ff(double x, int i)
        {
            {
                return (Math.Floor(x * Math.Pow(10, i)) / Math.Pow(10, i));
            }
        }
        #endregion

       /// <summary>
       /// Draws the stirrup as a closed polyline inset by Cover from the outline at (x, y) of size
       /// Column_Width by Column_Height. Each corner is cut back by MainRebar and turned into a
       /// bend, and a separate open hook is added at the top-left. The Start and End values move
       /// the left, right, bottom and top sides further inward, and the beam methods pass 0 for all
       /// four. Column_Scale and GlobalScale only set the hook leg length.
       /// </summary>
       public void Draw_Stirrup(double x, double y, double MainRebar, double Cover, double Column_Height, double Column_Width, double Column_Height_Start, double Column_Height_End, double Column_Width_Start, double Column_Width_End, int Column_Scale, string layerRebarName, int GlobalScale)
        {
            // Vpoints holds eight vertices and addsel holds four, both as x, y, z triples with z
            // left at 0.
            double[] Vpoints = new double[24];
            double[] addsel = new double[12];
            object appAuto;
            object doc;

            // Create Object
            try
            {
                try
                {
                    appAuto = System.Runtime.InteropServices.Marshal.GetActiveObject("AutoCAD.Application");
                    NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                }
                catch (Exception ex)
                {

                    appAuto = Interaction.CreateObject("AutoCAD.Application");
                    NewLateBinding.LateSet(appAuto, null, "Visible", new object[] { true }, null, null);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Canot start AutoCAD: " + ex.Message);
                return;
            }




            if (Operators.ConditionalCompareObjectGreater(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Count", new object[0], null, null, null), 0, false))
                doc = NewLateBinding.LateGet(appAuto, null, "ActiveDocument", new object[0], null, null, null);
            else
            {
                doc = NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Documents", new object[0], null, null, null), null, "Add", new object[] { "acad.dwt" }, null, null, null);
            }

            // Eight vertices run counterclockwise from the bottom edge. Each side stops MainRebar
            // short of the inset corner, so segments 1, 3, 5 and 7 are the diagonal cuts across
            // the corners. With x and y 0, width 0.3, height 0.5, Cover 0.04 and MainRebar 0.02,
            // the first two vertices are (0.06, 0.04) and (0.24, 0.04).
            Vpoints[0] = x + Cover + MainRebar + Column_Width_Start; Vpoints[1] = y + Cover + Column_Height_Start;
            Vpoints[3] = x - Cover - MainRebar + Column_Width - Column_Width_End; Vpoints[4] = y + Cover + Column_Height_Start;
            Vpoints[6] = x - Cover + Column_Width - Column_Width_End; Vpoints[7] = y + Cover + MainRebar + Column_Height_Start;
            Vpoints[9] = x - Cover + Column_Width - Column_Width_End; Vpoints[10] = y - Cover + Column_Height - MainRebar - Column_Height_End;
            Vpoints[12] = x - Cover - MainRebar + Column_Width - Column_Width_End; Vpoints[13] = y - Cover + Column_Height - Column_Height_End;
            Vpoints[15] = x + MainRebar + Cover + Column_Width_Start; Vpoints[16] = y - Cover + Column_Height - Column_Height_End;
            Vpoints[18] = x + Cover + Column_Width_Start; Vpoints[19] = y - Cover - MainRebar + Column_Height - Column_Height_End;
            Vpoints[21] = x + Cover + Column_Width_Start; Vpoints[22] = y + Cover + MainRebar + Column_Height_Start;




            object ary;

            ary = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Application", new object[0], null, null, null), null, "ActiveDocument", new object[0], null, null, null), null, "ModelSpace", new object[0], null, null, null), null, "AddPolyline", new object[] { Vpoints }, null, null, null);
            {
                var withBlock = ary;
                NewLateBinding.LateSet(withBlock, null, "Layer", new object[] { layerRebarName }, null, null);
                NewLateBinding.LateSet(withBlock, null, "Closed", new object[] { true }, null, null);
            }

            // A bulge is the tangent of a quarter of an arc's included angle, so tan(π/8) turns
            // each corner cut into a 90° arc of radius MainRebar. Segment 7 is the closing segment
            // from the last vertex back to the first.
            int i = 1;
            do
            {

                NewLateBinding.LateCall(ary, null, "SetBulge", new object[] { i, Math.Tan(Convert.ToDouble((0.7853981633974483 / 2))) }, null, null, null, true);
                i = i + 2;
            }
            while (i <= 7);



            // The hook's four vertices sit around the top-left bend centre (x + Cover + MainRebar,
            // y + Column_Height − Cover − MainRebar), with s = sin 45°. Vertices 1 and 2 lie at
            // that centre minus and plus (s·MainRebar, s·MainRebar). Vertices 0 and 3 are offset
            // from them by (s·L, −s·L), with L = 0.05·GlobalScale·Column_Scale, so both legs of
            // length L point diagonally into the section. With both scales 1, L is 0.05 and each
            // leg offset is about 0.035.
            addsel[0] = Convert.ToDouble(x + Cover + (MainRebar - Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar) + Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * (0.05 * GlobalScale * Column_Scale) + Column_Width_Start);
            addsel[1] = Convert.ToDouble(y - Cover - MainRebar + Column_Height - Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar - Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * (0.05 * GlobalScale * Column_Scale) - Column_Height_End);
            addsel[3] = Convert.ToDouble(x + Cover + (MainRebar - Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar) + Column_Width_Start);
            addsel[4] = Convert.ToDouble(y - Cover - MainRebar + Column_Height - Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar - Column_Height_End);
            addsel[6] = Convert.ToDouble(x + MainRebar + Cover + Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar + Column_Width_Start);
            addsel[7] = Convert.ToDouble(y - Cover + Column_Height - MainRebar + Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar - Column_Height_End);
            addsel[9] = Convert.ToDouble(x + MainRebar + Cover + Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar + Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * (0.05 * GlobalScale * Column_Scale) + Column_Width_Start);
            addsel[10] = Convert.ToDouble(y - Cover + Column_Height - MainRebar + Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * MainRebar - Convert.ToDouble(Math.Sin(Convert.ToDouble(ConvTRad(45)))) * (0.05 * GlobalScale * Column_Scale) - Column_Height_End);


            {
                // The hook is added to model space and put on the rebar layer but left open, so
                // its two legs stay free ends.
                var withBlock1 = NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(NewLateBinding.LateGet(appAuto, null, "Application", new object[0], null, null, null), null, "ActiveDocument", new object[0], null, null, null), null, "ModelSpace", new object[0], null, null, null), null, "AddPolyline", new object[] { addsel }, null, null, null);

                {
                    var withBlock2 = withBlock1;
                    NewLateBinding.LateSet(withBlock2, null, "Layer", new object[] { layerRebarName }, null, null);

                    {
                        var withBlock3 = withBlock2;
                        // tan(−π/4) is −1, and a bulge of −1 makes segment 1 a clockwise
                        // half-circle of diameter 2·MainRebar between the two inner vertices,
                        // joining the legs.
                        NewLateBinding.LateCall(withBlock3, null, "SetBulge", new object[] { 1, Math.Tan(-0.7853981633974483) }, null, null, null, true);
                    }
                }
            }
        }
        public object ConvTRad(double angle)
        {
            return angle * 3.141592653589793 / 180;
        }

    }
}
