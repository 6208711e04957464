/*
 * Reads every member of the open STAAD model and writes it to the result database as a beam or
 * column row, a section-assignment row and a mark row. Node coordinates and level elevations are
 * first loaded from the database into dictionaries. All OpenSTAAD calls then run inside one lock
 * and fill parallel arrays indexed by member position. After the lock is released, a second loop
 * classifies each member, matches its level and section, and queues parameterised inserts.
 * Sections are written first, then the four insert batches, and finally levels that no member
 * references are deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    internal partial class ExtractSTAADResult
    {
        /// <summary>
        /// Progress goes through reportProgress, which may be null, while failures go to the log at
        /// errorLocation; nothing is returned to the caller.
        /// </summary>
        private void CallbackMemberConnection(string saveLocation, string errorLocation, Action<int, string> reportProgress = null)
        {
            try
            {   
                // Nothing is queried or written when STAAD is not running; the user sees a dialog
                // and the method ends.
                if (!IsStaadRunning()) { MessageBox.Show("STAAD is not running. Please start STAAD and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); return; }


                // Holds one entry per distinct (W, H, shape); GetOrAdd hands out numbers from 1 as
                // new keys appear.
                var sections = new SectionRegistry();

                // Ensure section thickness columns exist before running any section-insert queries.
                SteelSectionProfile.EnsureThicknessColumns(sqlCommand, saveLocation, errorLocation);

                // 1) Preload nodes (equivalent to: SELECT Node, X, Y, Z FROM FEA_Nodes)
                var dtNodes = sqlCommand.GetDataTable(
                    saveLocation,
                    errorLocation,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes",
                    null);

                // A null table leaves this map empty, so every member later fails the coordinate
                // lookup and is skipped. If a node number appears twice, the last row read wins.
                var nodeMap = new Dictionary<int, (double X, double Y, double Z)>(dtNodes?.Rows.Count ?? 0);
                if (dtNodes != null)
                {
                    foreach (DataRow row in dtNodes.Rows)
                    {
                        nodeMap[Convert.ToInt32(row["Node"])] = (
                            Convert.ToDouble(row["X_Coordinate"]),
                            Convert.ToDouble(row["Y_Coordinate"]),
                            Convert.ToDouble(row["Z_Coordinate"])
                        );
                    }
                }

                // 2) Preload levels (equivalent to: SELECT LevelNo, Elevation FROM FEA_Levels)
                var dtLevels = sqlCommand.GetDataTable(
                    saveLocation,
                    errorLocation,
                    "SELECT LevelNo, Elevation FROM FEA_Levels",
                    null);

                // Keys are the Elevation values exactly as read, and a repeated elevation keeps
                // the last LevelNo read for it.
                var levelMap = new Dictionary<double, int>(dtLevels?.Rows.Count ?? 0);
                if (dtLevels != null)
                {
                    foreach (DataRow row in dtLevels.Rows)
                    {
                        var elev = Convert.ToDouble(row["Elevation"]);
                        levelMap[elev] = Convert.ToInt32(row["LevelNo"]);
                    }
                }


                // These arrays are filled inside the lock and read after it, where slot i of each
                // one describes member MemberLis[i].
                int MemberCount;
                int[] MemberLis;
                int[] startNodes;
                int[] endNodes;
                double[] betaAngle;
                double[] widths;
                double[] heights;
                double[] offsetStarts;
                double[] offsetEnds;
                string[] materialNames;
                string[] beamSectionNames;

                // Every OpenSTAAD call in this method happens inside this block. Other code that
                // locks StaadDispatcher.Lock is held off until extraction ends, and the database
                // work below runs after the lock is released.
                lock (StaadDispatcher.Lock)
                {
                    MemberCount = objOpenSTAAD.Geometry.GetMemberCount;
                    // An empty model reports 100% and returns before anything is written, so the
                    // tables keep their previous contents.
                    if (MemberCount == 0) { 
                        reportProgress?.Invoke(100, "No members found or error in extraction."); 
                        return;
                    }
                    MemberLis = new int[MemberCount];
                    objOpenSTAAD.Geometry.GetBeamList(out MemberLis);
                    startNodes = new int[MemberCount];
                    endNodes = new int[MemberCount];
                    widths = new double[MemberCount];
                    heights = new double[MemberCount];
                    offsetStarts = new double[MemberCount];
                    offsetEnds = new double[MemberCount];
                    betaAngle = new double[MemberCount];
                    materialNames = new string[MemberCount];
                    beamSectionNames = new string[MemberCount];

                    // Loading Data
                    double progressStep = 100.0 / MemberCount;

                    #region  Execute
                    // This loop only reads from STAAD and stores values; classification and
                    // inserts are done after the lock.
                    for (int i = 0; i < MemberCount; i++)
                    {
                        int MemberNo = MemberLis[i];

                        // Type 1: Member
                        objOpenSTAAD.Geometry.GetMemberIncidence(MemberNo, out int startNode, out int endNode);

                        // Only width and depth are used; the area and inertia outputs are
                        // discarded.
                        objOpenSTAAD.Property.GetBeamProperty(
                        MemberNo,
                        out double width,
                        out double depth,
                        out double ax,
                        out double ay,
                        out double az,
                        out double ix,
                        out double iy,
                        out double iz);

                        // The two calls differ in their second argument, 0 and then 1. The first
                        // output of each is stored as the start or end offset, and the other two
                        // outputs are dropped.
                        objOpenSTAAD.Property.GetMemberLocalOffSet(MemberNo, 0, out double offsetStart, out double _, out double _);
                        objOpenSTAAD.Property.GetMemberLocalOffSet(MemberNo, 1, out double offsetEnd, out double _, out double _);

                        // Get Beta Angle
                        double beta = objOpenSTAAD.Property.GetBetaAngle(MemberNo);

                        string materialName = objOpenSTAAD.Property.GetBeamMaterialName(MemberNo);

                        // The section name is kept for ClassifyByName below, which decides the
                        // section's shape from it.
                        string beamSectionResult = StaadSectionName.Read(objOpenSTAAD.Property, MemberNo);

                        // storage
                        startNodes[i] = startNode;
                        endNodes[i] = endNode;
                        // Width is rounded to two decimals before scaling by 1000, so 0.304
                        // becomes 0.30 and then 300. Members within 0.005 of each other therefore
                        // share a section key in GetOrAdd.
                        widths[i] = Math.Round(width, 2) * 1000;
                        // Depth is rounded and scaled in the same way as width, so it is also
                        // stored in thousandths.
                        heights[i] = Math.Round(depth, 2) * 1000;
                        offsetStarts[i] = offsetStart;
                        offsetEnds[i] = offsetEnd;
                        betaAngle[i] = beta;
                        materialNames[i] = materialName;
                        beamSectionNames[i] = beamSectionResult;

                        // Progress UI
                        // 1. Số 100 xuất hiện 1 lần duy nhất
                        if (reportProgress != null && ((i + 1) % 100 == 0 || i + 1 == MemberCount))
                        {
                            // With 250 members the step is 0.4, so progress is reported at members
                            // 100, 200 and 250 as 40, 80 and 100%. The Math.Min guards the last
                            // report against floating-point overshoot.
                            int currentProgress = (int)Math.Min(100, (i + 1) * progressStep);
                            reportProgress(currentProgress, $"Member Extract Data - {currentProgress}%");
                        }

                    }
                    #endregion

                }


                // Data containers
                
                var insertColumn = new List<(string Query, Dictionary<string, object> Params)>();
                // Beam and column rows go to separate lists because they target different tables.
                // Each member adds one row to exactly one of these two lists.
                var insertBeam = new List<(string Query, Dictionary<string, object> Params)>();
                // Assign and mark lists get one entry for each member that passes this loop, so
                // MemberCount is an upper bound on their size.
                var insertMemberAssign = new List<(string Query, Dictionary<string, object> Params)>(MemberCount);
                var insertMemberMark = new List<(string Query, Dictionary<string, object> Params)>(MemberCount);

                for (int i = 0; i < MemberCount; i++)
                {
                    // elementType is declared before the try so that the catch can include it in
                    // the log; it stays null if the failure happens before classification.
                    int MemberNo = MemberLis[i];          
                    string elementType = null;

                    try
                    {
                        // A member whose end node is missing from FEA_Nodes is logged and gets no
                        // rows in any table.
                        if (!nodeMap.TryGetValue(startNodes[i], out var n1) || !nodeMap.TryGetValue(endNodes[i], out var n2))
                        {
                            helperAPI.StringLogErrorToFile($"Input Invalid!  {MemberNo}  (missing node coords)", errorLocation);
                            continue;
                        }

                        double diffZ = Math.Abs(n1.Z - n2.Z);
                        double diffX = Math.Abs(n1.X - n2.X);
                        double diffY = Math.Abs(n1.Y - n2.Y);

                        // The first and last branches both give Column, so a member counts as a
                        // column whenever its ends differ by more than 1.0 in Z, whatever its X
                        // and Y spread. Only members with a Z difference of 1.0 or less become
                        // beams.
                        if (diffZ > 1.0 && diffX < 0.001 && diffY < 0.001)
                            elementType = "Column";
                        else if (diffZ <= 1.0)
                            elementType = "Beam";
                        else
                            elementType = "Column";

                        // Get level from map
                        double maxZ = Math.Round(Math.Max(n1.Z, n2.Z), 2);
                        // Levels are matched on the member's higher end, rounded to 2 decimals as
                        // FEA_Levels.Elevation is; an elevation absent from it yields level 0.
                        // Example: a column from Z 0 to 3.5 takes the level stored at 3.5.
                        if (!levelMap.TryGetValue(maxZ, out int levelNo))
                            levelNo = 0;

                        // Get section info with compact shape + width/height and material details.
                        var (secNumber, designType) = sections.GetOrAdd(
                            widths[i],
                            heights[i],
                            materialNames[i],
                            (w, h) => SteelSectionProfile.ClassifyByName(beamSectionNames[i], w, h));

                        // Insert member type (Column or Beam)
                        if (elementType == "Beam")
                        {
                            // Each beam row stores the member number and the STAAD start and end
                            // node numbers exactly as read.
                            insertBeam.Add((
                                "INSERT INTO FEA_Beam_Member (MemberNo, NodeStart, NodeEnd) VALUES (@MemberNo, @NodeStart, @NodeEnd)",
                                new Dictionary<string, object>
                                {
                                    ["@MemberNo"] = MemberNo,
                                    ["@NodeStart"] = startNodes[i],
                                    ["@NodeEnd"] = endNodes[i]
                                }
                            ));
                        }
                        else
                        {
                            // Column rows use the same three values as beam rows and go to
                            // FEA_Column_Member instead.
                            insertColumn.Add((
                               "INSERT INTO FEA_Column_Member (MemberNo, NodeStart, NodeEnd) VALUES (@MemberNo, @NodeStart, @NodeEnd)",
                               new Dictionary<string, object>
                               {
                                   ["@MemberNo"] = MemberNo,
                                   ["@NodeStart"] = startNodes[i],
                                   ["@NodeEnd"] = endNodes[i]
                               }
                           ));
                        }

                        // Insert into FEA_MemberAssign
                        insertMemberAssign.Add((
                            @"INSERT INTO FEA_MemberAssign
                    (MemNo, SectionNo, DesignType, LevelNo, ElementType, MemberNo, BetaAngle, OffsetStart, OffsetEnd)
                    VALUES (@MemNo, @SectionNo, @DesignType, @LevelNo, @ElementType, @MemberNo, @BetaAngle, @OffsetStart, @OffsetEnd)",
                            new Dictionary<string, object>
                            {
                                ["@MemNo"] = 0,
                                ["@SectionNo"] = secNumber,
                                ["@DesignType"] = designType,
                                ["@LevelNo"] = levelNo,
                                ["@ElementType"] = elementType,
                                ["@MemberNo"] = MemberNo,
                                ["@BetaAngle"] = betaAngle[i],
                                ["@OffsetStart"] = Math.Round(offsetStarts[i], 3),
                                ["@OffsetEnd"] = Math.Round(offsetEnds[i], 3)
                            }
                        ));

                        // Insert into FEA_MemberMark
                        insertMemberMark.Add((
                            @"INSERT INTO FEA_MemberMark
                    (MemberNo, ElementType, Mark, GroupPart, GroupName)
                    VALUES (@MemberNo, @ElementType, @Mark, @GroupPart, @GroupName)",
                            new Dictionary<string, object>
                            {
                                ["@MemberNo"] = MemberNo,
                                ["@ElementType"] = elementType,
                                ["@Mark"] = MemberNo,
                                ["@GroupPart"] = 0,
                                ["@GroupName"] = "None"
                            }
                        ));
                    }
                    catch (Exception e)
                    {
                        // A failure here affects only this member; the loop goes on to the next
                        // one, and the rows already queued for earlier members are kept.
                        helperAPI.LogErrorToFile(e, errorLocation);
                        helperAPI.StringLogErrorToFile($"Input Invalid!  {MemberNo}  {elementType}", errorLocation);
                    }
                }
                // All section
                sections.Insert(sqlCommand, saveLocation, errorLocation);

                // Sections are inserted before these batches. Each batch runs only when it has
                // rows, in the order beams, columns, assignments, then marks.
                if (insertBeam.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, insertBeam);
                if (insertColumn.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, insertColumn);
                if (insertMemberAssign.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, insertMemberAssign);
                if (insertMemberMark.Count > 0) sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, insertMemberMark);

                // Delete unused levels
                sqlCommand.Execute_CRUD(
                    saveLocation,
                    errorLocation,
                    "DELETE FROM FEA_Levels WHERE LevelNo NOT IN (SELECT DISTINCT LevelNo FROM FEA_MemberAssign);",
                    null
                );

            }
            catch (Exception ex)
            {
                // Any failure outside the per-member loop, including in the batch inserts or the
                // level cleanup, ends the run with a dialog and a log entry. Inserts that finished
                // before the failure are not undone here.
                MessageBox.Show("Error: " + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                helperAPI.LogErrorToFile(ex, errorLocation);
            }


        }

    }
}
