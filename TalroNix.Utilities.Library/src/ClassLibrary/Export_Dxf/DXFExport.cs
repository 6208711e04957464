/*
 * Builds DXF drawings of reinforced concrete beam data, reading the project database through
 * SQLCommandLibrary and writing netDxf entities. BeamScheduleCadLevel, BeamScheduleCad and
 * BeamSectionCadDetail each ask for a save path, fill a new DxfDocument and save it. The first
 * draws one floor level in plan, with each beam as a line and rebar labels along it. The second
 * draws a schedule table for every saved beam, plus a row of cross-section panels above the table.
 * The third draws one panel from values the caller passes in. The panels come from BeamSectionCad,
 * which calls NewBeamCustom_DrawDxf once per left, mid and right section, and that in turn calls
 * DrawRebar once per bar. All text goes through the DrawText variants. The document and its layers
 * are created by the entry point and passed down, so they must exist before any helper is called.
 */
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.GraphicsData;
using TalroNix.CustomUILibrary.netDxf;
using TalroNix.CustomUILibrary.netDxf.Collections;
using TalroNix.CustomUILibrary.netDxf.Entities;
using TalroNix.CustomUILibrary.netDxf.Tables;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TalroNix.Utilities.Library.ClassLibrary.Export_Dxf
{
    /// <summary>
    /// Has no fields. Every method works only on the DxfDocument and Layer objects passed to it or
    /// built inside it, so calls share no state and can run in any order.
    /// </summary>
    public class DXFExport
    {
        /// <summary>
        /// Exports the beams of the currently selected floor level as a plan. It looks up the level
        /// number, collects the distinct beam marks on that level, and queries the design row of
        /// each mark. Each row gives a line between the beam's two nodes and three rotated labels
        /// at its left, middle and right parts. Any exception from the queries, mark parsing or
        /// drawing reaches the outer catch, which shows its message and saves nothing.
        /// </summary>
        public void BeamScheduleCadLevel()
        {
            try
            {
                // "Show All Level" means no single level is chosen. The method returns here before
                // any dialog opens or document is created.
                if (GraphicsStoredData.FloorLevelSelected == "Show All Level")
                {
                    MessageBox.Show("Please select a level to export");
                    return;
                }

                // Create new DXF document
                DxfDocument dxf = new DxfDocument();
                TextStyle style = new TextStyle("TalroNix", "Arial", FontStyle.Regular);
                // This method places only on the girders layer, for beam lines, and the text
                // layer, for labels. The numeric prefixes in the layer names set their sort order
                // in a CAD layer list.
                Layer layerTextName = dxf.Layers.Add(new Layer("1.TalroNix Text") { Color = AciColor.Yellow });
                Layer layerTableName = dxf.Layers.Add(new Layer("2.TalroNix Table") { Color = AciColor.FromCadIndex(149), Lineweight = Lineweight.W15 });
                Layer layerColumnName = dxf.Layers.Add(new Layer("3.TalroNix Column") { Color = AciColor.FromCadIndex(182), Lineweight = Lineweight.W20 });
                Layer layerRebarName = dxf.Layers.Add(new Layer("5.TalroNix Rebar") { Color = AciColor.FromCadIndex(10), Lineweight = Lineweight.W25 });
                Layer layerDimensionName = dxf.Layers.Add(new Layer("6.TalroNix Dimension") { Color = AciColor.FromCadIndex(251), Lineweight = Lineweight.W5 });
                Layer layerGirderName = dxf.Layers.Add(new Layer("7.TalroNix Girders") { Color = AciColor.FromCadIndex(6), Lineweight = Lineweight.W20 });

                // If the dialog is cancelled, SavedFile stays empty, but the drawing is still
                // built and passed to Save. Whatever Save does with that path is reported by the
                // catch around it.
                SaveFileDialog Save = new SaveFileDialog();
                string SavedFile = "";
                Save.DefaultExt = "*.dxf";
                Save.Filter = "TalroNix Draft Files|*.dxf";
                Save.RestoreDirectory = true;
                if (Save.ShowDialog() == DialogResult.OK)
                {
                    SavedFile = Save.FileName;
                }

                // Turns the selected level's display name into the LevelNo used by the member
                // tables. The name is bound as a parameter, not spliced into the SQL text.
                string SQL = "SELECT LevelNo FROM FEA_Levels WHERE LevelName = @LevelName";
                string LevelNo = new SQLCommandLibrary().StringScalar(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, SQL,
                    new Dictionary<string, object> { { "@LevelName", GraphicsStoredData.FloorLevelSelected } });

                // DISTINCT means a mark shared by several Beam members on the level is queried
                // once. Only rows with ElementType 'Beam' on this LevelNo are included.
                string MarkNameQuery = @"SELECT 
                                                DISTINCT fnMark.Mark 
                                            FROM 
                                                FEA_MemberAssign fa 
                                            JOIN 
                                                FEA_MemberMark fnMark ON fa.MemberNo = fnMark.MemberNo 
                                            WHERE 
                                                fa.ElementType = 'Beam' AND fa.LevelNo = @LevelNo;";

                DataTable result = new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, MarkNameQuery,
                    new Dictionary<string, object> { { "@LevelNo", LevelNo } });

                // Reads the Mark column as a string for each row. A level with no beams gives an
                // empty array, so no beam is drawn and an empty document is saved.
                string[] markList = result.AsEnumerable().Select(row => row.Field<string>("Mark")).ToArray();

                // Each mark must be a comma-separated list of integers, such as "12" or "12,13",
                // or int.Parse throws. The mark text itself is kept as it is, not the parsed
                // numbers.
                string[] markNameNumArray = markList.Select(name =>
                {
                    // A mark that is not a comma-separated list of integers throws here, and the
                    // outer catch then ends the whole export with a message.
                    int[] numbers = name.Split(',').Select(int.Parse).ToArray();
                    return numbers.Length == 1 ? name : name;
                }).ToArray();

                // Runs one database query per mark, so the cost of the export grows with the
                // number of beams on the level.
                for (int i = 0; i < markNameNumArray.Length; i++)
                {
                    // Each mark string is bound as @Member and compared with Data.Member in the
                    // design table.
                    string MarknameNum = markNameNumArray[i].ToString();
                    // NodeConnection is read as "start,end" and split at its first comma. When a
                    // rebar layer row is missing, the LEFT JOIN gives NULL, which IFNULL counts
                    // as 0 so the label is still formed.
                    string query = @"SELECT 
                                           Data.Member AS [Element],                                          
                                           'TB = ' || (IFNULL(Layer1Top.LeftSide, 0) + IFNULL(Layer2Top.LeftSide, 0) + IFNULL(Layer3Top.LeftSide, 0)) || ' - ' || Data.MainRebar ||'Ø' AS [Left],
                                           'TB = ' || (IFNULL(Layer1Top.MidSide, 0) + IFNULL(Layer2Top.MidSide, 0) + IFNULL(Layer3Top.MidSide, 0)) || ' - ' || Data.MainRebar ||'Ø' AS [Mid],
                                           'TB = ' || (IFNULL(Layer1Top.RightSide, 0) + IFNULL(Layer2Top.RightSide, 0) + IFNULL(Layer3Top.RightSide, 0)) || ' - ' || Data.MainRebar ||'Ø' AS [Right],
                                           'BB = ' ||  (IFNULL(Layer1Bot.LeftSide, 0) + IFNULL(Layer2Bot.LeftSide, 0) + IFNULL(Layer3Bot.LeftSide, 0)) || ' - ' || Data.MainRebar ||'Ø' AS [Left],
                                           'BB = ' ||  (IFNULL(Layer1Bot.MidSide, 0) + IFNULL(Layer2Bot.MidSide, 0) + IFNULL(Layer3Bot.MidSide, 0)) || ' - ' || Data.MainRebar ||'Ø' AS [Mid],
                                           'BB = ' ||  (IFNULL(Layer1Bot.RightSide, 0) + IFNULL(Layer2Bot.RightSide, 0) + IFNULL(Layer3Bot.RightSide, 0)) || ' - ' || Data.MainRebar ||'Ø' AS [Right],     
                                           fnStart.X_Coordinate AS NearX, fnStart.Y_Coordinate AS NearY, 
                                           fnEnd.X_Coordinate AS FarX, fnEnd.Y_Coordinate AS FarY     
                                        FROM 
                                           Beam_TempSaveDesign AS Data  
                                        JOIN 
                                           FEA_Sections AS Section ON Data.SectionProperties = Section.SectionNo
                                        LEFT JOIN
                                           FEA_MemberAssign AS MemberAssign ON Data.Member = MemberAssign.MemberNo
                                        LEFT JOIN 
                                           Beam_TempRebarLayer AS Layer1Top ON Data.Member = Layer1Top.Mark AND Layer1Top.LayerLocation = 'TopLayer1'
                                        LEFT JOIN 
                                           Beam_TempRebarLayer AS Layer2Top ON Data.Member = Layer2Top.Mark AND Layer2Top.LayerLocation = 'TopLayer2'
                                        LEFT JOIN 
                                           Beam_TempRebarLayer AS Layer3Top ON Data.Member = Layer3Top.Mark AND Layer3Top.LayerLocation = 'TopLayer3'
                                        LEFT JOIN 
                                           Beam_TempRebarLayer AS Layer1Bot ON Data.Member = Layer1Bot.Mark AND Layer1Bot.LayerLocation = 'BottomLayer1'
                                        LEFT JOIN 
                                           Beam_TempRebarLayer AS Layer2Bot ON Data.Member = Layer2Bot.Mark AND Layer2Bot.LayerLocation = 'BottomLayer2'
                                        LEFT JOIN 
                                           Beam_TempRebarLayer AS Layer3Bot ON Data.Member = Layer3Bot.Mark AND Layer3Bot.LayerLocation = 'BottomLayer3'                           
                                        LEFT JOIN 
                                           FEA_Nodes fnStart ON SUBSTR(NodeConnection, 1, INSTR(Data.NodeConnection, ',') - 1) = fnStart.Node 
                                        JOIN 
                                           FEA_Nodes fnEnd ON SUBSTR(NodeConnection, INSTR(Data.NodeConnection, ',') + 1) = fnEnd.Node 
                                        WHERE
                                           Data.Member = @Member";
                    // NodeConnection "12,15" gives INSTR = 3, so the start node is SUBSTR(...,1,2)
                    // = "12" and the end node is the text after the comma, "15". A missing start
                    // node still returns the row with null NearX and NearY. A missing end node
                    // drops the row, because that join is an inner join.
                    DataTable dataTable = new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query,
                        new Dictionary<string, object> { { "@Member", MarknameNum } });

                    // Each row is one member span, with its label texts and its two end
                    // coordinates.
                    foreach (DataRow row in dataTable.Rows)
                    {

                        // Convert values to the appropriate type if needed
                        string Element = row[0].ToString();

                        // The SQL aliases repeat ([Left], [Mid], [Right] twice), so values are
                        // read by position. Columns 1 to 3 are the top-bar labels and columns 4 to
                        // 6 the bottom-bar labels, for the left, middle and right parts in that
                        // order.
                        string Left = row[1].ToString();
                        string Mid = row[2].ToString();
                        string Right = row[3].ToString();
                        string Left1 = row[4].ToString();
                        string Mid1 = row[5].ToString();
                        string Right1 = row[6].ToString();

                        // A null coordinate, for example from the left join on the start node,
                        // becomes 0 through ConvertToDouble and does not throw.
                        double NearX = ConvertToDouble(row[7]);
                        double NearY = ConvertToDouble(row[8]);
                        double FarX = ConvertToDouble(row[9]);
                        double FarY = ConvertToDouble(row[10]);

                        // The coordinates are narrowed to float so that OpenTK's Lerp can be used.
                        // Very large or very precise coordinates lose digits at this step.
                        OpenTK.Vector2 Nearvector = new OpenTK.Vector2((float)NearX, (float)NearY);
                        OpenTK.Vector2 Farvector = new OpenTK.Vector2((float)FarX, (float)FarY);

                        // The fractions 1/6, 1/2 and 5/6 are the centres of the span's three equal
                        // thirds. For a beam from (0,0) to (6000,0) the label points are x = 1000,
                        // 3000 and 5000, which become 1, 3 and 5 after the division by 1000 below.
                        OpenTK.Vector2 firstThird = OpenTK.Vector2.Lerp(Nearvector, Farvector, 1 / 6f);
                        OpenTK.Vector2 secondThird = OpenTK.Vector2.Lerp(Nearvector, Farvector, 1 / 2f);
                        OpenTK.Vector2 thirdThird = OpenTK.Vector2.Lerp(Nearvector, Farvector, 5 / 6f);

                        // The labels are rotated to follow the beam's direction. A beam drawn from
                        // far to near, such as (1000,0) to (0,0), gets 180 degrees, so its text is
                        // flipped compared with the opposite direction.
                        double rotationAngle = CalculateAngle(NearX, NearY, FarX, FarY);

                        // Draw line
                        Line Girder = new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(Nearvector.X) / 1000, Convert.ToDouble(Nearvector.Y) / 1000), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(Farvector.X) / 1000, Convert.ToDouble(Farvector.Y) / 1000)) { Layer = layerGirderName };
                        // The girder line built just above divides the node coordinates by 1000,
                        // the same scale as the label points. This keeps each label on its beam
                        // line.
                        dxf.Entities.Add(Girder);

                        // The top and bottom labels of each part are joined with two spaces into
                        // one text, for example "TB = 3 - 16Ø  BB = 2 - 16Ø".
                        TalroNix.CustomUILibrary.netDxf.Vector2 vectorLoc = new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(firstThird.X) / 1000, Convert.ToDouble(firstThird.Y) / 1000);
                        // Nine arguments select the DrawText overload with a fixed box width:
                        // height 0.05 and width 0.5. Colour 2 leaves the text's colour unset.
                        DrawText(dxf, Left + "  " + Left1, vectorLoc, 0.05, 0.5, rotationAngle, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
                        vectorLoc = new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(secondThird.X) / 1000, Convert.ToDouble(secondThird.Y) / 1000);
                        DrawText(dxf, Mid + "  " + Mid1, vectorLoc, 0.05, 0.5, rotationAngle, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
                        vectorLoc = new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(thirdThird.X) / 1000, Convert.ToDouble(thirdThird.Y) / 1000);
                        DrawText(dxf, Right + "  " + Right1, vectorLoc, 0.05, 0.5, rotationAngle, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
                    }
                }

                // DXF save handling
                try
                {
                    // The document is saved once, after every mark has been drawn, so a failure
                    // during drawing means no file is written.
                    dxf.Save(SavedFile);
                    MessageBox.Show("DXF file exported successfully!");
                }
                catch (Exception ex)
                {
                    // Save errors, such as an empty path or a locked file, are reported here, and
                    // the method then ends normally.
                    MessageBox.Show("Error exporting DXF file: " + ex.Message);
                }
            }
            catch (Exception ex)
            {
                // Failures before saving end up here, including a mark that cannot be parsed, a
                // failed query or a drawing error. The message uses the same wording as a save
                // error.
                MessageBox.Show("Error exporting DXF file: " + ex.Message);
            }
        }
        /// <summary>
        /// Exports a schedule of every beam in Beam_SaveDesign, with no level filter. One table is
        /// drawn with a row per beam, and below it each row is filled cell by cell through the
        /// local DrawtheText. A cross-section panel for each beam is placed side by side above the
        /// table. This method has no outer try, so an exception from the query or from parsing a
        /// size reaches the caller.
        /// </summary>
        public void BeamScheduleCad()
        {
            // Same dialog handling as the level export: a cancelled dialog leaves SavedFile empty,
            // the drawing is still built, and the save failure is caught at the end.
            SaveFileDialog Save = new SaveFileDialog();
            string SavedFile = "";
            Save.DefaultExt = "*.dxf";
            Save.Filter = "TalroNix Draft Files|*.dxf";
            Save.RestoreDirectory = true;
            if (Save.ShowDialog() == DialogResult.OK)
            {
                SavedFile = Save.FileName;
            }

            // Column order is fixed and read by index below. 0 is the mark; 1 and 2 are width and
            // height with "mm" added; 3 to 8 are top and bottom labels for left, mid and right; 9
            // is the stirrup mark; 10 the web bar; 11 the main rebar size; 12 to 29 the raw bar
            // counts per layer. Missing layer rows count as 0 in the labels through IFNULL.
            string SQL = $@"SELECT 
                                        Data.Mark,
                                
                                        Section.Width || 'mm',
                                        Section.Height || 'mm', 
                   
                                        (IFNULL(Layer1Top.LeftSide, 0) + IFNULL(Layer2Top.LeftSide, 0) + IFNULL(Layer3Top.LeftSide, 0)) || ' - ' || Data.MainRebar ||'mm Ø' AS [Left],
                                        (IFNULL(Layer1Bot.LeftSide, 0) + IFNULL(Layer2Bot.LeftSide, 0) + IFNULL(Layer3Bot.LeftSide, 0)) || ' - ' || Data.MainRebar ||'mm Ø' AS [Left],

                                        (IFNULL(Layer1Top.MidSide, 0) + IFNULL(Layer2Top.MidSide, 0) + IFNULL(Layer3Top.MidSide, 0)) || ' - ' || Data.MainRebar ||'mm Ø' AS [Mid],
                                        (IFNULL(Layer1Bot.MidSide, 0) + IFNULL(Layer2Bot.MidSide, 0) + IFNULL(Layer3Bot.MidSide, 0)) || ' - ' || Data.MainRebar ||'mm Ø' AS [Mid],

                                        (IFNULL(Layer1Top.RightSide, 0) + IFNULL(Layer2Top.RightSide, 0) + IFNULL(Layer3Top.RightSide, 0)) || ' - ' || Data.MainRebar ||'mm Ø' AS [Right],                                               
                                        (IFNULL(Layer1Bot.RightSide, 0) + IFNULL(Layer2Bot.RightSide, 0) + IFNULL(Layer3Bot.RightSide, 0)) || ' - ' || Data.MainRebar ||'mm Ø' AS [Right],

                                        Data.StirrupMark,
                                        Data.WebBar,

                                        Data.MainRebar,

                                        Layer1Top.LeftSide, Layer2Top.LeftSide, Layer3Top.LeftSide,
                                        Layer1Bot.LeftSide, Layer2Bot.LeftSide, Layer3Bot.LeftSide,

                                        Layer1Top.MidSide, Layer2Top.MidSide, Layer3Top.MidSide,
                                        Layer1Bot.MidSide, Layer2Bot.MidSide, Layer3Bot.MidSide,

                                        Layer1Top.RightSide, Layer2Top.RightSide, Layer3Top.RightSide,
                                        Layer1Bot.RightSide, Layer2Bot.RightSide, Layer3Bot.RightSide

                                    FROM 
                                       Beam_SaveDesign AS Data  
                                    JOIN 
                                       FEA_Sections AS Section ON Data.SectionProperties = Section.SectionNo
                                    LEFT JOIN
                                       FEA_MemberAssign AS MemberAssign ON Data.Mark = MemberAssign.MemberNo
                                    LEFT JOIN 
                                       Beam_RebarLayer AS Layer1Top ON Data.Mark = Layer1Top.Mark AND Layer1Top.LayerLocation = 'TopLayer1'
                                    LEFT JOIN 
                                       Beam_RebarLayer AS Layer2Top ON Data.Mark = Layer2Top.Mark AND Layer2Top.LayerLocation = 'TopLayer2'
                                    LEFT JOIN 
                                       Beam_RebarLayer AS Layer3Top ON Data.Mark = Layer3Top.Mark AND Layer3Top.LayerLocation = 'TopLayer3'
                                    LEFT JOIN 
                                       Beam_RebarLayer AS Layer1Bot ON Data.Mark = Layer1Bot.Mark AND Layer1Bot.LayerLocation = 'BottomLayer1'
                                    LEFT JOIN 
                                       Beam_RebarLayer AS Layer2Bot ON Data.Mark = Layer2Bot.Mark AND Layer2Bot.LayerLocation = 'BottomLayer2'
                                    LEFT JOIN 
                                       Beam_RebarLayer AS Layer3Bot ON Data.Mark = Layer3Bot.Mark AND Layer3Bot.LayerLocation = 'BottomLayer3'";

            // The style and text layer created here are captured by the local DrawtheText, so they
            // must be set before that function first runs.
            DxfDocument dxf = new DxfDocument();
            TextStyle style = new TextStyle("TalroNix", "Arial", FontStyle.Regular);
            Layer layerTextName = dxf.Layers.Add(new Layer("1.TalroNix Text") { Color = AciColor.Yellow });
            Layer layerTableName = dxf.Layers.Add(new Layer("2.TalroNix Table") { Color = AciColor.FromCadIndex(149), Lineweight = Lineweight.W15 });
            Layer layerRebarName = dxf.Layers.Add(new Layer("5.TalroNix Rebar") { Color = AciColor.FromCadIndex(10), Lineweight = Lineweight.W25 });
            Layer layerGirderName = dxf.Layers.Add(new Layer("7.TalroNix Girders") { Color = AciColor.FromCadIndex(6), Lineweight = Lineweight.W20 });

            // The query has no parameters and reads the whole design table.
            DataTable result = new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, SQL);

            // The same count sizes the table grid in DrawBeamTable and bounds the fill loop, so
            // every table row gets exactly one beam.
            int CountedRows = result.Rows.Count;

            // The table origin (0,0) is passed by reference to DrawBeamTable and later read by
            // DrawtheText. DrawBeamTable does not change it, so the grid and its text share one
            // origin.
            double x = 0;
            double y = 0;

            // The grid and header text are drawn first. The loop below only adds cell values at
            // positions that match this grid.
            DrawBeamTable(dxf, layerTextName, layerTableName, CountedRows, ref x, ref y);

            // Hcounter moves each beam one table row down. xSection moves each section panel to
            // the right.
            double Hcounter = 0;
            double xSection = 0;

            for (int i = 0; i < CountedRows; i++)
            {
                // Rows are 1 unit tall, so an offset of 0.5 centres single-line values in their
                // row.
                double yFixed = 0.5;
                // Beam Number

                string MarkName = result.Rows[i][0].ToString();
                // Column centres match the table's column boundaries: mark 1.25 (0 to 2.5), width
                // 3.5 (2.5 to 4.5) and depth 5.5 (4.5 to 6.5).
                DrawtheText(1.25, yFixed, Hcounter, MarkName, 0.2, 2);

                // Beam section
                string Width = result.Rows[i][1].ToString();
                DrawtheText(3.5, yFixed, Hcounter, Width, 0.2, 2);
                string Depth = result.Rows[i][2].ToString();
                DrawtheText(5.5, yFixed, Hcounter, Depth, 0.2, 2);

                // Longitudinal Reinforcements
                string Left = result.Rows[i][3].ToString();
                // Each longitudinal cell is split in half by a line. Top-bar labels go at 0.25, in
                // the upper half next to "TOP BARS", and bottom-bar labels go at 0.75, in the
                // lower half.
                DrawtheText(9.5, 0.25, Hcounter, Left, 0.2, 2);
                Left = result.Rows[i][4].ToString();
                DrawtheText(9.5, 0.75, Hcounter, Left, 0.2, 2);

                string Mid = result.Rows[i][5].ToString();
                DrawtheText(11.5, 0.25, Hcounter, Mid, 0.2, 2);
                Mid = result.Rows[i][6].ToString();
                DrawtheText(11.5, 0.75, Hcounter, Mid, 0.2, 2);

                string Right = result.Rows[i][7].ToString();
                DrawtheText(13.5, 0.25, Hcounter, Right, 0.2, 2);
                Right = result.Rows[i][8].ToString();
                DrawtheText(13.5, 0.75, Hcounter, Right, 0.2, 2);

                // Stirrup
                string StirrupMark = result.Rows[i][9].ToString();
                // The stirrup column runs from 16.5 to 26.5 and its centre is 21.5. Colour index 1
                // is set directly here, unlike the index 2 used for the other cells.
                DrawtheText(21.5, 0.5, Hcounter, StirrupMark, 0.2, 1);

                // Web bar
                string WebBar = result.Rows[i][10].ToString();
                // The web-bar column runs from 14.5 to 16.5 and its centre is 15.5.
                DrawtheText(15.5, 0.5, Hcounter, WebBar, 0.2, 1);

                // Variable for Beam Section

                double BeamWidth = Convert.ToDouble(Width.Substring(0, Width.Length - 2));
                // Both sizes drop their last two characters, the "mm" added in the SQL, so "300mm"
                // becomes 300. A value shorter than two characters would make Substring throw.
                double BeamHeight = Convert.ToDouble(Depth.Substring(0, Depth.Length - 2));

                // Variable Mainbar
                double Mainbar = Convert.ToDouble(result.Rows[i][11]);

                // Left Support
                double TL1 = ConvertToDouble(result.Rows[i][12]);
                // Columns 12 to 29 come in groups of six for left, mid and right in that order.
                // Each group holds top layers 1 to 3 and then bottom layers 1 to 3, and a missing
                // layer row reads as 0 bars.
                double TL2 = ConvertToDouble(result.Rows[i][13]);
                double TL3 = ConvertToDouble(result.Rows[i][14]);
                double BL1 = ConvertToDouble(result.Rows[i][15]);
                double BL2 = ConvertToDouble(result.Rows[i][16]);
                double BL3 = ConvertToDouble(result.Rows[i][17]);

                // Mid Support
                double TM1 = ConvertToDouble(result.Rows[i][18]);
                double TM2 = ConvertToDouble(result.Rows[i][19]);
                double TM3 = ConvertToDouble(result.Rows[i][20]);
                double BM1 = ConvertToDouble(result.Rows[i][21]);
                double BM2 = ConvertToDouble(result.Rows[i][22]);
                double BM3 = ConvertToDouble(result.Rows[i][23]);

                // Right Support
                double TR1 = ConvertToDouble(result.Rows[i][24]);
                double TR2 = ConvertToDouble(result.Rows[i][25]);
                double TR3 = ConvertToDouble(result.Rows[i][26]);
                double BR1 = ConvertToDouble(result.Rows[i][27]);
                double BR2 = ConvertToDouble(result.Rows[i][28]);
                double BR3 = ConvertToDouble(result.Rows[i][29]);

                // Draw Beam Section                             
                BeamSectionCad(dxf, layerTextName, layerTableName, layerRebarName, layerGirderName, xSection + 0.3, 0, MarkName,
                 BeamWidth, BeamHeight, Mainbar, StirrupMark, WebBar,
                 TL1, TL2, TL3, BL1, BL2, BL3, TM1, TM2, TM3, BM1, BM2, BM3, TR1, TR2, TR3, BR1, BR2, BR3);

                // Each panel is 2.8333 wide, from x - 0.3 to x + 2.5333. With a step of 3.5 and
                // the +0.3 offset, panel i spans 3.5i to 3.5i + 2.8333, which leaves a gap of
                // 0.6667 between panels.
                xSection += 3.5;
                Hcounter = Hcounter + 1.0;
            }

            // DXF save handling
            try
            {
                // Every row is drawn before a single save. A cancelled dialog or a locked file is
                // reported by the message below.
                dxf.Save(SavedFile);
                MessageBox.Show("DXF file exported successfully!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error exporting DXF file: " + ex.Message);
            }

            // Places one centred text cell in the schedule. It uses the captured x, y, dxf, style
            // and layerTextName, so it only works inside this method after those are set. Any
            // exception while building or adding the text is swallowed, and that cell is left
            // empty.
            void DrawtheText(double xFixed, double yFixed, double ySpacing, string textString, double TextHeight, int ColorNumber)
            {
                try
                {
                    // Subtracting 7 uses the same origin as DrawBeamTable. For example, Hcounter 2
                    // with an offset of 0.25 gives y = -7 - 2 - 0.25 = -9.25, which is the upper
                    // half of the third data row (-9 to -10).
                    double yFixed1 = y - 7;
                    TalroNix.CustomUILibrary.netDxf.Vector2 vector = new TalroNix.CustomUILibrary.netDxf.Vector2(x + xFixed, yFixed1 - ySpacing - yFixed);
                    // The box width is character count times height, so "300mm" at height 0.2 gets
                    // 1.0. The colour index is always applied here, so index 2 sets colour 2,
                    // unlike DrawText where 2 leaves the colour unset.
                    MText text = new MText(textString, vector, TextHeight)
                    {
                        Layer = layerTextName,
                        AttachmentPoint = MTextAttachmentPoint.MiddleCenter,
                        Rotation = 0,
                        Style = style,
                        Color = AciColor.FromCadIndex((short)ColorNumber),
                        RectangleWidth = textString.Count() * TextHeight
                    };
                    dxf.Entities.Add(text);
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Draws one beam's three cross-sections and its data panel from values the caller passes
        /// in, instead of reading the database, and saves the result to a chosen file. The
        /// parameters follow the same order as BeamSectionCad: top layers 1 to 3 and bottom layers
        /// 1 to 3 for left, then mid, then right.
        /// </summary>
        public void BeamSectionCadDetail(string MarkValue, double Widthmm, double Depthmm, double MainRebar,
            string StringSirrupValue, string StringWebBarValue,
             double L1T_L, double L2T_L, double L3T_L, double L1B_L, double L2B_L, double L3B_L,
             double L1T_M, double L2T_M, double L3T_M, double L1B_M, double L2B_M, double L3B_M,
             double L1T_R, double L2T_R, double L3T_R, double L1B_R, double L2B_R, double L3B_R)
        {
            SaveFileDialog Save = new SaveFileDialog();
            string SavedFile = "";
            Save.DefaultExt = "*.dxf";
            Save.Filter = "TalroNix Draft Files|*.dxf";
            Save.RestoreDirectory = true;
            if (Save.ShowDialog() == DialogResult.OK)
            {
                SavedFile = Save.FileName;
            }

            // Only the four layers that BeamSectionCad draws on are created here.
            DxfDocument dxf = new DxfDocument();
            Layer layerTextName = dxf.Layers.Add(new Layer("1.TalroNix Text") { Color = AciColor.Yellow });
            Layer layerTableName = dxf.Layers.Add(new Layer("2.TalroNix Table") { Color = AciColor.FromCadIndex(149), Lineweight = Lineweight.W15 });
            Layer layerRebarName = dxf.Layers.Add(new Layer("5.TalroNix Rebar") { Color = AciColor.FromCadIndex(10), Lineweight = Lineweight.W25 });
            Layer layerGirderName = dxf.Layers.Add(new Layer("7.TalroNix Girders") { Color = AciColor.FromCadIndex(6), Lineweight = Lineweight.W20 });

            // The panel is drawn at the origin. This also keeps y at 0, which the bar heights in
            // NewBeamCustom_DrawDxf depend on.
            BeamSectionCad(dxf, layerTextName, layerTableName, layerRebarName, layerGirderName, 0, 0, MarkValue,
                   Widthmm, Depthmm, MainRebar, StringSirrupValue, StringWebBarValue,
                   L1T_L, L2T_L, L3T_L, L1B_L, L2B_L, L3B_L, L1T_M, L2T_M, L3T_M, L1B_M, L2B_M, L3B_M, L1T_R, L2T_R, L3T_R, L1B_R, L2B_R, L3B_R);

            try
            {
                dxf.Save(SavedFile);
                MessageBox.Show("DXF file exported successfully!");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error exporting DXF file: " + ex.Message);
            }

        }
        /// <summary>
        /// Draws the empty schedule grid, its header texts and the TOP BARS and BOTTOM BARS row
        /// labels for RowNum beams. It only reads x and y; the ref parameters are never assigned.
        /// Row k of the body runs from yFixed - k to yFixed - k - 1, which is the layout
        /// DrawtheText in BeamScheduleCad fills.
        /// </summary>
        public void DrawBeamTable(DxfDocument dxf, Layer layerTextName, Layer layerTableName, int RowNum, ref double x, ref double y)
        {
            // Draw table

            double yFixed = y - 7;

            // Top border of the header, 1.75 above the first body line and spanning the full table
            // width of 28.25.
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 28.25), Convert.ToDouble(yFixed + 1.75))) { Layer = layerTableName });

            // These lines close the "BEAM SECTION" (2.5 to 6.5) and "LONGITUDINAL REINFORCEMENTS"
            // (8.5 to 14.5) group headers at yFixed + 1. Below them are the sub-headers.
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 2.5), Convert.ToDouble(yFixed + 1)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 6.5), Convert.ToDouble(yFixed + 1))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 8.5), Convert.ToDouble(yFixed + 1)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 14.5), Convert.ToDouble(yFixed + 1))) { Layer = layerTableName });

            // The vertical lines run from the top border down to yFixed - RowNum. For RowNum 3 and
            // y 0 that is from -5.25 to -10.
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 2.5), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 2.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            // Lines at 4.5, 10.5 and 12.5 begin at yFixed + 1 so that they split only the
            // sub-headers under a group heading, not the group heading itself.
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 4.5), Convert.ToDouble(yFixed + 1)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 4.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 6.5), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 6.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 8.5), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 8.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 10.5), Convert.ToDouble(yFixed + 1)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 10.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 12.5), Convert.ToDouble(yFixed + 1)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 12.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 14.5), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 14.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 16.5), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 16.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 26.5), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 26.5), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });
            dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 28.25), Convert.ToDouble(yFixed + 1.75)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 28.25), Convert.ToDouble(yFixed - RowNum))) { Layer = layerTableName });

            // RowNum + 1 rules bound RowNum rows. For RowNum 3 they sit at yFixed, -1, -2 and -3,
            // and the first one is the header's bottom edge.
            int LoopNumber = 0;
            for (int i = 0; i < RowNum + 1; i++)
            {
                dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x), Convert.ToDouble(yFixed - LoopNumber)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 28.25), Convert.ToDouble(yFixed - LoopNumber))) { Layer = layerTableName });
                LoopNumber += 1;
            }

            LoopNumber = 0;
            // The half-row rules span only the bar-location and longitudinal columns (6.5 to
            // 14.5), where each beam has a top and a bottom line.
            for (int i = 0; i < RowNum; i++)
            {
                dxf.Entities.Add(new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 6.5), Convert.ToDouble(yFixed - 0.5 - LoopNumber)), new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 14.5), Convert.ToDouble(yFixed - 0.5 - LoopNumber))) { Layer = layerTableName });
                LoopNumber += 1;
            }

            // The title sits 0.75 above the top border, centred on the table's width (28.25 / 2 =
            // 14.125).
            DrawText(dxf, "SCHEDULE OF REINFORCED CONCRETE BEAMS", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 14.125), Convert.ToDouble(yFixed + 2.5)), 0.6, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);

            // Header texts are centred on their column's midpoint. Two-line headings are stacked
            // with separate DrawText calls at 0.628 and 0.328 above yFixed.
            DrawText(dxf, "MARK", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 1.25), Convert.ToDouble(yFixed + 0.875)), 0.3, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "BEAM SECTION", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 4.5), Convert.ToDouble(yFixed + 1.375)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "WIDTH", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 3.5), Convert.ToDouble(yFixed + 0.628)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "(B)", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 3.5), Convert.ToDouble(yFixed + 0.328)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "DEPTH", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 5.5), Convert.ToDouble(yFixed + 0.628)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "(L)", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 5.5), Convert.ToDouble(yFixed + 0.328)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "BAR Ø", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 7.5), Convert.ToDouble(yFixed + 1.025)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "LOCATION", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 7.5), Convert.ToDouble(yFixed + 0.725)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "LONGITUDINAL REINFORCEMENTS", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 11.5), Convert.ToDouble(yFixed + 1.375)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "LEFT END", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 9.5), Convert.ToDouble(yFixed + 0.628)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "SECTION", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 9.5), Convert.ToDouble(yFixed + 0.328)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "MIDSPAN", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 11.5), Convert.ToDouble(yFixed + 0.628)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "SECTION", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 11.5), Convert.ToDouble(yFixed + 0.328)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "RIGHT END", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 13.5), Convert.ToDouble(yFixed + 0.628)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "SECTION", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 13.5), Convert.ToDouble(yFixed + 0.328)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "WEB", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 15.5), Convert.ToDouble(yFixed + 1.2)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "BARS", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 15.5), Convert.ToDouble(yFixed + 0.850)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "EACH FACE", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 15.5), Convert.ToDouble(yFixed + 0.55)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "STIRRUPS", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 21.5), Convert.ToDouble(yFixed + 0.875)), 0.3, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, "REMARKS", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 27.375), Convert.ToDouble(yFixed + 0.875)), 0.2, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);

            LoopNumber = 0;
            // Each body row gets fixed TOP BARS and BOTTOM BARS labels at its 0.25 and 0.75 depth,
            // matching where BeamScheduleCad writes the top and bottom labels.
            for (int i = 0; i < RowNum; i++)
            {
                DrawText(dxf, "TOP BARS", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 7.5), Convert.ToDouble(yFixed - LoopNumber - 0.25)), 0.175, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
                DrawText(dxf, "BOTTOM BARS", new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(x + 7.5), Convert.ToDouble(yFixed - LoopNumber - 0.75)), 0.175, 0, 2, layerTextName, MTextAttachmentPoint.MiddleCenter);
                LoopNumber += 1;
            }
        }
        /// <summary>
        /// Draws one beam's panel with its origin at (x, y). Three section drawings sit in the
        /// columns centred at x + 0.8667, 1.5333 and 2.2, above a small table of size, top bars,
        /// bottom bars, web bars and stirrups. Widthmm and Depthmm are in millimetres and are
        /// divided by 1000 for drawing. Bar counts are doubles and are summed for the text.
        /// </summary>
        public void BeamSectionCad(DxfDocument dxf, Layer layerTextName, Layer layerTableName, Layer layerRebarName, Layer layerGirderName, double x, double y, string MarkValue,
             double Widthmm, double Depthmm, double MainRebar, string StringSirrupValue, string StringWebBarValue,
             double L1T_L, double L2T_L, double L3T_L, double L1B_L, double L2B_L, double L3B_L,
             double L1T_M, double L2T_M, double L3T_M, double L1B_M, double L2B_M, double L3B_M,
             double L1T_R, double L2T_R, double L3T_R, double L1B_R, double L2B_R, double L3B_R)
        {
            // Each section is centred on its column by moving left by half the width. For a 300 mm
            // beam, X1 = x + 0.8667 - 0.15 = x + 0.7167.
            double X1 = x + 0.8667 - ((Widthmm / 1000) / 2);
            double Y1 = y;

            // Left beam Section 1

            NewBeamCustom_DrawDxf(dxf, layerTextName, layerGirderName, layerRebarName, X1, Y1,
                  L1T_L, L2T_L, L3T_L,
                  L1B_L, L2B_L, L3B_L,
                  "LEFT SUPPORT", MainRebar,
                  Widthmm / 1000, Depthmm / 1000);

            // The mid column's centre is 1.5333, halfway between its boundaries at 1.2 and 1.8667.
            double Xmid = x + 1.5333 - ((Widthmm / 1000) / 2);
            double Ymid = y + 0;

            // Mid beam Section 2
            NewBeamCustom_DrawDxf(dxf, layerTextName, layerGirderName, layerRebarName, Xmid, Ymid,
              L1T_M, L2T_M, L3T_M,
              L1B_M, L2B_M, L3B_M,
              "MID SUPPORT", MainRebar,
              Widthmm / 1000, Depthmm / 1000);

            double Xright = x + 2.2 - ((Widthmm / 1000) / 2);
            double Yright = y + 0;

            // Right beam Section 3
            NewBeamCustom_DrawDxf(dxf, layerTextName, layerGirderName, layerRebarName, Xright, Yright,
             L1T_R, L2T_R, L3T_R,
             L1B_R, L2B_R, L3B_R,
             "RIGHT SUPPORT", MainRebar,
             Widthmm / 1000, Depthmm / 1000);

            // The mark sits in the label column (x - 0.3 to x + 0.5333, centre 0.1167) above the
            // table rows. Colour 200 makes DrawText set the text to ByLayer.
            DrawText(dxf, MarkValue, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.1167, y + 0.2), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);

            DrawText(dxf, "SIZE (MM)", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.1167, y - 0.2167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            // The size prints as typed-in doubles, for example "300×500". The same text goes in
            // each of the three columns.
            DrawText(dxf, Widthmm + "×" + Depthmm, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.8667, y - 0.2167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, Widthmm + "×" + Depthmm, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.5333, y - 0.2167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, Widthmm + "×" + Depthmm, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.2, y - 0.2167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);

            DrawText(dxf, "TOP BARS", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.1167, y - 0.3833), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            // Layer counts are summed before printing, so 2 + 1 + 0 gives "3 - 16mm ∅" for a 16 mm
            // main bar.
            DrawText(dxf, (L1T_L + L2T_L + L3T_L) + " - " + MainRebar + "mm ∅", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.8667, y - 0.3833), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, (L1T_M + L2T_M + L3T_M) + " - " + MainRebar + "mm ∅", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.5333, y - 0.3833), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, (L1T_R + L2T_R + L3T_R) + " - " + MainRebar + "mm ∅", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.2, y - 0.3833), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);

            DrawText(dxf, "BOTTOM BARS", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.1167, y - 0.55), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, (L1B_L + L2B_L + L3B_L) + " - " + MainRebar + "mm ∅", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.8667, y - 0.55), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, (L1B_M + L2B_M + L3B_M) + " - " + MainRebar + "mm ∅", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.5333, y - 0.55), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, (L1B_R + L2B_R + L3B_R) + " - " + MainRebar + "mm ∅", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.2, y - 0.55), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);

            DrawText(dxf, "WEB BARS", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.1167, y - 0.7167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, StringWebBarValue, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.8667, y - 0.7167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, StringWebBarValue, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.5333, y - 0.7167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            DrawText(dxf, StringWebBarValue, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.2, y - 0.7167), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);

            DrawText(dxf, "STIRRUPS", new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.1167, y - 0.95), 0.0667, 0, 200, layerTextName, MTextAttachmentPoint.MiddleCenter);
            // The stirrup text uses a top-left anchor at x + 0.6 and a fixed width of 2, so it
            // runs across the merged stirrup cell. The column lines at 1.2 and 1.8667 stop at y -
            // 0.8 and do not cross this row.
            CustomWidthDrawText(dxf, StringSirrupValue, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.6, y - 0.85), 0.0667, 0, 1, layerTextName, MTextAttachmentPoint.TopLeft, 2);

            // The horizontal rules separate the rows at y - 0.1333, -0.3, -0.4667, -0.6333, -0.8
            // and -1.0833. Each text row sits midway between two rules, for example 0.2167 between
            // 0.1333 and 0.3.
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 1.0833), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 1.0833), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 0.8), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 0.8), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 0.6333), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 0.6333), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 0.4667), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 0.4667), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 0.4667), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 0.4667), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 0.3), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 0.3), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 0.1333), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 0.1333), layerTableName);

            // The top border at y + 0.5333 leaves room for a section up to about 533 mm deep above
            // y.
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y + 0.5333), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y + 0.5333), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y + 0.5333), new TalroNix.CustomUILibrary.netDxf.Vector2(x - 0.3, y - 1.0833), layerTableName);

            // The vertical rules at 0.5333, 1.2, 1.8667 and 2.5333 are the column boundaries whose
            // midpoints are the section centres used above.
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.5333, y + 0.5333), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0.5333, y - 1.0833), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.2, y + 0.5333), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.2, y - 0.8), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.8667, y + 0.5333), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 1.8667, y - 0.8), layerTableName);
            DrawLine(dxf, new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y + 0.5333), new TalroNix.CustomUILibrary.netDxf.Vector2(x + 2.5333, y - 1.0833), layerTableName);
        }
        /// <summary>
        /// Draws one cross-section. It draws the concrete outline of Beam_Width by Beam_Height from
        /// (x, y), then a rounded stirrup outline inset by the cover, then up to three top and
        /// three bottom rows of solid bars. Widths and heights come in drawing units and Mainbar in
        /// millimetres. Any exception is swallowed, so a failure leaves only the entities added
        /// before it.
        /// </summary>
        public void NewBeamCustom_DrawDxf(DxfDocument dxf, Layer layerTextName, Layer layerGirderName, Layer layerRebarName,
            double x, double y,

            double TopLayer1,
            double TopLayer2,
            double TopLayer3,

            double BotLayer1,
            double BotLayer2,
            double BotLayer3,

            string BeamLocation,
            double Mainbar,
            double Beam_Width,
            double Beam_Height)
        {
            try
            {
                // Cover is a fixed 0.04 in drawing units, which is 40 mm at the /1000 scale.
                // MainSize is the bar diameter at that scale, so 16 mm becomes 0.016.
                double Cover = 0.04;
                double MainSize = Convert.ToDouble(Mainbar) / 1000;

                // Beam
                var B1 = new Polyline2DVertex(new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0, y + 0));
                var B2 = new Polyline2DVertex(new TalroNix.CustomUILibrary.netDxf.Vector2(x + Beam_Width, y + 0));
                var B3 = new Polyline2DVertex(new TalroNix.CustomUILibrary.netDxf.Vector2(x + Beam_Width, y + Beam_Height));
                var B4 = new Polyline2DVertex(new TalroNix.CustomUILibrary.netDxf.Vector2(x + 0, y + Beam_Height));
                // The four corners are listed counter-clockwise, and IsClosed adds the closing
                // edge back to (x, y).
                var plspolyline = new Polyline2D(new[] { B1, B2, B3, B4 })
                { Layer = layerGirderName, IsClosed = true };

                dxf.Entities.Add(plspolyline);
                // The stirrup outline is drawn before any bar.
                BeamRebar_Setter1();

                // Set the rebar Spacing
                double spacing = (Beam_Width - (2 * Cover) - (2 * MainSize)) / (TopLayer1 - 1);

                // Bars are spread evenly between the stirrup sides. For W 0.3, cover 0.04, a 0.016
                // bar and 3 bars, the spacing is (0.3 - 0.08 - 0.032) / 2 = 0.094, which puts the
                // centres at x + 0.056, 0.15 and 0.244.
                double xPosition = 0;
                // With one bar the divisor is 0 and spacing becomes infinite, but it is only added
                // after the single pass, so one bar is drawn at the left position. With 0 bars the
                // loop does not run.
                for (int i = 0; i < TopLayer1; i++, xPosition += spacing)
                {
                    // Bar heights are measured from 0 and not offset by y. The callers shown pass
                    // y = 0, and that is where the bars fall inside the outline.
                    DrawRebar(dxf, MainSize, x + Cover + MainSize + xPosition, Beam_Height - Cover - MainSize, layerRebarName);
                }

                // Each further layer sits 2 × MainSize lower than the one before. This leaves one
                // bar diameter of clear space between rows, for example 16 mm for 16 mm bars.
                spacing = (Beam_Width - (2 * Cover) - (2 * MainSize)) / (TopLayer2 - 1);
                xPosition = 0;
                for (int i = 0; i < TopLayer2; i++, xPosition += spacing)
                {
                    DrawRebar(dxf, MainSize, x + Cover + MainSize + xPosition, Beam_Height - Cover - 3 * MainSize, layerRebarName);
                }

                spacing = (Beam_Width - (2 * Cover) - (2 * MainSize)) / (TopLayer3 - 1);
                xPosition = 0;
                for (int i = 0; i < TopLayer3; i++, xPosition += spacing)
                {
                    DrawRebar(dxf, MainSize, x + Cover + MainSize + xPosition, Beam_Height - Cover - 5 * MainSize, layerRebarName);
                }

                // Bottom bar setter
                spacing = (Beam_Width - (2 * Cover) - (2 * MainSize)) / (BotLayer1 - 1);
                // The bottom layers mirror the top ones, with centres at Cover + MainSize, then 3
                // × MainSize and 5 × MainSize above 0.
                xPosition = 0;
                for (int i = 0; i < BotLayer1; i++, xPosition += spacing)
                {
                    DrawRebar(dxf, MainSize, x + Cover + MainSize + xPosition, Cover + MainSize, layerRebarName);
                }

                spacing = (Beam_Width - (2 * Cover) - (2 * MainSize)) / (BotLayer2 - 1);
                xPosition = 0;
                for (int i = 0; i < BotLayer2; i++, xPosition += spacing)
                {
                    DrawRebar(dxf, MainSize, x + Cover + MainSize + xPosition, Cover + 3 * MainSize, layerRebarName);
                }

                spacing = (Beam_Width - (2 * Cover) - (2 * MainSize)) / (BotLayer3 - 1);
                xPosition = 0;
                for (int i = 0; i < BotLayer3; i++, xPosition += spacing)
                {
                    DrawRebar(dxf, MainSize, x + Cover + MainSize + xPosition, Cover + 5 * MainSize, layerRebarName);
                }

                // Draws the stirrup as a rectangle inset by Cover from every side. The four
                // straight segments stop MainBarCalc short of each corner, and a quarter arc of
                // that radius joins them. The function reads x, y, Cover, MainSize and the beam
                // size from the enclosing method.
                void BeamRebar_Setter1()
                {
                    // The corner radius is half a bar diameter, so a 16 mm bar gives 0.008.
                    double MainBarCalc = MainSize / 2;

                    // Top cover
                    Line TopCover1 = new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(x + Cover + MainBarCalc, y + Cover),
                        new TalroNix.CustomUILibrary.netDxf.Vector2(x - Cover - MainBarCalc + Beam_Width, y + Cover)) { Layer = layerRebarName };
                    // Two segments run along the bottom at y + Cover and along the right side at x
                    // + W - Cover. Both end MainBarCalc before the corners so the arcs can close
                    // the gaps.
                    dxf.Entities.Add(TopCover1);
                    Line TopCover2 = new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(x - Cover + Beam_Width, y + Cover + MainBarCalc),
                        new TalroNix.CustomUILibrary.netDxf.Vector2(x - Cover + Beam_Width, y - Cover + Beam_Height - MainBarCalc)) { Layer = layerRebarName };
                    dxf.Entities.Add(TopCover2);

                    // Bot Cover
                    Line BotCover1 = new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(x - Cover - MainBarCalc + Beam_Width, y - Cover + Beam_Height),
                        new TalroNix.CustomUILibrary.netDxf.Vector2(x + MainBarCalc + Cover, y - Cover + Beam_Height)) { Layer = layerRebarName };
                    dxf.Entities.Add(BotCover1);
                    Line BotCover2 = new Line(new TalroNix.CustomUILibrary.netDxf.Vector2(x + Cover, y - Cover - MainBarCalc + Beam_Height),
                        new TalroNix.CustomUILibrary.netDxf.Vector2(x + Cover, y + Cover + MainBarCalc)) { Layer = layerRebarName };
                    dxf.Entities.Add(BotCover2);

                    // Arc 
                    //TopLeft
                    var arcTopLeft = new Arc(new TalroNix.CustomUILibrary.netDxf.Vector2(x + Cover + MainBarCalc, y + Cover + MainBarCalc), MainBarCalc, 180, 270) { Layer = layerRebarName };
                    // Arc angles are counter-clockwise in degrees. The corner at the lower left
                    // uses 180 to 270, from the left side round to the bottom edge.
                    dxf.Entities.Add(arcTopLeft);

                    //TopRight
                    var arcTopRight = new Arc(new TalroNix.CustomUILibrary.netDxf.Vector2(x - Cover - MainBarCalc + Beam_Width, y + Cover + MainBarCalc), MainBarCalc, 270, 0) { Layer = layerRebarName };
                    // 270 to 0 covers the lower-right quadrant, joining the bottom edge to the
                    // right side.
                    dxf.Entities.Add(arcTopRight);

                    //BotRight
                    var arcBotRight = new Arc(new TalroNix.CustomUILibrary.netDxf.Vector2(x - Cover - MainBarCalc + Beam_Width, y - Cover - MainBarCalc + Beam_Height), MainBarCalc, 0, 90) { Layer = layerRebarName };
                    dxf.Entities.Add(arcBotRight);

                    //BotLeft
                    var arcBotLeft = new Arc(new TalroNix.CustomUILibrary.netDxf.Vector2(x + Cover + MainBarCalc, y - Cover - MainBarCalc + Beam_Height), MainBarCalc, 90, 180) { Layer = layerRebarName };

                    dxf.Entities.Add(arcBotLeft);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Adds one line on the given layer. Any exception while adding it is swallowed.
        /// </summary>
        public void DrawLine(DxfDocument dxf, TalroNix.CustomUILibrary.netDxf.Vector2 Point1, TalroNix.CustomUILibrary.netDxf.Vector2 Point2, Layer layerName)
        {
            try
            {
                dxf.Entities.Add(new Line(Point1, Point2) { Layer = layerName });
            }
            catch
            {
            }
        }
        /// <summary>
        /// Draws one bar as a solid filled disc with diameter MainRebar, centred at (di, di_y). Any
        /// exception is swallowed, so a failed bar is simply not drawn.
        /// </summary>
        public void DrawRebar(DxfDocument dxf, double MainRebar, double di, double di_y, Layer layerName)
        {
            try
            {
                var di_center = new TalroNix.CustomUILibrary.netDxf.Vector2(Convert.ToDouble(di), Convert.ToDouble(di_y));
                // Only the hatch is added to the document. The circle is used just as the hatch's
                // boundary and is not added as its own entity.
                var di_circle = new Circle(di_center, MainRebar / 2) { Layer = layerName };
                HatchPattern pattern = HatchPattern.Solid;
                var cross_hatch = new Hatch(pattern, true);
                cross_hatch.BoundaryPaths.Add(new HatchBoundaryPath(new List<EntityObject> { di_circle }));
                cross_hatch.Layer = layerName;
                dxf.Entities.Add(cross_hatch);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Like DrawText, except that the caller sets the text box width directly instead of
        /// deriving it from the text length. Colour index 2 leaves the colour unset; any other
        /// index is applied as given. There is no ByLayer case for 200 here.
        /// </summary>
        public void CustomWidthDrawText(DxfDocument dxf, string Value, TalroNix.CustomUILibrary.netDxf.Vector2 Location, double TextHeight, double TextRotation,
            int ColorNumber, Layer layerTextName, MTextAttachmentPoint mTextAttachmentPoint, double Width)
        {
            var text = new MText(Value, Location, TextHeight)
            {
                Layer = layerTextName,
                AttachmentPoint = mTextAttachmentPoint,
                Rotation = TextRotation,
                Style = new TextStyle("TalroNix", "Arial", FontStyle.Regular),
                RectangleWidth = Width
            };

            // Index 2 is the value that leaves the text's colour untouched.
            if (ColorNumber != 2)
            {
                text.Color = AciColor.FromCadIndex((short)ColorNumber);
            }

            dxf.Entities.Add(text);
        }
        private double ConvertToDouble(object val)
        {
            return val == DBNull.Value ? 0 : Convert.ToDouble(val);
        }
        /// <summary>
        /// Returns the direction from the first point to the second in degrees, counter-clockwise
        /// from the +x axis. It gives the same result as Atan2, built from Atan of the slope and a
        /// quadrant correction.
        /// </summary>
        public double CalculateAngle(double x1, double y1, double x2, double y2)
        {
            // Equal x values are handled first to avoid dividing by zero. Two identical points
            // also end here and get 270, because y2 is not greater than y1.
            if (x2 == x1)
            {
                // Return 90 degrees if the line is vertical
                return (y2 > y1) ? 90 : 270;
            }

            // Calculate the slope (m)
            double slope = (y2 - y1) / (x2 - x1);

            // Calculate the angle in radians
            double angleRadians = Math.Atan(slope);

            // Convert radians to degrees
            double angleDegrees = angleRadians * (180 / Math.PI);

            // Adjust angle based on the direction
            if (x2 < x1)
            {
                // Atan only returns -90 to 90, so points to the left are turned by 180. (0,0) to
                // (-1000,1000) gives -45 + 180 = 135, and (0,0) to (-1000,-1000) gives 45 + 180 =
                // 225.
                angleDegrees += 180;
            }
            else if (y2 < y1)
            {
                // Points down and to the right give a negative angle, which is moved into range:
                // (0,0) to (1000,-1000) gives -45 + 360 = 315.
                angleDegrees += 360;
            }

            // Normalize the angle to the range [0, 360)
            angleDegrees %= 360;

            // After the modulo the result is at least 0 and less than 360, for example 360 becomes
            // 0. The vertical case returns earlier with exactly 90 or 270.
            return angleDegrees;
        }
        /// <summary>
        /// Adds one multiline text whose box width is character count times height. For example,
        /// "MARK" at height 0.3 gets a width of 1.2. Colour index 2 leaves the colour unset, index
        /// 200 gives ByLayer, and any other index is applied as given.
        /// </summary>
        public void DrawText(DxfDocument dxf, string Value, TalroNix.CustomUILibrary.netDxf.Vector2 Location, double TextHeight, double TextRotation,
          int ColorNumber, Layer layerTextName, MTextAttachmentPoint mTextAttachmentPoint)
        {
            var text = new MText(Value, Location, TextHeight)
            {
                Layer = layerTextName,
                AttachmentPoint = mTextAttachmentPoint,
                Rotation = TextRotation,
                Style = new TextStyle("TalroNix", "Arial", FontStyle.Regular),
                RectangleWidth = Value.Count() * TextHeight
            };

            // Index 200 first passes through FromCadIndex here, and the next check then replaces
            // it with ByLayer.
            if (ColorNumber != 2)
            {
                text.Color = AciColor.FromCadIndex((short)ColorNumber);
            }

            // This overrides the colour set just above, so 200 always ends as ByLayer.
            if (ColorNumber == 200)
            {
                text.Color = AciColor.ByLayer;
            }

            dxf.Entities.Add(text);
        }
        /// <summary>
        /// Same as the overload above, except that the caller supplies the box width. The plan
        /// labels in BeamScheduleCadLevel use this overload with a width of 0.5. Colour 2 and 200
        /// follow the same rules as above.
        /// </summary>
        public void DrawText(DxfDocument dxf, string Value, TalroNix.CustomUILibrary.netDxf.Vector2 Location, double TextHeight, double TextWidth, double TextRotation,
          int ColorNumber, Layer layerTextName, MTextAttachmentPoint mTextAttachmentPoint)
        {
            var text = new MText(Value, Location, TextHeight)
            {
                Layer = layerTextName,
                AttachmentPoint = mTextAttachmentPoint,
                Rotation = TextRotation,
                Style = new TextStyle("TalroNix", "Arial", FontStyle.Regular),
                RectangleWidth = TextWidth
            };

            if (ColorNumber != 2)
            {
                text.Color = AciColor.FromCadIndex((short)ColorNumber);
            }

            if (ColorNumber == 200)
            {
                text.Color = AciColor.ByLayer;
            }

            dxf.Entities.Add(text);
        }
    }
}
