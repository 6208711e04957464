/*
 * Reads and writes the finite-element model tables in the SQLite project database for the graphics
 * front end: storey levels, sections, materials, soil records, member marks and groups,
 * beam/column reclassification, and a derived column-to-beam connectivity table. Most methods
 * build parameterised SQL and pass it to SQLCommandLibrary, with GlobalVariable.SaveLocation as
 * the database and GlobalVariable.ErrorLocation for logging; three read methods open their own
 * SQLiteConnection on a path passed in. GraphicsStoredData.ColumnSelectedData is the shared
 * selection: two select methods fill it with member numbers, and the reclassify, level, section,
 * group and ungroup methods act on whatever it holds. Public methods that catch exceptions show
 * them and log them through HelperAPI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using TalroNix.Common.HelperFunction;
using TalroNix.Common.GraphicsData;

namespace TalroNix.Common.FEAccess.SQLFunction
{
    /// <summary>
    /// Holds no fields, so every call starts fresh. Each method creates its own SQLCommandLibrary
    /// or HelperAPI, and several reuse one instance across the statements of a single operation.
    /// </summary>
    internal class GraphicsSQLCommand
    {
        /// <summary>
        /// Registers a location in FEA_MarkLevel only when it is not already there. Calling it
        /// twice with the same text therefore leaves one row, as long as nothing else inserts into
        /// the table.
        /// </summary>
        public void Save_Location(string Location)
        {
            string checkLoc = @"SELECT * 
                                            FROM 
                                                FEA_MarkLevel 
                                            WHERE 
                                                Location = @Location";

            var locParas = new Dictionary<string, object> { { "@Location", Location } };

            // The existence check has to run before the insert. Without it, each call would add
            // another row with the same Location.
            bool CheckLocation = new SQLCommandLibrary().DataHasRows(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkLoc, locParas);

            // If the SELECT matches, the method does nothing and reports nothing.
            if (!CheckLocation)
            {
                string insertLoc = @"INSERT INTO FEA_MarkLevel (Location) VALUES( @Location)";
                new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, insertLoc, locParas);
            }
        }

        /// <summary>
        /// Deletes every FEA_MarkLevel row whose Location matches. An unknown location deletes
        /// nothing and raises no message.
        /// </summary>
        public void Remove_Location(string Location)
        {
            string deleteLoc = @"DELETE FROM FEA_MarkLevel WHERE Location = @Location";
            var locParas = new Dictionary<string, object> { { "@Location", Location } };
            new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, deleteLoc, locParas);
        }
        /// <summary>
        /// Moves each selected member between FEA_Column_Member and FEA_Beam_Member and relabels
        /// its ElementType in the mark and assignment tables. Every statement for every member is
        /// collected first and sent in one batch call. A success message appears only after that
        /// call returns.
        /// </summary>
        public void CallBackChangeBeamColumn(string ElementType)
        {
            try
            {
                // Only the exact string "Beam" converts to beams. Any other value, including null
                // or "beam", converts the selection to columns.
                bool toBeam = ElementType == "Beam";

                var sqlCommand = new SQLCommandLibrary();
                var parameters = new List<(string Sql, Dictionary<string, object> Params)>();

                // Copies the member's row from the opposite table into the target table. A member
                // that is not in the source table copies nothing, but the delete and both updates
                // below still run for it.
                string copyToTargetSql = toBeam
                    ? @"INSERT INTO FEA_Beam_Member (MemberNo, NodeStart, NodeEnd)
                                    SELECT MemberNo, NodeStart, NodeEnd
                                    FROM FEA_Column_Member
                                    WHERE MemberNo = @MemberNo;"
                    : @"INSERT INTO FEA_Column_Member (MemberNo, NodeStart, NodeEnd)
                                    SELECT MemberNo, NodeStart, NodeEnd
                                    FROM FEA_Beam_Member
                                    WHERE MemberNo = @MemberNo;";

                // Removes the row from the source table. It is queued after the copy, so the batch
                // has to run the copy first or the member's nodes would be lost.
                string deleteOldSql = toBeam
                    ? @"DELETE FROM FEA_Column_Member WHERE MemberNo = @MemberNo;"
                    : @"DELETE FROM FEA_Beam_Member WHERE MemberNo = @MemberNo;";

                // Along with the new type, the member's beam group name is reset to 'None', so a
                // moved member leaves any beam group it belonged to.
                string updateMarkSql = @"
                                UPDATE FEA_MemberMark
                                SET ElementType = @ElementType, GroupName = 'None'
                                WHERE MemberNo = @MemberNo;";

                string updateAssignSql = @"
                                UPDATE FEA_MemberAssign
                                SET ElementType = @ElementType
                                WHERE MemberNo = @MemberNo;";

                // Walks the shared selection. An empty array gives an empty batch, and the success
                // message is still shown. A null array throws inside the try and ends up in the
                // error handler.
                foreach (var memberNo in GraphicsStoredData.ColumnSelectedData)
                {
                    // One dictionary is shared by all four statements for this member. Each
                    // statement uses only the names it contains.
                    var param = new Dictionary<string, object>
                    {
                        ["@MemberNo"] = memberNo,
                        ["@ElementType"] = toBeam ? "Beam" : "Column"
                    };

                    // The order copy, delete, mark update, assign update is repeated for each
                    // member. Member 12 then member 15 gives eight entries: four for 12 followed
                    // by four for 15.
                    parameters.Add((copyToTargetSql, param));
                    parameters.Add((deleteOldSql, param));
                    parameters.Add((updateMarkSql, param));
                    parameters.Add((updateAssignSql, param));
                }

                // Everything queued above goes through this single call.
                sqlCommand.Execute_CRUDBatch(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, parameters);

                MessageBox.Show($"Done Updated");
            }
            catch (Exception ex)
            {
                // Any failure, including one thrown inside the batch, is shown in a dialog and
                // logged. No success message follows.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                new HelperAPI().LogErrorToFile(ex, GlobalVariable.ErrorLocation);
            }
        }

        /// <summary>
        /// Adds, renames or deletes a storey level according to action. Any other action string
        /// does nothing. Add ignores levelNo and numbers the new level itself. Update changes only
        /// the name of the level with that number. Delete asks for confirmation and refuses while
        /// any member assignment still refers to the level.
        /// </summary>
        public void CallBackAddUpdateDeleteFloorLevel(string action, string levelNo, string levelName)
        {
            var sQLCommand = new SQLCommandLibrary();
            var helperCommand = new HelperAPI();

            try
            {
                // The action strings are compared case-sensitively, so "add" matches none of the
                // branches.
                if (action == "Add")
                {
                    string query = "INSERT INTO FEA_Levels (LevelNo, LevelName) VALUES (@LevelNo, @LevelName)";
                    // The new LevelNo is one above the current maximum. If the table holds levels
                    // 1, 2 and 5, the new one gets 6.
                    var paras = new Dictionary<string, object>
                    {
                        { "@LevelNo", GetNextLevelNumber(sQLCommand) },
                        { "@LevelName", levelName }
                    };

                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, paras);
                }
                else if (action == "Update")
                {
                    // If levelNo matches no row, the UPDATE changes nothing and no message is
                    // shown.
                    string query = "UPDATE FEA_Levels SET LevelName = @LevelName WHERE LevelNo = @LevelNo";
                    var paras = new Dictionary<string, object>
                    {
                        { "@LevelNo", levelNo },
                        { "@LevelName", levelName }
                    };

                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, paras);
                }
                else if (action == "Delete")
                {
                    // A null levelNo means nothing is selected, and the method only warns.
                    if (levelNo != null)
                    {
                        // If the user answers anything but Yes, the method returns before any
                        // database access.
                        DialogResult result = MessageBox.Show($"Are you sure you want to delete Level Name: {levelName}?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes) return;

                        var paras = new Dictionary<string, object> { { "@LevelNo", levelNo } };

                        // COUNT(*) always returns one row. The Rows.Count test guards against an
                        // empty table coming back from GetDataTable.
                        string checkSql = "SELECT COUNT(*) AS Cnt FROM FEA_MemberAssign WHERE LevelNo = @LevelNo";
                        DataTable checkDt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSql, paras);
                        // A count of 3 means three assignments still use the level, so the delete
                        // is blocked and the level remains.
                        if (checkDt.Rows.Count > 0 && Convert.ToInt32(checkDt.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this Level. It is currently in use by members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Reached only after the user confirmed and the usage count came back as
                        // zero.
                        string deleteSql = "DELETE FROM FEA_Levels WHERE LevelNo = @LevelNo";
                        sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, deleteSql, paras);

                        MessageBox.Show("Floor Level successfully deleted.", "Delete Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Please select a section to delete.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Warning: " + ex.Message, "System", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                helperCommand.LogErrorToFile(ex, GlobalVariable.ErrorLocation);
            }
        }

        /// <summary>
        /// Computes the next free LevelNo as MAX(LevelNo) + 1 over FEA_Levels.
        /// </summary>
        private static int GetNextLevelNumber(SQLCommandLibrary sQLCommand)
        {
            try
            {
                string query = "SELECT MAX(LevelNo) AS MaxLevelNo FROM FEA_Levels";
                DataTable dt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null);
                // MAX over an empty table yields NULL, which arrives as DBNull. That case falls
                // through to 1.
                if (dt.Rows.Count > 0 && dt.Rows[0]["MaxLevelNo"] != DBNull.Value)
                {
                    return Convert.ToInt32(dt.Rows[0]["MaxLevelNo"]) + 1;
                }
                // The first level in an empty table is numbered 1.
                return 1;
            }
            catch
            {
                // If the query or conversion fails, the method also returns 1, so Add still has a
                // number to insert.
                return 1;
            }
        }

        /// <summary>
        /// Assigns newLevelNo to every member in the shared selection through one batch of UPDATE
        /// statements on FEA_MemberAssign.
        /// </summary>
        public void CallBackUpdateMembersLevel(string newLevelNo)
        {
            var sqlCommand = new SQLCommandLibrary();
            int[] selectedMembers = GraphicsStoredData.ColumnSelectedData;
            // This return comes before the try block, so an empty or null selection ends silently
            // with no message.
            if (selectedMembers == null || selectedMembers.Length == 0) return;

            // The SQL text is the same for every member. Only the parameter dictionary changes,
            // and each entry pairs the text with its own dictionary.
            var parameters = new List<(string Sql, Dictionary<string, object> Params)>();
            foreach (var member in selectedMembers)
            {
                string updateSql = @"
                                        UPDATE FEA_MemberAssign
                                        SET LevelNo = @NewLevelNo
                                        WHERE MemberNo = @MemberNo;";

                var param = new Dictionary<string, object>
                {
                    ["@NewLevelNo"] = newLevelNo,
                    ["@MemberNo"] = member
                };

                parameters.Add((updateSql, param));
            }

            try
            {
                // Members with no FEA_MemberAssign row are simply not updated. The success message
                // does not depend on how many rows changed.
                sqlCommand.Execute_CRUDBatch(
                    GlobalVariable.SaveLocation,
                    GlobalVariable.ErrorLocation,
                    parameters
                );

                MessageBox.Show(
                    "Level updated for selected members.",
                    "Update Successful",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information
                );
            }
            catch (Exception ex)
            {
                MessageBox.Show("Warning: " + ex.Message, "System", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                new HelperAPI().LogErrorToFile(ex, GlobalVariable.ErrorLocation);
            }
        }

        /// <summary>
        /// Rebuilds FEA_Column_Connectivity from scratch. For each column it finds the top and
        /// bottom node and, at each of them, every beam mark that touches that node. It then
        /// inserts one row per column, end and beam mark, holding the beam's section size in
        /// metres, its length in metres and its direction. All lookups are loaded into dictionaries
        /// first, so the nested work below runs without further queries, and all inserts go out in
        /// one batch.
        /// </summary>
        public void CallBackColumnMemberConnectivity()
        {
            var sqlCommand = new SQLCommandLibrary();
            string saveLoc = GlobalVariable.SaveLocation;
            string errLoc = GlobalVariable.ErrorLocation;

            // The table is cleared before any data is read. If the method later returns early
            // because there are no column marks, the table is left empty and not stale.
            try
            {
                //  Ensure schema exists
                sqlCommand.EnsureFEATableDataBaseExists(saveLoc);

                //  Clear previous results
                sqlCommand.ClearTable(saveLoc, errLoc, "FEA_Column_Connectivity");

                //  distinct column marks
                DataTable colMarksDt = sqlCommand.GetDataTable(
                    saveLoc, errLoc,
                    "SELECT DISTINCT Mark FROM FEA_MemberMark WHERE ElementType = @ElementType;",
                    new Dictionary<string, object> { { "@ElementType", "Column" } }
                );

                // Column marks are compared as exact text (ordinal comparison). Blank or
                // whitespace-only marks are dropped.
                var columnMarks = new HashSet<string>(StringComparer.Ordinal);
                foreach (DataRow r in colMarksDt.Rows)
                {
                    string mark = Convert.ToString(r[0]);
                    if (!string.IsNullOrWhiteSpace(mark)) columnMarks.Add(mark);
                }
                // With no column marks there is nothing to connect, and the method returns without
                // touching the batch.
                if (columnMarks.Count == 0) return;

                //  top and bottom node per column
                DataTable colNodesDt = sqlCommand.GetDataTable(
                    saveLoc, errLoc,
                    @"SELECT cm.MemberNo AS Mark,
                             CASE WHEN ns.Z_Coordinate > ne.Z_Coordinate THEN ns.Node ELSE ne.Node END AS TopNode,
                             CASE WHEN ns.Z_Coordinate < ne.Z_Coordinate THEN ns.Node ELSE ne.Node END AS BottomNode
                      FROM FEA_Column_Member cm
                      JOIN FEA_Nodes ns ON cm.NodeStart = ns.Node
                      JOIN FEA_Nodes ne ON cm.NodeEnd   = ne.Node;",
                    null
                );

                // Maps each column to its top and bottom node. The SQL labels cm.MemberNo as Mark,
                // so a column is kept only when its MemberNo, as text, equals one of the column
                // marks found above. When start Z is 0 and end Z is 3000, the top is the end node
                // and the bottom is the start node. When the two Z values are equal, both CASE
                // expressions fall to ELSE and give the end node.
                var colTopBot = new Dictionary<string, (string Top, string Bot)>(StringComparer.Ordinal);
                foreach (DataRow r in colNodesDt.Rows)
                {
                    string mark = Convert.ToString(r["Mark"]);
                    if (string.IsNullOrEmpty(mark) || !columnMarks.Contains(mark)) continue;
                    // If a member number appears in more than one row, only the first row is kept.
                    if (colTopBot.ContainsKey(mark)) continue;
                    colTopBot[mark] = (Convert.ToString(r["TopNode"]), Convert.ToString(r["BottomNode"]));
                }

                // node -> beam mark(s) map
                DataTable beamNodeMarkDt = sqlCommand.GetDataTable(
                    saveLoc, errLoc,
                    @"SELECT DISTINCT bn.Node, mm.Mark
                      FROM (
                          SELECT MemberNo, NodeStart AS Node FROM FEA_Beam_Member
                          UNION
                          SELECT MemberNo, NodeEnd   AS Node FROM FEA_Beam_Member
                      ) AS bn
                      JOIN FEA_MemberMark mm ON mm.MemberNo = bn.MemberNo;",
                    null
                );

                // Maps a node number (as text) to the set of beam marks whose members start or end
                // there. A grouped mark such as "12,13" is stored as a single entry.
                var beamMarksByNode = new Dictionary<string, HashSet<string>>(StringComparer.Ordinal);
                foreach (DataRow r in beamNodeMarkDt.Rows)
                {
                    string node = Convert.ToString(r["Node"]);
                    string mark = Convert.ToString(r["Mark"]);
                    if (string.IsNullOrEmpty(node) || string.IsNullOrEmpty(mark)) continue;
                    // The set is created the first time a node appears. Later rows for the same
                    // node add to it, and duplicates collapse.
                    if (!beamMarksByNode.TryGetValue(node, out var set))
                    {
                        set = new HashSet<string>(StringComparer.Ordinal);
                        beamMarksByNode[node] = set;
                    }
                    set.Add(mark);
                }

                // node coords cache
                var nodeCoords = new Dictionary<int, (double X, double Y, double Z)>();
                // Caches the X, Y and Z of every node, keyed by integer node number. A node with
                // the same number twice keeps the coordinates of the last row read.
                DataTable nodesDt = sqlCommand.GetDataTable(
                    saveLoc, errLoc,
                    "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes;",
                    null
                );
                foreach (DataRow r in nodesDt.Rows)
                {
                    if (r["Node"] == DBNull.Value) continue;
                    int n = Convert.ToInt32(r["Node"]);
                    nodeCoords[n] = (
                        Convert.ToDouble(r["X_Coordinate"]),
                        Convert.ToDouble(r["Y_Coordinate"]),
                        Convert.ToDouble(r["Z_Coordinate"])
                    );
                }

                // beam member -> nodes
                var beamMemberNodes = new Dictionary<int, HashSet<int>>();
                // Collects the end nodes of every beam member. A member listed twice keeps the
                // union of all its nodes.
                DataTable beMemDt = sqlCommand.GetDataTable(
                    saveLoc, errLoc,
                    "SELECT MemberNo, NodeStart, NodeEnd FROM FEA_Beam_Member;",
                    null
                );
                foreach (DataRow r in beMemDt.Rows)
                {
                    if (r["MemberNo"] == DBNull.Value) continue;
                    int m = Convert.ToInt32(r["MemberNo"]);
                    if (!beamMemberNodes.TryGetValue(m, out var set))
                    {
                        set = new HashSet<int>();
                        beamMemberNodes[m] = set;
                    }
                    // Each end is checked for null on its own, so a member with only one known end
                    // still contributes that node.
                    if (r["NodeStart"] != DBNull.Value) set.Add(Convert.ToInt32(r["NodeStart"]));
                    if (r["NodeEnd"] != DBNull.Value) set.Add(Convert.ToInt32(r["NodeEnd"]));
                }

                // member -> section, section -> dims (m)
                var sectionByMemberNo = new Dictionary<int, long>();
                // Maps each member to its assigned section number. Rows lacking either value are
                // skipped.
                DataTable assignDt = sqlCommand.GetDataTable(
                    saveLoc, errLoc,
                    "SELECT MemberNo, SectionNo FROM FEA_MemberAssign;",
                    null
                );
                foreach (DataRow r in assignDt.Rows)
                {
                    if (r["MemberNo"] == DBNull.Value || r["SectionNo"] == DBNull.Value) continue;
                    int m = Convert.ToInt32(r["MemberNo"]);
                    // If a member has several assignment rows, the first one read wins.
                    if (sectionByMemberNo.ContainsKey(m)) continue;
                    sectionByMemberNo[m] = Convert.ToInt64(r["SectionNo"]);
                }

                // Section sizes are divided by 1000 when loaded. A width of 300 becomes 0.3, and a
                // missing width or height becomes 0.
                var sectionDims = new Dictionary<long, (double Width, double Height)>();
                DataTable secDt = sqlCommand.GetDataTable(
                    saveLoc, errLoc,
                    "SELECT SectionNo, Width, Height FROM FEA_Sections;",
                    null
                );
                foreach (DataRow r in secDt.Rows)
                {
                    if (r["SectionNo"] == DBNull.Value) continue;
                    long id = Convert.ToInt64(r["SectionNo"]);
                    double w = r["Width"] == DBNull.Value ? 0.0 : Convert.ToDouble(r["Width"]) / 1000.0;
                    double h = r["Height"] == DBNull.Value ? 0.0 : Convert.ToDouble(r["Height"]) / 1000.0;
                    sectionDims[id] = (w, h);
                }

                // One HelperAPI instance serves the distance and direction calculations for all
                // beams.
                var helper = new HelperAPI();
                // The cache is keyed by beam mark text. A beam mark seen at many columns is
                // computed once and then reused.
                var connectivityCache = new Dictionary<string, (double Width, double Height, double Length, string Direction)>(StringComparer.Ordinal);

                // batch all INSERTs into one executor call
                var batch = new List<(string Sql, Dictionary<string, object> Params)>();
                // Records the column|location|beam keys already queued, so each triple is inserted
                // at most once.
                var seenInsert = new HashSet<string>(StringComparer.Ordinal);

                (double Width, double Height, double Length, string Direction) CalcForBeams(string members)
                {
                    // Returns the width, height, length and direction for a beam mark. The mark is
                    // read as a comma-separated list of member numbers, and its size is taken from
                    // the first member.
                    if (connectivityCache.TryGetValue(members, out var cached)) return cached;

                    // Tokens that are not integers after trimming are dropped. " 12, x,13" gives
                    // the members 12 and 13.
                    string[] parts = (members ?? string.Empty).Split(',');
                    var memberIds = new List<int>(parts.Length);
                    foreach (var p in parts) if (int.TryParse(p.Trim(), out int id)) memberIds.Add(id);
                    // A mark with no numeric member gets zeros and an empty direction, and that
                    // result is cached under the mark as well.
                    if (memberIds.Count == 0)
                    {
                        connectivityCache[members] = (0, 0, 0, string.Empty);
                        return connectivityCache[members];
                    }

                    // Nodes shared by consecutive members of a grouped mark are counted once.
                    var nodes = new HashSet<int>();
                    foreach (int m in memberIds)
                    {
                        if (!beamMemberNodes.TryGetValue(m, out var set)) continue;
                        foreach (int n in set) nodes.Add(n);
                    }

                    // pick the nodes nearest to and farthest from the origin
                    bool first = false;
                    // The variable first turns true once a node with known coordinates has been
                    // seen. The first such node sets both the low and the high point. Distances
                    // are compared squared, which keeps the same order without a square root.
                    double minDist = 0d, maxDist = 0d;
                    (double X, double Y, double Z) low = default, high = default;
                    foreach (int n in nodes)
                    {
                        if (!nodeCoords.TryGetValue(n, out var c)) continue;
                        double d = c.X * c.X + c.Y * c.Y + c.Z * c.Z;
                        // For the nodes (0,0,0) and (6000,0,0) the squared distances are 0 and
                        // 36,000,000, so low becomes the first point and high the second. Ties
                        // keep the earlier node.
                        if (!first || d < minDist) { minDist = d; low = c; }
                        if (!first || d > maxDist) { maxDist = d; high = c; }
                        first = true;
                    }
                    // If none of the mark's nodes has coordinates, the mark gets the same all-zero
                    // result as a mark with no members.
                    if (!first)
                    {
                        connectivityCache[members] = (0, 0, 0, string.Empty);
                        return connectivityCache[members];
                    }

                    // The HelperAPI distance between the nearest and farthest points is divided by
                    // 1000 and rounded to three decimals. If that distance is 6000, the stored
                    // length is 6.0.
                    double length = Math.Round(helper.CalculateDistance(low.X, low.Y, low.Z, high.X, high.Y, high.Z) / 1000.0, 3);

                    // section dims from the first member (layout group assumes same size)
                    double width = 0, height = 0;
                    // Width and height come only from the first listed member. Both stay 0 if that
                    // member has no assignment or its section is unknown.
                    if (sectionByMemberNo.TryGetValue(memberIds[0], out long secNo) &&
                        sectionDims.TryGetValue(secNo, out var dims))
                    {
                        width = dims.Width;
                        height = dims.Height;
                    }

                    // The direction is whatever string HelperAPI derives from the same two points.
                    // Later lookups filter FEA_Column_Connectivity by this value.
                    string direction = helper.CalculateAxisBasedOnAngle(low.X, low.Y, low.Z, high.X, high.Y, high.Z);

                    var result = (width, height, length, direction);
                    // Successful results are cached too, so later columns that touch the same mark
                    // skip everything above.
                    connectivityCache[members] = result;
                    return result;
                }

                // Queues one insert per beam mark at the given column node. It does nothing for an
                // empty node or for a node with no beams.
                void AddRow(string columnMark, string node, string location)
                {
                    if (string.IsNullOrEmpty(node)) return;
                    // Node keys are text on both sides, because colTopBot and beamMarksByNode both
                    // convert the node with Convert.ToString.
                    if (!beamMarksByNode.TryGetValue(node, out var beamMarks)) return;

                    foreach (string beamMark in beamMarks)
                    {
                        // The key combines column, end and beam mark. A beam that reaches both
                        // ends of the same column still gets separate Top and Bot rows.
                        string key = columnMark + "|" + location + "|" + beamMark;
                        // HashSet.Add returns false for a key already queued, so that beam is
                        // skipped.
                        if (!seenInsert.Add(key)) continue;

                        // Computing here, after the duplicate check, means a beam mark is only
                        // calculated when it will actually be inserted.
                        var (width, height, length, direction) = CalcForBeams(beamMark);

                        // Each entry carries its own parameter dictionary. The column mark goes
                        // into MemberNo, and the beam mark goes into Mark.
                        batch.Add((
                            @"INSERT INTO FEA_Column_Connectivity
                          (MemberNo, Location, Mark, Width, Height, Length, BeamDirection)
                      VALUES
                          (@Member, @Location, @Mark, @Width, @Height, @Length, @BeamDirection);",
                            new Dictionary<string, object>
                            {
                                { "@Member", columnMark },
                                { "@Location", location },
                                { "@Mark", beamMark },
                                { "@Width", width },
                                { "@Height", height },
                                { "@Length", length },
                                { "@BeamDirection", direction }
                            }
                        ));
                    }
                }

                // Column marks without a resolved top and bottom node are passed over.
                foreach (string mark in columnMarks)
                {
                    if (!colTopBot.TryGetValue(mark, out var nodes)) continue;
                    // The Top and Bot strings written here are the Location values that
                    // GetBeamColumnConnectivityData later filters on.
                    AddRow(mark, nodes.Top, "Top");
                    AddRow(mark, nodes.Bot, "Bot");
                }

                // If no row was queued, the batch call is skipped and the table stays empty after
                // the earlier clear.
                if (batch.Count > 0)
                    sqlCommand.Execute_CRUDBatch(saveLoc, errLoc, batch);
            }
            catch (Exception ex)
            {
                // The error is logged first and then shown. Rows already cleared stay cleared.
                new HelperAPI().LogErrorToFile(ex, GlobalVariable.ErrorLocation);
                MessageBox.Show("Error loading data: " + ex.Message);
            }
        }

        /// <summary>
        /// Looks up one column member's top and bottom node by comparing the Z coordinates of its
        /// two ends, in the same way as the connectivity rebuild. It returns them as (endi, endj)
        /// in that order: top, then bottom.
        /// </summary>
        public (string endi, string endj) TopBotNodeColumnData(string saveLoc, string MemberNo)
        {
            string topBotQuery = @"
                        SELECT 
                            CASE WHEN ns.Z_Coordinate > ne.Z_Coordinate THEN ns.Node ELSE ne.Node END AS TopNode,
                            CASE WHEN ns.Z_Coordinate < ne.Z_Coordinate THEN ns.Node ELSE ne.Node END AS BottomNode
                        FROM FEA_Column_Member cm
                        JOIN FEA_Nodes ns ON cm.NodeStart = ns.Node
                        JOIN FEA_Nodes ne ON cm.NodeEnd   = ne.Node
                        WHERE cm.MemberNo = @MemberNo
                        LIMIT 1;";

            // Uses its own connection on saveLoc instead of GlobalVariable.SaveLocation, so
            // callers choose which database is read.
            using (var conn = new SQLiteConnection($"Data Source={saveLoc};Version=3;"))
            using (var cmd = new SQLiteCommand(topBotQuery, conn))
            {
                cmd.Parameters.AddWithValue("@MemberNo", MemberNo);
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    // Only the first row is read, and LIMIT 1 keeps the query to that row anyway.
                    if (reader.Read())
                    {
                        string endi = reader.GetString(0);
                        string endj = reader.GetString(1);
                        return (endi, endj);
                    }
                }
            }
            // If the member is not a column, or one of its nodes is missing from FEA_Nodes, the
            // join returns no row and both ends come back empty.
            return (string.Empty, string.Empty);
        }

        /// <summary>
        /// Returns the connectivity rows for one column end and beam direction. Each row gets a
        /// running Location number. The Width, Height and Length values are already in metres,
        /// because the connectivity rebuild divided them by 1000 before storing them.
        /// </summary>
        public DataTable GetBeamColumnConnectivityData(string saveLoc, string MemberNo, string Direction, string Location, int InitialLocation)
        {
            string query = @"
                            SELECT 
                                Width, Height, Length
                            FROM 
                                FEA_Column_Connectivity
                            WHERE 
                                MemberNo = @MemberNo 
                            AND BeamDirection = @Direction 
                            AND Location = @Location;";

            using (var conn = new SQLiteConnection($"Data Source={saveLoc};Version=3;"))
            using (var cmd = new SQLiteCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@MemberNo", MemberNo);
                cmd.Parameters.AddWithValue("@Direction", Direction);
                cmd.Parameters.AddWithValue("@Location", Location);

                using (var adapter = new SQLiteDataAdapter(cmd))
                {
                    var dt = new DataTable();
                    adapter.Fill(dt);

                  
                    // The SELECT returns only Width, Height and Length, so the integer Location
                    // column is added here.
                    if (!dt.Columns.Contains("Location"))
                    {
                        dt.Columns.Add("Location", typeof(int));
                    }

                    // Rows are numbered after InitialLocation. With InitialLocation 4 and three
                    // matching rows, the locations are 5, 6 and 7.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        var row = dt.Rows[i];
                        // Location is numbered in the order rows came back, and the query has no
                        // ORDER BY.
                        row["Location"] = InitialLocation + (i + 1);
                        row["Width"] = Convert.ToDouble(row["Width"]);
                        row["Height"] = Convert.ToDouble(row["Height"]);
                        row["Length"] = Convert.ToDouble(row["Length"]);
                    }

                    return dt;
                }
            }
        }

        /// <summary>
        /// Returns the other column members that meet at NodeNo, each with its section width,
        /// height and length converted to metres. Each row is stamped with the caller's MemberNo
        /// and Location.
        /// </summary>
        public DataTable GetColumnConnectivityData(string saveLoc, string MemberNo, string NodeNo, string Location)
        {
            // The subquery finds column members with NodeNo at either end, then keeps those whose
            // mark differs from @MemberNo. The caller's own column is dropped only when its mark
            // text equals the MemberNo passed in. Length is the straight-line distance between the
            // two end nodes, in coordinate units.
            string query = @"
                            SELECT 
                                Section.Width,
                                Section.Height,
                                SQRT(
                                    POW(StartNode.X_Coordinate - EndNode.X_Coordinate, 2) + 
                                    POW(StartNode.Y_Coordinate - EndNode.Y_Coordinate, 2) + 
                                    POW(StartNode.Z_Coordinate - EndNode.Z_Coordinate, 2)
                                ) AS Length
                            FROM FEA_MemberAssign AS MemAssign
                            JOIN FEA_Column_Member ColMember ON MemAssign.MemberNo = ColMember.MemberNo
                            JOIN FEA_Nodes StartNode ON ColMember.NodeStart = StartNode.Node
                            JOIN FEA_Nodes EndNode   ON ColMember.NodeEnd   = EndNode.Node
                            JOIN FEA_Sections Section ON MemAssign.SectionNo = Section.SectionNo
                            WHERE MemAssign.MemberNo IN (
                                SELECT DISTINCT mm.MemberNo
                                FROM FEA_MemberMark mm
                                WHERE mm.MemberNo IN (
                                    SELECT fb.MemberNo
                                    FROM FEA_Column_Member fb
                                    WHERE fb.NodeStart = @NodeNo OR fb.NodeEnd = @NodeNo
                                )
                                AND mm.Mark <> @MemberNo
                            );";

            using (var conn = new SQLiteConnection($"Data Source={saveLoc};Version=3;"))
            using (var cmd = new SQLiteCommand(query, conn))
            {
                cmd.Parameters.AddWithValue("@NodeNo", NodeNo);
                cmd.Parameters.AddWithValue("@MemberNo", MemberNo);

                using (var adapter = new SQLiteDataAdapter(cmd))
                {
                    var dt = new DataTable();
                    adapter.Fill(dt);

                    // MemberNo and Location are not selected by the query, so they are added as
                    // string columns before the loop fills them.
                    if (!dt.Columns.Contains("MemberNo")) dt.Columns.Add("MemberNo", typeof(string));
                    if (!dt.Columns.Contains("Location")) dt.Columns.Add("Location", typeof(string));

                    foreach (DataRow row in dt.Rows)
                    {
                        row["MemberNo"] = MemberNo;
                        row["Location"] = Location;
                        // A width of 400 becomes 0.4 and a length of 3000 becomes 3.0. This keeps
                        // the units consistent with the metre values in FEA_Column_Connectivity.
                        row["Width"] = Convert.ToDouble(row["Width"]) / 1000;
                        row["Height"] = Convert.ToDouble(row["Height"]) / 1000;
                        row["Length"] = Convert.ToDouble(row["Length"]) / 1000;
                    }

                    return dt;
                }
            }
        }

        /// <summary>
        /// Replaces the shared selection with every member assigned to section id. If no member
        /// uses that section, the result is whatever empty array the helper conversion gives.
        /// </summary>
        public void CallBackSelectElementSectionProperty(string id)
        {
            var sQLCommand = new SQLCommandLibrary();
            string query = $@"SELECT MemberNo FROM FEA_MemberAssign WHERE SectionNo = @SectionNo";

            var Paras = new Dictionary<string, object> { { "@SectionNo", id.ToString() } };

            var helper = new HelperAPI();

            // HelperAPI turns the MemberNo column into a sequence that is copied into a new array,
            // so the selection does not keep a reference to the DataTable.
            GraphicsStoredData.ColumnSelectedData = helper.DataTableToArray(sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras), GlobalVariable.ErrorLocation).ToArray();
        }

        /// <summary>
        /// Replaces the shared selection with the member numbers of all beams in design group
        /// groupId. A grouped mark lists several members, so the method splits each mark.
        /// </summary>
        public void CallBackSelectGroupDesign(string groupId)
        {
            var sQLCommand = new SQLCommandLibrary();

            var Paras = new Dictionary<string, object>
            {
                ["@Group"] = groupId
            };

            string distinctSql = $@"
                                SELECT Mark 
                                FROM FEA_MemberMark
                                WHERE ElementType = 'Beam' AND GroupName = @Group;";

            DataTable distinctTable = sQLCommand.GetDataTable(
                GlobalVariable.SaveLocation,
                GlobalVariable.ErrorLocation,
                distinctSql,
                Paras
            );

            // An unknown group yields an empty array and not null, so the methods that read the
            // selection see a length of zero.
            if (distinctTable == null || distinctTable.Rows.Count == 0)
            {
                GraphicsStoredData.ColumnSelectedData = Array.Empty<int>();
                return;
            }

            // The set removes duplicates when different marks list the same member.
            HashSet<int> accumulatedIds = new HashSet<int>();

            foreach (DataRow row in distinctTable.Rows)
            {
                if (row[0] == DBNull.Value) continue;

                string cell = row[0].ToString();

                
                // The marks "12,13" and "13,14" give the tokens 12, 13, 13 and 14. After trimming
                // and parsing, the selection becomes {12, 13, 14}. Empty tokens from ",," are
                // removed, and non-numeric tokens are ignored.
                string[] tokens = cell.Split(
                    new[] { ',' },
                    StringSplitOptions.RemoveEmptyEntries
                );

                foreach (string token in tokens)
                {
                    if (int.TryParse(token.Trim(), out int id))
                        accumulatedIds.Add(id);
                }
            }

            // The array follows the HashSet's enumeration order, not the order of the marks.
            GraphicsStoredData.ColumnSelectedData = accumulatedIds.ToArray();
        }

        /// <summary>
        /// Merges the selected beam members into one mark equal to their comma-joined numbers and
        /// flags them with GroupPart 1. It refuses when the active source is ETABS, when the
        /// members differ in section size, or when they mix GroupPart values. If it proceeds, it
        /// also empties the beam design and load working tables.
        /// </summary>
        public void CallBackGroupElement()
        {
            var sQLCommand = new SQLCommandLibrary();

            // The ETABS check runs before the confirmation, so the user is never asked.
            if (GraphicsStoredData.FEA_Use == "ETABS")
            {
                MessageBox.Show("For ETABS, Merge Not Applicable", "TalroNix... Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult result = MessageBox.Show(
                "Do you want to continue grouping the selected members?",
                "Confirm Grouping",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question
            );

            if (result != DialogResult.OK)
                return;

            var selectedMembers = GraphicsStoredData.ColumnSelectedData;
            if (selectedMembers == null || selectedMembers.Length == 0)
                return;

            // Beam design and load tables that are emptied whenever a grouping actually goes
            // through.
            string[] tablesToCheck = new[]
            {
                "StressList_Beam",
                "Beam_TempSaveDesign",
                "Beam_TempRebarLayer",
                "Beam_TempAppliedLoadRatio",
                "Beam_TempAppliedLoad"
            };

            var parameters = new List<(string Sql, Dictionary<string, object> Params)>();

            // Each table is counted now, but its DELETE is only queued into the same batch as the
            // updates. An early return after a failed check therefore leaves these tables
            // untouched.
            foreach (var table in tablesToCheck)
            {
                string chkSql = $"SELECT COUNT(1) FROM {table}";
                int chk = Convert.ToInt32(sQLCommand.StringScalar(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, chkSql, null));
                if (chk > 0)
                {
                    // A DELETE is queued only for tables that have rows. These entries are placed
                    // ahead of the mark updates and carry a null parameter dictionary.
                    parameters.Add(($"DELETE FROM {table}", null));
                }
            }

            // Builds one parameter per selected member. The selection [5, 7, 9] gives the
            // placeholders @m0, @m1 and @m2, bound to 5, 7 and 9, and the IN list becomes
            // "@m0,@m1,@m2".
            var Parasq = new Dictionary<string, object>();
            var paramNames = new List<string>();
            for (int i = 0; i < selectedMembers.Length; i++)
            {
                string pName = $"@m{i}";
                paramNames.Add(pName);
                Parasq[pName] = selectedMembers[i];
            }
            string inPlaceholders = string.Join(",", paramNames);

            // Section size is compared as a text key built from width and height. Sections 300 by
            // 500 and 300 by 600 give two distinct keys. Members that are not beams, or that have
            // no section, add no key.
            string dimSql = $@"
                                SELECT COUNT(DISTINCT fs.Width || '_' || fs.Height)
                                FROM FEA_MemberAssign fa
                                JOIN FEA_Beam_Member fb ON fa.MemberNo = fb.MemberNo
                                JOIN FEA_Sections fs ON fa.SectionNo = fs.SectionNo
                                WHERE fa.ElementType = 'Beam'
                                  AND fa.MemberNo IN ({inPlaceholders});";

            int dimDistinctCount = Convert.ToInt32(
                sQLCommand.StringScalar(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, dimSql, Parasq)
            );

            // A single key, or none, passes. Two or more keys block the grouping.
            if (dimDistinctCount > 1)
            {
                MessageBox.Show("Selected members do not have the same dimensions.", "TalroNix Beam... Error in Dimension Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Counts the distinct GroupPart values among the selection. Mixing members flagged 0
            // with members flagged 1 gives 2 and blocks the grouping.
            string groupSql = $@"
                                    SELECT COUNT(DISTINCT GroupPart)
                                    FROM FEA_MemberMark
                                    WHERE MemberNo IN ({inPlaceholders});";

            int groupDistinctCount = Convert.ToInt32(
                sQLCommand.StringScalar(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, groupSql, Parasq)
            );

            if (groupDistinctCount > 1)
            {
                MessageBox.Show("Please select members that belong to the same group.", "TalroNix Beam... Error in Grouping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Both branches give the same text for a single member. For [5, 7, 9] every member
            // gets the mark "5,7,9", which the connectivity and group-selection code later split
            // on commas.
            string markValue = selectedMembers.Length == 1
                ? selectedMembers[0].ToString()
                : string.Join(",", selectedMembers);

            foreach (var member in selectedMembers)
            {
                // The same mark is written to every selected member's FEA_MemberMark row, together
                // with GroupPart 1.
                string updateSql = @"
                                    UPDATE FEA_MemberMark
                                    SET Mark = @Mark,
                                        GroupPart = 1
                                    WHERE MemberNo = @MemberNo;";

                var paramss = new Dictionary<string, object>
                {
                    ["@Mark"] = markValue,
                    ["@MemberNo"] = member
                };

                parameters.Add((updateSql, paramss));
            }

            // The table clears and all mark updates go in one call, with the clears first in the
            // list.
            sQLCommand.Execute_CRUDBatch(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, parameters);

            MessageBox.Show(
                "Selected members successfully grouped.",
                "Done",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
            );
        }

        /// <summary>
        /// Gives each selected member its own number back as its mark and clears GroupPart to 0.
        /// Like grouping, it also empties the beam design and load working tables, but it runs no
        /// dimension or group checks and has no ETABS check.
        /// </summary>
        public void CallBackUnGroupElement()
        {
            var sQLCommand = new SQLCommandLibrary();

            DialogResult result = MessageBox.Show(
                "Do you want to continue ungrouping the selected members?",
                "Confirm UnGrouping",
                MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question
            );

            if (result != DialogResult.OK)
                return;

            var selectedMembers = GraphicsStoredData.ColumnSelectedData;
            if (selectedMembers == null || selectedMembers.Length == 0)
                return;

            // The same five working tables that grouping clears.
            string[] tablesToCheck = new[]
            {
                "StressList_Beam",
                "Beam_TempSaveDesign",
                "Beam_TempRebarLayer",
                "Beam_TempAppliedLoadRatio",
                "Beam_TempAppliedLoad"
            };

            var parameters = new List<(string Sql, Dictionary<string, object> Params)>();

            foreach (var table in tablesToCheck)
            {
                string chkSql = $"SELECT COUNT(1) FROM {table}";
                int chk = Convert.ToInt32(sQLCommand.StringScalar(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, chkSql, null));
                if (chk > 0)
                {
                    parameters.Add(($"DELETE FROM {table}", null));
                }
            }

            // Only the selected members change. If members 5, 7 and 9 share the mark "5,7,9" and
            // only 7 is ungrouped, 5 and 9 keep "5,7,9" while 7 gets the mark 7.
            foreach (var member in selectedMembers)
            {
                // Mark is bound to the integer member number, so the stored mark is that number
                // alone.
                string updateSql = @"
                                    UPDATE FEA_MemberMark
                                    SET Mark = @Mark,
                                        GroupPart = 0
                                    WHERE MemberNo = @MemberNo;";

                var paramss = new Dictionary<string, object>
                {
                    ["@Mark"] = member,
                    ["@MemberNo"] = member
                };

                parameters.Add((updateSql, paramss));
            }

            sQLCommand.Execute_CRUDBatch(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, parameters);

            MessageBox.Show(
                "Selected members successfully ungrouped.",
                "Done",
                MessageBoxButtons.OK,
                MessageBoxIcon.Information
            );
        }

        /// <summary>
        /// Returns the distinct beam design-group names, leaving out the placeholder 'None'.
        /// </summary>
        public DataTable CallBackGetBeamGroup()
        {
            string query = @"SELECT 
                                        DISTINCT GroupName 
                                    FROM 
                                        FEA_MemberMark  
                                    WHERE 
                                        GroupName <> 'None' AND ElementType = 'Beam';";
            return new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null);
        }

        /// <summary>
        /// Checks that the current selection shares one section size and one GroupPart value, then
        /// returns the distinct marks of the selected members. It returns null when either check
        /// fails, so callers must handle null as well as an empty list.
        /// </summary>
        public List<string> CallBackGetBeamMemberForGroup()
        {
            // The member numbers are joined straight into the IN list. [5, 7] gives "IN (5,7)",
            // and a single member gives "IN (5)".
            string Selected = GraphicsStoredData.ColumnSelectedData.Length == 1
                ? GraphicsStoredData.ColumnSelectedData[0].ToString()
                : string.Join(",", GraphicsStoredData.ColumnSelectedData);

            string query = $@"SELECT 
                                    COUNT(DISTINCT fs.Width || '_' || fs.Height) AS DistinctCount
                                FROM 
                                    FEA_MemberAssign fa 
                                JOIN 
                                    FEA_Beam_Member fcm ON fa.MemberNo = fcm.MemberNo 
                                JOIN 
                                    FEA_Sections fs ON fa.SectionNo = fs.SectionNo 
                                WHERE 
                                    fa.ElementType = 'Beam' AND
                                    fa.MemberNo IN ({Selected});";

            int count = Convert.ToInt32(new SQLCommandLibrary().StringScalar(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null));

            // Same test as in grouping: more than one distinct width/height key means the
            // selection mixes sizes.
            if (count > 1)
            {
                MessageBox.Show("Please select is not same dimension.", "TalroNix Beam... Error in Dimension Check", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The error dialog has already been shown at this point, and null tells the caller
                // to stop.
                return null;
            }
            
            string query1 = $@"SELECT 
                                        COUNT(DISTINCT GroupPart) AS DistinctCount
                                    FROM 
                                        FEA_MemberMark               
                                    WHERE   
                                        MemberNo IN ({Selected});";

            count = Convert.ToInt32(new SQLCommandLibrary().StringScalar(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query1, null));

            if (count > 1)
            {
                MessageBox.Show("Please select member is part of same Group", "TalroNix Beam... Error in Grouping", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            // Grouped members share one mark, so three members grouped as "5,7,9" contribute a
            // single entry.
            string query2 = $@"SELECT 
                                        DISTINCT Mark 
                                    FROM 
                                        FEA_MemberMark 
                                    WHERE               
                                        MemberNo IN ({Selected})";

            DataTable dt = new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query2, null);

            List<string> list = new List<string>();

            foreach (DataRow row in dt.Rows)
            {
                list.Add(row["Mark"].ToString());
            }

            return list;
        }

        /// <summary>
        /// Returns the distinct marks assigned to a beam design group. The query does not filter on
        /// ElementType.
        /// </summary>
        public List<string> CallBackGetMembersToGroupBeam(string groupName)
        {
            string query = "SELECT DISTINCT Mark FROM FEA_MemberMark WHERE GroupName = @GroupName;";
            var Paras = new Dictionary<string, object> { { "@GroupName", groupName } };
            DataTable dt = new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
            List<string> list = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                list.Add(row["Mark"].ToString());
            }
            return list;
        }
        
        /// <summary>
        /// True if any FEA_MemberMark row already carries this GroupName, whatever its element
        /// type, so callers can reject a duplicate name.
        /// </summary>
        public bool CallBackIsGroupBeamNameExists(string groupName)
        {
            var Paras = new Dictionary<string, object>
            {
                ["@Group"] = groupName
            };

            string query = @"SELECT * FROM FEA_MemberMark WHERE GroupName = @Group";

            return new SQLCommandLibrary().DataHasRows(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
        }

        /// <summary>
        /// Maintains beam design groups by writing GroupName onto rows whose Mark matches. Add tags
        /// the listed marks, Delete resets the whole group to 'None', and Update resets and then
        /// re-tags, so marks dropped from the list fall back to 'None'. Each statement is run with
        /// its own Execute_CRUD call.
        /// </summary>
        public void CallBackAssignUpdatedDeleteGroupBeam(string action, string groupName, List<string> members)
        {
            // Add does not clear the group first, so marks already in the group stay in it.
            if (action == "Add")
            {
                foreach (string item in members)
                {
                    var Paras = new Dictionary<string, object>
                    {
                        ["@Group"] = groupName,
                        ["@Mark"] = item
                    };

                    string query = @"UPDATE FEA_MemberMark SET GroupName = @Group WHERE Mark = @Mark";

                    new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
            }

            else if (action == "Delete")
            {
                // Delete ignores members, and every row of the group gets 'None'. The double
                // semicolon is an empty statement in C# and has no effect.
                string query = "UPDATE FEA_MemberMark SET GroupName = @GroupNameNone WHERE GroupName = @GroupName"; ;

                var Paras = new Dictionary<string, object> { { "@GroupNameNone", "None" }, { "@GroupName", groupName } };

                new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
            }

            else if (action == "Update")
            {
                // The reset must come before the re-tagging. Without it, a mark removed from the
                // list would keep the group name.
                string whereNone = "UPDATE FEA_MemberMark SET GroupName = @GroupNameNone WHERE GroupName = @GroupName"; ;

                var ParasNone = new Dictionary<string, object> { { "@GroupNameNone", "None" }, { "@GroupName", groupName } };

                new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, whereNone, ParasNone);

                // A mark shared by several members tags all of their rows at once, because the
                // WHERE clause matches on Mark.
                foreach (string item in members)
                {
                    string query = "UPDATE FEA_MemberMark SET GroupName = @GroupName WHERE Mark = @Mark";

                    var Paras = new Dictionary<string, object> { { "@GroupName", groupName }, { "@Mark", item } };
                    new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
            }
        }

        /// <summary>
        /// Returns the distinct column group names from GroupColumn, leaving out 'None'.
        /// </summary>
        public DataTable CallBackGetColumnGroup()
        {
            string query = @"SELECT 
                                        DISTINCT GroupColumn 
                                    FROM 
                                        FEA_MemberMark  
                                    WHERE 
                                        GroupColumn <> 'None' AND ElementType = 'Column';";
            return new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null);
        }

        /// <summary>
        /// True if any FEA_MemberMark row already carries this GroupColumn value. Element type is
        /// not checked.
        /// </summary>
        public bool CallBackIsGroupColumnNameExists(string groupName)
        {
            var Paras = new Dictionary<string, object>
            {
                ["@Group"] = groupName
            };

            string query = @"SELECT * FROM FEA_MemberMark WHERE GroupColumn = @Group";

            return new SQLCommandLibrary().DataHasRows(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
        }

        /// <summary>
        /// Works like the beam version but writes the GroupColumn field: Add tags the listed marks,
        /// Delete resets the group to 'None', and Update resets and then re-tags.
        /// </summary>
        public void CallBackAssignUpdatedDeleteGroupColumn(string action, string groupName, List<string> members)
        {
            if (action == "Add")
            {
                foreach (string item in members)
                {
                    var Paras = new Dictionary<string, object>
                    {
                        ["@Group"] = groupName,
                        ["@Mark"] = item
                    };

                    string query = @"UPDATE FEA_MemberMark SET GroupColumn = @Group WHERE Mark = @Mark";

                    new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
            }

            else if (action == "Delete")
            {
                // Every row in this column group is reset to 'None', and the members list is not
                // used.
                string query = "UPDATE FEA_MemberMark SET GroupColumn = @GroupNameNone WHERE GroupColumn = @GroupName"; ;

                var Paras = new Dictionary<string, object> { { "@GroupNameNone", "None" }, { "@GroupName", groupName } };

                new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
            }

            else if (action == "Update")
            {
                // Clearing first means marks left out of the new list drop out of the group.
                string whereNone = "UPDATE FEA_MemberMark SET GroupColumn = @GroupNameNone WHERE GroupColumn = @GroupName"; ;

                var ParasNone = new Dictionary<string, object> { { "@GroupNameNone", "None" }, { "@GroupName", groupName } };

                new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, whereNone, ParasNone);

                foreach (string item in members)
                {
                    string query = "UPDATE FEA_MemberMark SET GroupColumn = @GroupName WHERE Mark = @Mark";

                    var Paras = new Dictionary<string, object> { { "@GroupName", groupName }, { "@Mark", item } };
                    new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
            }
        }

        /// <summary>
        /// Returns the distinct marks in a column group, matched on GroupColumn.
        /// </summary>
        public List<string> CallBackGetMembersToGroupColumn(string groupName)
        {
            string query = "SELECT DISTINCT Mark FROM FEA_MemberMark WHERE GroupColumn = @GroupName;";
            var Paras = new Dictionary<string, object> { { "@GroupName", groupName } };
            DataTable dt = new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
            List<string> list = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                list.Add(row["Mark"].ToString());
            }
            return list;
        }

        /// <summary>
        /// Returns the distinct isolated-footing design group names from the footing working table,
        /// leaving out 'None'.
        /// </summary>
        public DataTable CallBackGetDistinctGroupFootingNames()
        {
            string query = "SELECT DISTINCT GroupDesign FROM Foundation_Isolated_TempSaveDesign WHERE GroupDesign <> 'None';";
            return new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null);
        }

        /// <summary>
        /// True if any isolated-footing working row already uses this GroupDesign name.
        /// </summary>
        public bool CallBackIsGroupFootingNameExists(string groupName)
        {
            var Paras = new Dictionary<string, object>
            {
                ["@Group"] = groupName
            };

            string query = "SELECT * FROM Foundation_Isolated_TempSaveDesign WHERE GroupDesign = @Group";

            return new SQLCommandLibrary().DataHasRows(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
        }

        /// <summary>
        /// Returns the distinct Support values assigned to a footing design group.
        /// </summary>
        public List<string> CallBackGetGroupFooting(string groupName)
        {
            string query = "SELECT DISTINCT Support FROM Foundation_Isolated_TempSaveDesign WHERE GroupDesign = @GroupName;";
            var Paras = new Dictionary<string, object> { { "@GroupName", groupName } };
            DataTable dt = new SQLCommandLibrary().GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
            List<string> list = new List<string>();
            foreach (DataRow row in dt.Rows)
            {
                list.Add(row["Support"].ToString());
            }
            return list;
        }

        /// <summary>
        /// Maintains isolated-footing design groups on the footing working table, keyed by Support
        /// instead of Mark. It uses the same Add, Delete and reset-then-retag Update pattern as the
        /// beam and column groups.
        /// </summary>
        public void CallBackAssignUpdatedDeleteGroupFooting(string action, string groupName, List<string> members)
        {
            if (action == "Add")
            {
                foreach (string item in members)
                {
                    var Paras = new Dictionary<string, object>
                    {
                        ["@GroupDesign"] = groupName,
                        ["@Support"] = item
                    };

                    string query = @"UPDATE Foundation_Isolated_TempSaveDesign SET GroupDesign = @GroupDesign WHERE Support = @Support";

                    new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
            }
            else if (action == "Delete")
            {
                // All supports in the group return to 'None', whatever the members list holds.
                string query = "UPDATE Foundation_Isolated_TempSaveDesign SET GroupDesign = @GroupDesignNone WHERE GroupDesign = @GroupDesign";

                var Paras = new Dictionary<string, object> { { "@GroupDesignNone", "None" }, { "@GroupDesign", groupName } };
                new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
            }
            else if (action == "Update")
            {
                // The reset runs first, so supports missing from the new list end up as 'None'.
                string whereNone = "UPDATE Foundation_Isolated_TempSaveDesign SET GroupDesign = @GroupDesignNone WHERE GroupDesign = @GroupDesign";
                var ParasNone = new Dictionary<string, object> { { "@GroupDesignNone", "None" }, { "@GroupDesign", groupName } };
                new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, whereNone, ParasNone);

                foreach (string item in members)
                {
                    string query = "UPDATE Foundation_Isolated_TempSaveDesign SET GroupDesign = @GroupDesign WHERE Support = @Support";
                    var Paras = new Dictionary<string, object> { { "@GroupDesign", groupName }, { "@Support", item } };
                    new SQLCommandLibrary().Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
            }
        }

        /// <summary>
        /// Returns the stored row for one section, or an empty table with no columns when the
        /// number is blank, so callers always get a DataTable.
        /// </summary>
        public DataTable CallBackGetBeamSection(string SectionNumber)
        {
            // A null, empty or whitespace-only number returns before any database access.
            if (string.IsNullOrWhiteSpace(SectionNumber)) return new DataTable();

            var sqlCommand = new SQLCommandLibrary();

            var Paras = new Dictionary<string, object>
            {
                ["@SectionNo"] = SectionNumber
            };

            string query = $@"
                                SELECT SectionNo, Width, Height, Material, ShapeType
                                FROM FEA_Sections
                                WHERE SectionNo = @SectionNo;";

            return sqlCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
        }

        /// <summary>
        /// Adds, updates or deletes an FEA_Sections row according to action. Add numbers the new
        /// section itself and ignores sectionNo. Delete confirms first, showing the width and
        /// height, and is blocked while any member assignment still uses the section.
        /// </summary>
        public void CallBackAddUpdateDeleteSection(string action, string sectionNo, double width, double height, string material, string shapeType)
        {
            var sQLCommand = new SQLCommandLibrary();
            var helperCommand = new HelperAPI();

            try
            {
                // Width and height are stored as given. Other methods here divide them by 1000
                // when reading, so a 300 wide section is read back as 0.3.
                if (action == "Add")
                {
                    var Paras = new Dictionary<string, object>
                    {
                        { "@SectionNo", GetNextSectionNumber(sQLCommand) },
                        { "@Width", width },
                        { "@Height", height },
                        { "@Material", material },
                        { "@ShapeType", shapeType }
                    };

                    string query = "INSERT INTO FEA_Sections (SectionNo, Width, Height, Material, ShapeType) VALUES (@SectionNo, @Width, @Height, @Material, @ShapeType)";
                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
                else if (action == "Update")
                {
                    // Update replaces all four properties of the section with that number. An
                    // unknown number changes no row.
                    var Paras = new Dictionary<string, object>
                    {
                        { "@SectionNo", sectionNo },
                        { "@Width", width },
                        { "@Height", height },
                        { "@Material", material },
                        { "@ShapeType", shapeType }
                    };

                    string query = "UPDATE FEA_Sections SET Width = @Width, Height = @Height, Material = @Material, ShapeType = @ShapeType WHERE SectionNo = @SectionNo";
                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
                else if (action == "Delete")
                {
                    // A null sectionNo is taken as "nothing selected" and only produces a warning.
                    if (sectionNo != null)
                    {
                        DialogResult result = MessageBox.Show($"Are you sure you want to delete Section Name: {width} x {height}?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes) return;

                        // The usage check binds the number as a string, while the delete below
                        // binds the original value.
                        var Paras = new Dictionary<string, object> { { "@SectionNo", sectionNo.ToString() } };

                        string checkSql = "SELECT COUNT(*) AS Cnt FROM FEA_MemberAssign WHERE SectionNo = @SectionNo";
                        DataTable checkDt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSql, Paras);
                        if (checkDt.Rows.Count > 0 && Convert.ToInt32(checkDt.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this section. It is currently in use by members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Reached only after a Yes answer and a zero usage count.
                        var paramss = new Dictionary<string, object> { { "@SectionNo", sectionNo } };
                        string deleteSql = "DELETE FROM FEA_Sections WHERE SectionNo = @SectionNo";
                        sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, deleteSql, paramss);

                        MessageBox.Show("Section successfully deleted.", "Delete Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Please select a section to delete.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Warning: " + ex.Message, "System", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                helperCommand.LogErrorToFile(ex, GlobalVariable.ErrorLocation);
            }
        }

        /// <summary>
        /// Returns MAX(SectionNo) + 1. It falls back to 1 for an empty table or on any error, so
        /// sections 1 to 4 give 5.
        /// </summary>
        private static int GetNextSectionNumber(SQLCommandLibrary sQLCommand)
        {
            try
            {
                string query = "SELECT MAX(SectionNo) AS MaxSectionNo FROM FEA_Sections";
                DataTable dt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null);
                if (dt.Rows.Count > 0 && dt.Rows[0]["MaxSectionNo"] != DBNull.Value)
                {
                    return Convert.ToInt32(dt.Rows[0]["MaxSectionNo"]) + 1;
                }
                return 1;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Assigns newSectionNo to each selected member. Unlike the level update, it runs one
        /// UPDATE per member and does not batch them.
        /// </summary>
        public void CallBackUpdateMembersSection(string newSectionNo)
        {
            var sqlCommand = new SQLCommandLibrary();
            int[] selectedMembers = GraphicsStoredData.ColumnSelectedData;
            if (selectedMembers == null || selectedMembers.Length == 0) return;

            try
            {
                // Statements run one at a time. If an update throws, the members before it are
                // already changed and the rest are not.
                foreach (var member in selectedMembers)
                {
                    if (string.IsNullOrWhiteSpace(member.ToString()))
                    {
                        continue;
                    }

                    var Paras = new Dictionary<string, object>
                    {
                        { "@NewSectionNo", newSectionNo },
                        { "@MemberNo", member }
                    };

                    string updateSql = @"UPDATE FEA_MemberAssign 
                            SET SectionNo = @NewSectionNo 
                            WHERE MemberNo = @MemberNo";

                    // The parameters are rebuilt for each member with the same new section number.
                    sqlCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, updateSql, Paras);
                }

                MessageBox.Show("Section updated for selected members.", "Update Successful", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Warning: " + ex.Message, "System", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                new HelperAPI().LogErrorToFile(ex, GlobalVariable.ErrorLocation);
            }
        }

        /// <summary>
        /// Returns the material row for one number, or an empty table with no columns when the
        /// number is blank.
        /// </summary>
        public DataTable CallBackGetMaterialDatabase(string MaterialNumber)
        {
            // Blank input returns before any database access.
            if (string.IsNullOrWhiteSpace(MaterialNumber)) return new DataTable();

            var sqlCommand = new SQLCommandLibrary();
            var Paras = new Dictionary<string, object>
            {
                ["@MaterialNo"] = MaterialNumber
            };

            string query = $@"
                                SELECT MaterialNo, ConcreteFc, MainYieldStrengthFy, StirrupYieldStrengthFy, ModulusElasticity, YieldStrainEcu
                                FROM FEA_MaterialProperties
                                WHERE MaterialNo = @MaterialNo;";

            DataTable result = sqlCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);

            return result;
        }

        /// <summary>
        /// Adds, updates or deletes a row in FEA_MaterialProperties according to action. Add
        /// numbers the record itself. Delete confirms first and is blocked if the material is
        /// referenced by any of five design tables: beam, column, isolated, combined and strap
        /// footing.
        /// </summary>
        public void CallBackAddUpdateDeleteMaterial(string action, string materialNo, double concrete, double mainBar, double stirrup, double elasticity, double ecu)
        {
            var sQLCommand = new SQLCommandLibrary();
            var helperCommand = new HelperAPI();

            try
            {
                // The new material number is one above the current maximum, and materialNo is
                // ignored.
                if (action == "Add")
                {
                    var Paras = new Dictionary<string, object>
                    {
                        { "@MaterialNo", GetNextMaterialNumber(sQLCommand) },
                        { "@ConcreteFc", concrete },
                        { "@MainYieldStrengthFy", mainBar },
                        { "@StirrupYieldStrengthFy", stirrup },
                        { "@ModulusElasticity", elasticity },
                        { "@YieldStrainEcu", ecu }
                    };

                    string query = "INSERT INTO FEA_MaterialProperties (MaterialNo, ConcreteFc, MainYieldStrengthFy, StirrupYieldStrengthFy, ModulusElasticity, YieldStrainEcu) VALUES (@MaterialNo, @ConcreteFc, @MainYieldStrengthFy, @StirrupYieldStrengthFy, @ModulusElasticity, @YieldStrainEcu)";
                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
                else if (action == "Update")
                {
                    var Paras = new Dictionary<string, object>
                    {
                        { "@MaterialNo", materialNo },
                        { "@ConcreteFc", concrete },
                        { "@MainYieldStrengthFy", mainBar },
                        { "@StirrupYieldStrengthFy", stirrup },
                        { "@ModulusElasticity", elasticity },
                        { "@YieldStrainEcu", ecu }
                    };

                    string query = "UPDATE FEA_MaterialProperties SET ConcreteFc = @ConcreteFc, MainYieldStrengthFy = @MainYieldStrengthFy, StirrupYieldStrengthFy = @StirrupYieldStrengthFy, ModulusElasticity = @ModulusElasticity, YieldStrainEcu = @YieldStrainEcu WHERE MaterialNo = @MaterialNo";
                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
                else if (action == "Delete")
                {
                    if (materialNo != null)
                    {
                        DialogResult result = MessageBox.Show($"Are you sure you want to delete Material No: {materialNo}?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes) return;

                        // The five usage checks run in order, and the first table with a reference
                        // stops the delete with a message naming that member type.
                        var Paras = new Dictionary<string, object> { { "@MaterialProperties", materialNo.ToString() } };
                        string checkSql = "SELECT COUNT(*) AS Cnt FROM Beam_SaveDesign WHERE MaterialProperties = @MaterialProperties";
                        DataTable checkDt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSql, Paras);
                        if (checkDt.Rows.Count > 0 && Convert.ToInt32(checkDt.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Beam members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var Parass = new Dictionary<string, object> { { "@MaterialProperties", materialNo.ToString() } };
                        string checkSql1 = "SELECT COUNT(*) AS Cnt FROM Column_aSaveDesign WHERE MaterialProperties = @MaterialProperties";
                        DataTable checkDt1 = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSql1, Parass);
                        if (checkDt1.Rows.Count > 0 && Convert.ToInt32(checkDt1.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Column members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var Parasss = new Dictionary<string, object> { { "@MaterialProperties", materialNo.ToString() } };
                        string checkSql2 = "SELECT COUNT(*) AS Cnt FROM Foundation_Isolated_SaveData WHERE MaterialProperties = @MaterialProperties";
                        DataTable checkDt2 = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSql2, Parasss);
                        if (checkDt2.Rows.Count > 0 && Convert.ToInt32(checkDt2.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Footing members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var Paraq = new Dictionary<string, object> { { "@MaterialProperties", materialNo.ToString() } };
                        string checkSq = "SELECT COUNT(*) AS Cnt FROM Foundation_Combined_SaveData WHERE MaterialProperties = @MaterialProperties";
                        DataTable checkDt3 = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSq, Paraq);
                        if (checkDt3.Rows.Count > 0 && Convert.ToInt32(checkDt3.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Combined Footing members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var Paraw = new Dictionary<string, object> { { "@MaterialProperties", materialNo.ToString() } };
                        string checkSw = "SELECT COUNT(*) AS Cnt FROM Foundation_Strap_SaveData WHERE MaterialProperties = @MaterialProperties";
                        DataTable checkDt4 = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSw, Paraw);
                        if (checkDt4.Rows.Count > 0 && Convert.ToInt32(checkDt4.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Strap Footing members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Reached only when all five counts are zero.
                        var Paras3 = new Dictionary<string, object> { { "@MaterialNo", materialNo } };
                        string deleteSql = "DELETE FROM FEA_MaterialProperties WHERE MaterialNo = @MaterialNo";
                        sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, deleteSql, Paras3);

                        MessageBox.Show("Material successfully deleted.", "Delete Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Please select a section to delete.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Warning: " + ex.Message, "System", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                helperCommand.LogErrorToFile(ex, GlobalVariable.ErrorLocation);
            }
        }

        /// <summary>
        /// Returns MAX(MaterialNo) + 1, or 1 when the table is empty or the query fails.
        /// </summary>
        private static int GetNextMaterialNumber(SQLCommandLibrary sQLCommand)
        {
            try
            {
                string query = "SELECT MAX(MaterialNo) AS MaxMaterialNo FROM FEA_MaterialProperties";
                DataTable dt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null);
                if (dt.Rows.Count > 0 && dt.Rows[0]["MaxMaterialNo"] != DBNull.Value)
                {
                    return Convert.ToInt32(dt.Rows[0]["MaxMaterialNo"]) + 1;
                }
                return 1;
            }
            catch
            {
                return 1;
            }
        }

        /// <summary>
        /// Returns the soil record for one number, or an empty table with no columns when the
        /// number is blank.
        /// </summary>
        public DataTable CallBackGetSoilDatabase(string MaterialNumber)
        {
            if (string.IsNullOrWhiteSpace(MaterialNumber)) return new DataTable();

            var sqlCommand = new SQLCommandLibrary();
            var Paras = new Dictionary<string, object>
            {
                ["@MaterialNo"] = MaterialNumber
            };

            string query = $@"
                                SELECT MaterialNo, SDA, Density, Coeff, Angle, WaterTable
                                FROM FEA_SoilProperties
                                WHERE MaterialNo = @MaterialNo;";

            DataTable result = sqlCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);

            return result;

        }

        /// <summary>
        /// Adds, updates or deletes a row in FEA_SoilProperties with the same pattern as materials.
        /// Delete is blocked if the isolated, combined or strap footing tables reference the record
        /// in their SoilProperties field.
        /// </summary>
        public void CallBackAddUpdateDeleteSoil(string action, string materialNo, double sDA, double density, double coeff, double angle, double waterTable)
        {
            var sQLCommand = new SQLCommandLibrary();
            var helperCommand = new HelperAPI();

            try
            {
                if (action == "Add")
                {
                    var Paras = new Dictionary<string, object>
                    {
                        { "@MaterialNo", GetNextSoilNumber(sQLCommand) },
                        { "@SDA", sDA },
                        { "@Density", density },
                        { "@Coeff", coeff },
                        { "@Angle", angle },
                        { "@WaterTable", waterTable }
                    };

                    string query = "INSERT INTO FEA_SoilProperties (MaterialNo, SDA, Density, Coeff, Angle, WaterTable) VALUES (@MaterialNo, @SDA, @Density, @Coeff, @Angle, @WaterTable)";
                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
                else if (action == "Update")
                {
                    var Paras = new Dictionary<string, object>
                    {
                        { "@MaterialNo", materialNo },
                        { "@SDA", sDA },
                        { "@Density", density },
                        { "@Coeff", coeff },
                        { "@Angle", angle },
                        { "@WaterTable", waterTable }
                    };

                    string query = "UPDATE FEA_SoilProperties SET SDA = @SDA, Density = @Density, Coeff = @Coeff, Angle = @Angle, WaterTable = @WaterTable WHERE MaterialNo = @MaterialNo";
                    sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, Paras);
                }
                else if (action == "Delete")
                {
                    if (materialNo != null)
                    {
                        DialogResult result = MessageBox.Show($"Are you sure you want to delete Material No: {materialNo}?", "Confirm Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result != DialogResult.Yes) return;

                        // The three footing checks run in order, and the first table that uses
                        // this soil record blocks the delete.
                        var Paras = new Dictionary<string, object> { { "@SoilProperties", materialNo.ToString() } };
                        string checkSql = "SELECT COUNT(*) AS Cnt FROM Foundation_Isolated_SaveData WHERE SoilProperties = @SoilProperties";
                        DataTable checkDt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSql, Paras);
                        if (checkDt.Rows.Count > 0 && Convert.ToInt32(checkDt.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Isolated Footing members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var Parass = new Dictionary<string, object> { { "@SoilProperties", materialNo.ToString() } };
                        string checkSql1 = "SELECT COUNT(*) AS Cnt FROM Foundation_Combined_SaveData WHERE SoilProperties = @SoilProperties";
                        DataTable checkDt1 = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSql1, Parass);
                        if (checkDt1.Rows.Count > 0 && Convert.ToInt32(checkDt1.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Combined Footing members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        var Paraw = new Dictionary<string, object> { { "@SoilProperties", materialNo.ToString() } };
                        string checkSw = "SELECT COUNT(*) AS Cnt FROM Foundation_Strap_SaveData WHERE SoilProperties = @SoilProperties";
                        DataTable checkDt4 = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, checkSw, Paraw);
                        if (checkDt4.Rows.Count > 0 && Convert.ToInt32(checkDt4.Rows[0]["Cnt"]) > 0)
                        {
                            MessageBox.Show("Cannot delete this material. It is currently in use by Strap Footing members.", "Delete Blocked", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // Runs only after the user confirmed and all three counts were zero.
                        var Paras3 = new Dictionary<string, object> { { "@MaterialNo", materialNo } };
                        string deleteSql = "DELETE FROM FEA_SoilProperties WHERE MaterialNo = @MaterialNo";
                        sQLCommand.Execute_CRUD(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, deleteSql, Paras3);

                        MessageBox.Show("Material successfully deleted.", "Delete Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Please select a section to delete.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Warning: " + ex.Message, "System", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                helperCommand.LogErrorToFile(ex, GlobalVariable.ErrorLocation);
            }
        }

        /// <summary>
        /// Returns MAX(MaterialNo) + 1 from the soil table, or 1 for an empty table or on error. It
        /// is numbered separately from the material table.
        /// </summary>
        private static int GetNextSoilNumber(SQLCommandLibrary sQLCommand)
        {
            try
            {
                string query = "SELECT MAX(MaterialNo) AS MaxMaterialNo FROM FEA_SoilProperties";
                DataTable dt = sQLCommand.GetDataTable(GlobalVariable.SaveLocation, GlobalVariable.ErrorLocation, query, null);
                if (dt.Rows.Count > 0 && dt.Rows[0]["MaxMaterialNo"] != DBNull.Value)
                {
                    return Convert.ToInt32(dt.Rows[0]["MaxMaterialNo"]) + 1;
                }
                return 1;
            }
            catch
            {
                return 1;
            }
        }
    }
}
