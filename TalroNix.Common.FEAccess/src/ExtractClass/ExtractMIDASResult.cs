using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using TalroNix.Common.FEAccess.ExtractClass.ETABS;
using TalroNix.Common.FEAccess.ExtractClass.Midas;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.GraphicsData;
using TalroNix.Common.HelperFunction;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    /// <summary>
    /// Extracts the model and analysis results from the tables MIDAS exports, one comma-separated
    /// file per kind with one header row, in metres and kN (README, "MIDAS result files"). The host
    /// puts the file locations in FEAAccessStoreData; nothing here talks to a running MIDAS. The
    /// tables filled are those the ETABS extractor fills for the same call.
    /// </summary>
    internal class ExtractMIDASResult
    {
        private readonly HelperAPI helperAPI = new HelperAPI();
        private readonly SQLCommandLibrary sqlCommand = new SQLCommandLibrary();
        private readonly ExtractGeneralResult extractGeneral = new ExtractGeneralResult();

        // ===================================================================
        // File locations: stored in the project file, read back when it is opened
        // ===================================================================
        public void SetCountNodeLocationMIDAS(string saveLocation, string errorLocation)
            => StoreLocation(saveLocation, errorLocation, "MIDASNode", FEAAccessStoreData.MIDASNodesLocation);

        public void SetCountMemberLocationMIDAS(string saveLocation, string errorLocation)
            => StoreLocation(saveLocation, errorLocation, "MIDASMember", FEAAccessStoreData.MIDASElementsLocation);

        public void SetCountMaterialLocationMIDAS(string saveLocation, string errorLocation)
            => StoreLocation(saveLocation, errorLocation, "MIDASMaterial", FEAAccessStoreData.MIDASMaterialsLocation);

        public void SetCountSectionsLocationMIDAS(string saveLocation, string errorLocation)
            => StoreLocation(saveLocation, errorLocation, "MIDASSection", FEAAccessStoreData.MIDASSectionsLocation);

        public void SetLoadCombinationLocationMIDAS(string saveLocation, string errorLocation)
            => StoreLocation(saveLocation, errorLocation, "MIDASLoadCombination", FEAAccessStoreData.MIDASLoadCombinationLocation);

        public void SetColumnBeamStressLocationMIDAS(string saveLocation, string errorLocation)
            => StoreLocation(saveLocation, errorLocation, "MIDASColumnBeamStress", FEAAccessStoreData.MIDASColumnBeamStressLocation);

        public void SetReactionStressLocationMIDAS(string saveLocation, string errorLocation)
            => StoreLocation(saveLocation, errorLocation, "MIDASReactionStress", FEAAccessStoreData.MIDASReactionStressLocation);

        public void GetCountNodeLocationMIDAS(string saveLocation, string errorLocation)
            => FEAAccessStoreData.MIDASNodesLocation = ReadLocation(saveLocation, errorLocation, "MIDASNode");

        public void GetCountMemberLocationMIDAS(string saveLocation, string errorLocation)
            => FEAAccessStoreData.MIDASElementsLocation = ReadLocation(saveLocation, errorLocation, "MIDASMember");

        public void GetCountMaterialLocationMIDAS(string saveLocation, string errorLocation)
            => FEAAccessStoreData.MIDASMaterialsLocation = ReadLocation(saveLocation, errorLocation, "MIDASMaterial");

        public void GetCountSectionsLocationMIDAS(string saveLocation, string errorLocation)
            => FEAAccessStoreData.MIDASSectionsLocation = ReadLocation(saveLocation, errorLocation, "MIDASSection");

        public void GetLoadCombinationLocationMIDAS(string saveLocation, string errorLocation)
            => FEAAccessStoreData.MIDASLoadCombinationLocation = ReadLocation(saveLocation, errorLocation, "MIDASLoadCombination");

        public void GetColumnBeamStressLocationMIDAS(string saveLocation, string errorLocation)
            => FEAAccessStoreData.MIDASColumnBeamStressLocation = ReadLocation(saveLocation, errorLocation, "MIDASColumnBeamStress");

        public void GetReactionStressLocationMIDAS(string saveLocation, string errorLocation)
            => FEAAccessStoreData.MIDASReactionStressLocation = ReadLocation(saveLocation, errorLocation, "MIDASReactionStress");

        /// <summary>
        /// A new project file holds one General_Information row per key (CreateTempTable); the
        /// location the host chose is written into it.
        /// </summary>
        private void StoreLocation(string saveLocation, string errorLocation, string key, string location)
        {
            sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                "UPDATE General_Information SET Value = @Value WHERE ProjectData = @ProjectData",
                new Dictionary<string, object> { { "@Value", location }, { "@ProjectData", key } });
        }

        private string ReadLocation(string saveLocation, string errorLocation, string key)
        {
            DataTable dt = sqlCommand.GetDataTable(saveLocation, errorLocation,
                "SELECT Value FROM General_Information WHERE ProjectData = @ProjectData",
                new Dictionary<string, object> { { "@ProjectData", key } });
            return dt != null && dt.Rows.Count > 0 ? Convert.ToString(dt.Rows[0]["Value"]) : null;
        }

        // ===================================================================
        // Model: nodes, members, plates
        // ===================================================================
        public void NodeCoordinate(string saveLocation, string errorLocation, Action<int, string> reportProgress = null)
        {
            try
            {
                // The file is read before anything is cleared, so a missing file keeps the model.
                var nodes = ReadRows(FEAAccessStoreData.MIDASNodesLocation, "MIDASNode", errorLocation);
                if (nodes == null || nodes.Count == 0)
                {
                    reportProgress?.Invoke(100, "No nodes found or error in extraction.");
                    return;
                }

                extractGeneral.ClearFEAData(saveLocation, errorLocation);

                var batch = new List<(string sql, Dictionary<string, object> parameters)>(nodes.Count);
                for (int i = 0; i < nodes.Count; i++)
                {
                    batch.Add(Insert("FEA_Nodes", new Dictionary<string, object>
                    {
                        { "@Node", nodes[i][0] }, { "@X_Coordinate", Millimetres(nodes[i][1]) },
                        { "@Y_Coordinate", Millimetres(nodes[i][2]) }, { "@Z_Coordinate", Millimetres(nodes[i][3]) }
                    }));
                    Report(reportProgress, i, nodes.Count, "Node Extract Data");
                }
                sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                // These read the nodes just inserted, so they must stay after the batch write.
                extractGeneral.UpdateNodeCoordinates(saveLocation, errorLocation);
                extractGeneral.InsertFEALevels(saveLocation, errorLocation);
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        /// <summary>
        /// The beam elements become beams or columns by their end nodes, which NodeCoordinate must
        /// have stored first; each gets its section (from the section and material tables), its
        /// level, its assignment and its mark.
        /// </summary>
        public void MemberConnection(string saveLocation, string errorLocation, Action<int, string> reportProgress = null)
        {
            try
            {
                var elements = ReadRows(FEAAccessStoreData.MIDASElementsLocation, "MIDASMember", errorLocation);
                var materialRows = ReadRows(FEAAccessStoreData.MIDASMaterialsLocation, "MIDASMaterial", errorLocation);
                var sectionRows = ReadRows(FEAAccessStoreData.MIDASSectionsLocation, "MIDASSection", errorLocation);
                if (elements == null || materialRows == null || sectionRows == null) return;

                var materials = materialRows.Select(r => new FEAMIDASStoreData(int.Parse(r[0]), r[1]))
                    .ToDictionary(m => m.MaterialID);
                var sections = sectionRows.Select(r =>
                {
                    double width = Millimetres(r[2]), height = Millimetres(r[3]);
                    return new FEAMIDASStoreData(int.Parse(r[0]), SteelSectionProfile.ClassifyMidas(r[1], width, height), width, height);
                }).ToDictionary(s => s.SectionID);

                var beams = elements.Where(r => IsType(r, "beam")).ToList();
                var sectionRegistry = new SectionRegistry();
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(beams.Count * 3);

                for (int i = 0; i < beams.Count; i++)
                {
                    string[] r = beams[i];
                    string elementType = null;
                    try
                    {
                        if (!materials.TryGetValue(int.Parse(r[2]), out var material) ||
                            !sections.TryGetValue(int.Parse(r[3]), out var section))
                        {
                            helperAPI.StringLogErrorToFile("Input Invalid!  " + r[0] + "  (missing material or section)", errorLocation);
                            continue;
                        }

                        // A steel section takes the shape its MIDAS code gave; any other material
                        // is classified by its dimensions, as in the ETABS extractor.
                        elementType = AddMember(saveLocation, errorLocation, sectionRegistry, batch, int.Parse(r[0]), int.Parse(r[4]), int.Parse(r[5]),
                            section.SectionWidth, section.SectionHeight, material.MaterialType, (w, h) => section.SectionType, Number(r[8]));
                        Report(reportProgress, i, beams.Count, "Member Extract Data");
                    }
                    catch (Exception ex)
                    {
                        helperAPI.LogErrorToFile(ex, errorLocation);
                        helperAPI.StringLogErrorToFile("Input Invalid!  " + r[0] + "  " + elementType, errorLocation);
                    }
                }

                WriteMembers(saveLocation, errorLocation, sectionRegistry, batch);
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        /// <summary>
        /// Adds a member's row in its member table, its assignment (no end offsets: the result
        /// files carry none) and its mark, the mark being the member number; returns "Beam" or
        /// "Column", which its end nodes in FEA_Nodes decide with its level. Throws when an end
        /// node is not there. steelShape classifies a STEEL section (SectionRegistry.GetOrAdd).
        /// </summary>
        internal string AddMember(string saveLocation, string errorLocation, SectionRegistry sectionRegistry,
            List<(string sql, Dictionary<string, object> parameters)> batch, int memberNo, int nodeStart, int nodeEnd,
            double width, double height, string material, Func<double, double, int> steelShape, double betaAngle)
        {
            string elementType = extractGeneral.GetElementType(saveLocation, errorLocation, nodeStart, nodeEnd, out int levelNo);
            var assigned = sectionRegistry.GetOrAdd(width, height, material, steelShape);
            batch.Add(Insert(elementType == "Beam" ? "FEA_Beam_Member" : "FEA_Column_Member",
                new Dictionary<string, object> { { "@MemberNo", memberNo }, { "@NodeStart", nodeStart }, { "@NodeEnd", nodeEnd } }));
            batch.Add(Insert("FEA_MemberAssign", new Dictionary<string, object>
            {
                { "@MemNo", 0 }, { "@SectionNo", assigned.SectionNo }, { "@DesignType", assigned.ShapeType },
                { "@LevelNo", levelNo }, { "@ElementType", elementType }, { "@MemberNo", memberNo },
                { "@BetaAngle", betaAngle }, { "@OffsetStart", 0.0 }, { "@OffsetEnd", 0.0 }
            }));
            batch.Add(Insert("FEA_MemberMark", new Dictionary<string, object>
            {
                { "@MemberNo", memberNo }, { "@ElementType", elementType }, { "@Mark", memberNo },
                { "@GroupPart", 0 }, { "@GroupName", "None" }
            }));
            return elementType;
        }

        /// <summary>
        /// Writes the gathered sections and then the member rows, and drops the levels no member
        /// is assigned to.
        /// </summary>
        internal void WriteMembers(string saveLocation, string errorLocation, SectionRegistry sectionRegistry,
            List<(string sql, Dictionary<string, object> parameters)> batch)
        {
            sectionRegistry.Insert(sqlCommand, saveLocation, errorLocation);
            sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

            // Levels that no member is assigned to are removed, after the assignments exist.
            sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                "DELETE FROM FEA_Levels WHERE LevelNo NOT IN (SELECT DISTINCT LevelNo FROM FEA_MemberAssign);", null);
        }

        public void PlateConnection(string saveLocation, string errorLocation, Action<int, string> reportProgress = null)
        {
            try
            {
                var elements = ReadRows(FEAAccessStoreData.MIDASElementsLocation, "MIDASMember", errorLocation);
                if (elements == null) return;

                extractGeneral.EnsurePlateElementTable(saveLocation, errorLocation);
                sqlCommand.ClearTable(saveLocation, errorLocation, "FEA_PlateElement");

                var plates = elements.Where(r => IsType(r, "plate")).ToList();
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(plates.Count);
                for (int i = 0; i < plates.Count; i++)
                {
                    string[] n = plates[i];
                    // Plates are numbered from 1 in file order. A triangle leaves node 4 blank and
                    // repeats node 3 there, because all four node columns are NOT NULL.
                    batch.Add(Insert("FEA_PlateElement", new Dictionary<string, object>
                    {
                        { "@PlateNo", i + 1 }, { "@Node1", n[4] }, { "@Node2", n[5] }, { "@Node3", n[6] },
                        { "@Node4", n.Length > 7 && n[7].Length > 0 ? n[7] : n[6] }
                    }));
                    Report(reportProgress, i, plates.Count, "Plate Extract Data");
                }
                sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);
                reportProgress?.Invoke(100, string.Format("Plate Extract Data - 100% ({0} plates)", batch.Count));
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        // ===================================================================
        // Load combinations
        // ===================================================================
        /// <summary>
        /// The combinations in the load combination file, numbered from 0 in file order; their
        /// names are the load names the force and reaction files use.
        /// </summary>
        public LoadCombinationData[] GetFrameLoadCombinationBeam(string errorLocation)
        {
            try
            {
                var rows = ReadRows(FEAAccessStoreData.MIDASLoadCombinationLocation, "MIDASLoadCombination", errorLocation);
                return rows?.Select((r, i) => new LoadCombinationData(i, r[0])).ToArray() ?? Array.Empty<LoadCombinationData>();
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                return Array.Empty<LoadCombinationData>();
            }
        }

        // ===================================================================
        // Results
        // ===================================================================
        /// <summary>
        /// Reaction file fields: FZ gives Axial, MX MomentX, MY MomentY, FX ShearX, FY ShearY.
        /// </summary>
        public void ExtractReactionForces(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null, Action<int, string> reportProgress2 = null)
            => WriteReactions(saveLocation, errorLocation, FEAAccessStoreData.MIDASReactionStressLocation, "MIDASReactionStress",
                new[] { 4, 5, 6, 2, 3 }, reportProgress, reportProgress2);

        /// <summary>
        /// One StressList_Reaction row per selected footing combination (service, then ultimate)
        /// and support, the supports being the nodes the reaction file lists (node, load, ...);
        /// then the isolated footing tables are seeded from them. fields gives the file field of
        /// Axial, MomentX, MomentY, ShearX and ShearY, -1 for one the file lacks (0).
        /// </summary>
        internal void WriteReactions(string saveLocation, string errorLocation, string location, string key, int[] fields,
            Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            try
            {
                if (!extractGeneral.CheckFootingCombinations(saveLocation, errorLocation)) return;

                var rows = ReadRows(location, key, errorLocation);
                if (rows == null) return;
                var reactions = new Dictionary<(string Node, string Load), string[]>();
                foreach (var r in rows) reactions[(r[0], r[1])] = r;
                var supports = rows.Select(r => r[0]).Distinct().ToList();

                foreach (string table in new[] { "StressList_Reaction", "Foundation_Isolated_TempColumnLoad",
                                                 "Foundation_Isolated_TempSaveDesign", "Foundation_Isolated_TempSavePressureStress" })
                    sqlCommand.ClearTable(saveLocation, errorLocation, table);

                var batch = new List<(string sql, Dictionary<string, object> parameters)>();
                ForEachCombo(FootingCombos(saveLocation, errorLocation), reportProgress, (label, combo, percent) =>
                {
                    foreach (string node in supports)
                    {
                        // Magnitudes rounded to 2 places; a support with no row for the combination
                        // gets zeros, as ETABS gives for a joint without results.
                        reactions.TryGetValue((node, combo), out var r);
                        double Value(int field) => r == null || fields[field] < 0 ? 0.0 : Math.Round(Math.Abs(Number(r[fields[field]])), 2);
                        int supportNo = int.TryParse(node, out int parsed) ? parsed : 0;
                        batch.Add(Insert("StressList_Reaction", new Dictionary<string, object>
                        {
                            { "@SupportNumber", supportNo }, { "@LoadCombination", combo }, { "@Axial", Value(0) },
                            { "@MomentX", Value(1) }, { "@MomentY", Value(2) }, { "@ShearX", Value(3) }, { "@ShearY", Value(4) }
                        }));
                        reportProgress2?.Invoke(percent, $"Progress - {percent}% , Support {supportNo}");
                    }
                });
                sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, batch);

                extractGeneral.SeedIsolatedFootingTables(saveLocation, errorLocation);
                reportProgress?.Invoke(100, "Reaction extraction complete.");
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        public void ExtractIndividualBeamForce(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null, Action<int, string> reportProgress2 = null)
            => WriteBeamForces(saveLocation, errorLocation, MidasSampler, reportProgress, reportProgress2);

        public void ExtractIndividualColumnForce(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null, Action<int, string> reportProgress2 = null)
            => WriteColumnForces(saveLocation, errorLocation, MidasSampler, reportProgress, reportProgress2);

        public void ExtractIndividualSteelForce(string saveLocation, string errorLocation,
            Action<int, string> reportProgress = null, Action<int, string> reportProgress2 = null)
            => WriteSteelForces(saveLocation, errorLocation, MidasSampler, reportProgress, reportProgress2);

        /// <summary>
        /// A member's forces under a combination, in the ETABS sampler's windows; startIsBottom
        /// tells whether its start is the end nearer the origin, which ETABS reads as the left.
        /// </summary>
        internal delegate ForceSampler.SampledForces MemberSampler(int member, string combo, bool startIsBottom);

        /// <summary>
        /// A row per beam and selected beam combination, then each beam's "Ultimate" and "Service"
        /// envelope rows: the largest value of each field over the combinations of that kind.
        /// loadSampler reads the program's force file; it gives null when that can't be read.
        /// </summary>
        internal void WriteBeamForces(string saveLocation, string errorLocation, Func<string, MemberSampler> loadSampler,
            Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            try
            {
                if (!extractGeneral.CheckBeamCombinations(saveLocation, errorLocation)) return;

                // The beam list comes from the marks, which the member extraction writes as the
                // member numbers.
                var samples = SampleMembers(saveLocation, errorLocation,
                    MemberNumbers(saveLocation, errorLocation, "SELECT DISTINCT Mark FROM FEA_MemberMark WHERE ElementType = 'Beam'"),
                    new[] { "FEA_Beam_Member" },
                    new[]
                    {
                        ("Service", extractGeneral.GetServiceBeamLoadCombinations(saveLocation, errorLocation)),
                        ("Ultimate", extractGeneral.GetUltimateBeamLoadCombinations(saveLocation, errorLocation))
                    },
                    loadSampler, reportProgress, reportProgress2);
                if (samples == null) return;

                var rows = samples.Select(s => BeamRow(s.Member, s.Combo, s.Forces)).ToList();
                foreach (var beam in samples.GroupBy(s => s.Member))
                    foreach (string kind in new[] { "Ultimate", "Service" })
                        rows.Add(BeamRow(beam.Key, kind, Envelope(beam.Where(s => s.Label == kind).Select(s => s.Forces))));

                WriteRows(saveLocation, errorLocation, "StressList_Beam", rows);
                reportProgress?.Invoke(100, "Beam extraction complete.");
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
            }
        }

        /// <summary>
        /// A row per column and selected ultimate column combination.
        /// </summary>
        internal void WriteColumnForces(string saveLocation, string errorLocation, Func<string, MemberSampler> loadSampler,
            Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            try
            {
                if (!extractGeneral.CheckColumnCombinations(saveLocation, errorLocation)) return;

                var samples = SampleMembers(saveLocation, errorLocation,
                    MemberNumbers(saveLocation, errorLocation, "SELECT DISTINCT MemberNo FROM FEA_MemberMark WHERE ElementType = 'Column'"),
                    new[] { "FEA_Column_Member" },
                    new[] { ("Ultimate", extractGeneral.GetUltimateLoadCombinations(saveLocation, errorLocation)) },
                    loadSampler, reportProgress, reportProgress2);
                if (samples == null) return;

                WriteRows(saveLocation, errorLocation, "StressList_Column",
                    samples.Select(s => ExtractETABSResult.BuildColumnRowParams(s.Member, s.Combo, ToColumn(s.Forces))).ToList());
                reportProgress?.Invoke(100, "Column extraction complete.");
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
            }
        }

        /// <summary>
        /// A row per steel member (a member whose section material is STEEL) and selected ultimate
        /// steel combination: columns as columns, every other member as a beam whose major moment
        /// is the larger of its top and bottom moments.
        /// </summary>
        internal void WriteSteelForces(string saveLocation, string errorLocation, Func<string, MemberSampler> loadSampler,
            Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            try
            {
                if (!extractGeneral.CheckSteelCombinations(saveLocation, errorLocation)) return;

                DataTable steel = sqlCommand.GetDataTable(saveLocation, errorLocation,
                    @"SELECT DISTINCT MM.MemberNo, MM.ElementType FROM FEA_MemberMark MM
                      INNER JOIN FEA_MemberAssign MA ON MM.MemberNo = MA.MemberNo
                      INNER JOIN FEA_Sections FS ON MA.SectionNo = FS.SectionNo WHERE UPPER(FS.Material) = 'STEEL'", null);
                var columns = new HashSet<int>(steel.AsEnumerable()
                    .Where(r => string.Equals(Convert.ToString(r["ElementType"]), "Column", StringComparison.OrdinalIgnoreCase))
                    .Select(r => Convert.ToInt32(r["MemberNo"])));

                var samples = SampleMembers(saveLocation, errorLocation, helperAPI.DataTableToArray(steel, errorLocation).Distinct(),
                    new[] { "FEA_Beam_Member", "FEA_Column_Member" },
                    new[] { ("Ultimate", extractGeneral.GetUltimateSteelLoadCombinations(saveLocation, errorLocation)) },
                    loadSampler, reportProgress, reportProgress2);
                if (samples == null) return;

                WriteRows(saveLocation, errorLocation, "StressList_Steel", samples.Select(s => columns.Contains(s.Member)
                    ? ExtractETABSResult.BuildSteelRowParams(s.Member, s.Combo, ToColumn(s.Forces))
                    : ExtractETABSResult.BuildSteelRowParamsFromBeam(s.Member, s.Combo, s.Forces)).ToList());
                reportProgress?.Invoke(100, "Steel extraction complete.");
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
            }
        }

        // ===================================================================
        // Shared helpers
        // ===================================================================
        internal static double Number(string text) => double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);

        /// <summary>
        /// Metres rounded to 0.01 m, in millimetres, as the ETABS extractor stores points and sections.
        /// </summary>
        internal static double Millimetres(string metres) => Math.Round(Number(metres), 2) * 1000.0;

        /// <summary>
        /// The data lines of a result file, split at commas and trimmed; the header row and blank
        /// lines are left out. Null, logged, when the location is not set.
        /// </summary>
        internal static List<string[]> ReadRows(string location, string key, string errorLocation)
        {
            if (string.IsNullOrWhiteSpace(location))
            {
                new HelperAPI().StringLogErrorToFile(key + " result file location not set.", errorLocation);
                return null;
            }
            return File.ReadLines(location).Skip(1).Where(line => !string.IsNullOrWhiteSpace(line))
                .Select(line => line.Split(',').Select(field => field.Trim()).ToArray()).ToList();
        }

        private static bool IsType(string[] element, string type)
            => string.Equals(element[1], type, StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// One parameterised INSERT whose column names are the parameter names without their "@".
        /// </summary>
        internal static (string sql, Dictionary<string, object> parameters) Insert(string table, Dictionary<string, object> values)
            => ($"INSERT INTO {table} ({string.Join(", ", values.Keys.Select(k => k.TrimStart('@')))}) VALUES ({string.Join(", ", values.Keys)})", values);

        /// <summary>
        /// Replaces the table's rows with these, in one batch.
        /// </summary>
        private void WriteRows(string saveLocation, string errorLocation, string table, List<Dictionary<string, object>> rows)
        {
            sqlCommand.ClearTable(saveLocation, errorLocation, table);
            sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, rows.Select(r => Insert(table, r)).ToList());
        }

        /// <summary>
        /// Reports every 100 rows and at the last one, as the ETABS extractor does.
        /// </summary>
        internal static void Report(Action<int, string> reportProgress, int index, int count, string label)
        {
            if (reportProgress == null || ((index + 1) % 100 != 0 && index + 1 != count)) return;
            int percent = (int)((index + 1) * 100.0 / count);
            reportProgress(percent, string.Format("{0} - {1}%", label, percent));
        }

        private (string Label, LoadCombinationData[] Combos)[] FootingCombos(string saveLocation, string errorLocation)
            => new[]
            {
                ("Service", extractGeneral.GetServiceFootingLoadCombinations(saveLocation, errorLocation)),
                ("Ultimate", extractGeneral.GetUltimateFootingLoadCombinations(saveLocation, errorLocation))
            };

        /// <summary>
        /// Runs body for each combination, group by group, with the combination's title and the
        /// share of combinations done, reported as the ETABS extractor reports it.
        /// </summary>
        private static void ForEachCombo((string Label, LoadCombinationData[] Combos)[] groups,
            Action<int, string> reportProgress, Action<string, string, int> body)
        {
            int total = groups.Sum(g => g.Combos?.Length ?? 0), done = 0;
            foreach (var group in groups)
                foreach (var combo in group.Combos ?? Array.Empty<LoadCombinationData>())
                {
                    int percent = (int)Math.Round(++done * 100d / Math.Max(1, total));
                    reportProgress?.Invoke(percent, $"Progress - {percent}%, {group.Label} combo {combo.CaseTitle}");
                    body(group.Label, combo.CaseTitle, percent);
                }
        }

        private List<int> MemberNumbers(string saveLocation, string errorLocation, string sql)
            => helperAPI.DataTableToArray(sqlCommand.GetDataTable(saveLocation, errorLocation, sql, null), errorLocation).ToList();

        /// <summary>
        /// The MIDAS force file's stations per member and load, sampled in MIDAS's windows; null when
        /// the file can't be read.
        /// </summary>
        private MemberSampler MidasSampler(string errorLocation)
        {
            var rows = ReadRows(FEAAccessStoreData.MIDASColumnBeamStressLocation, "MIDASColumnBeamStress", errorLocation);
            if (rows == null) return null;

            var stations = rows.GroupBy(r => (Member: int.Parse(r[0]), Load: r[1]))
                .ToDictionary(g => g.Key, g => g.Select(r => new MidasForceSampler.Station
                {
                    // The major axis of a MIDAS member is its local y: moment y with shear z.
                    Length = Number(r[2]), Axial = Number(r[3]), ShearX = Number(r[5]), ShearY = Number(r[4]),
                    Torsion = Number(r[6]), MomentMajor = Number(r[7]), MomentMinor = Number(r[8])
                }).ToList());

            return (member, combo, startIsBottom) =>
            {
                stations.TryGetValue((member, combo), out var list);
                list = list ?? new List<MidasForceSampler.Station>();
                // The stations reach the member's far end, so the last one gives its length; a
                // member running away from the origin's side is measured from that end.
                double length = list.Count > 0 ? list.Max(s => s.Length) : 0.0;
                if (!startIsBottom)
                    list = list.Select(s => { s.Length = length - s.Length; return s; }).ToList();
                return ToBeam(MidasForceSampler.SampleThreeWindows(list, length));
            };
        }

        /// <summary>
        /// Samples each member under each combination with the program's sampler. Members without
        /// end nodes in the member tables and FEA_Nodes are left out. Null when the sampler's force
        /// file can't be read.
        /// </summary>
        private List<(int Member, string Label, string Combo, ForceSampler.SampledForces Forces)> SampleMembers(
            string saveLocation, string errorLocation, IEnumerable<int> members, string[] memberTables,
            (string Label, LoadCombinationData[] Combos)[] groups, Func<string, MemberSampler> loadSampler,
            Action<int, string> reportProgress, Action<int, string> reportProgress2)
        {
            var sample = loadSampler(errorLocation);
            if (sample == null) return null;

            var nodes = sqlCommand.GetDataTable(saveLocation, errorLocation, "SELECT Node, X_Coordinate, Y_Coordinate, Z_Coordinate FROM FEA_Nodes", null)
                .AsEnumerable().ToDictionary(r => Convert.ToInt32(r["Node"]), r => extractGeneral.GetDistance3D(0, 0, 0,
                    Convert.ToDouble(r["X_Coordinate"]), Convert.ToDouble(r["Y_Coordinate"]), Convert.ToDouble(r["Z_Coordinate"])));
            // Left is the end nearer the global origin, as in the ETABS extractor; a tie counts the
            // start.
            var startIsBottom = new Dictionary<int, bool>();
            foreach (string table in memberTables)
                foreach (DataRow r in sqlCommand.GetDataTable(saveLocation, errorLocation, $"SELECT MemberNo, NodeStart, NodeEnd FROM {table}", null).Rows)
                    if (nodes.TryGetValue(Convert.ToInt32(r["NodeStart"]), out double start) && nodes.TryGetValue(Convert.ToInt32(r["NodeEnd"]), out double end))
                        startIsBottom[Convert.ToInt32(r["MemberNo"])] = start <= end;

            var samples = new List<(int, string, string, ForceSampler.SampledForces)>();
            var included = members.Where(startIsBottom.ContainsKey).ToList();
            ForEachCombo(groups, reportProgress, (label, combo, percent) =>
            {
                foreach (int member in included)
                {
                    samples.Add((member, label, combo, sample(member, combo, startIsBottom[member])));
                    reportProgress2?.Invoke(percent, $"Progress - {percent}% , Member {member}");
                }
            });
            return samples;
        }

        /// <summary>
        /// A beam's windows as the ETABS sampler gives them: magnitudes, with the sagging (positive)
        /// major moment at the bottom and the hogging (negative) one at the top.
        /// </summary>
        private static ForceSampler.SampledForces ToBeam(MidasForceSampler.ThreeWindowResult f) => new ForceSampler.SampledForces
        {
            AxialLeft = f.Left.Axial, AxialMid = f.Mid.Axial, AxialRight = f.Right.Axial,
            ShearXLeft = f.Left.ShearX, ShearXMid = f.Mid.ShearX, ShearXRight = f.Right.ShearX,
            ShearYLeft = f.Left.ShearY, ShearYMid = f.Mid.ShearY, ShearYRight = f.Right.ShearY,
            TorsionLeft = f.Left.Torsion, TorsionMid = f.Mid.Torsion, TorsionRight = f.Right.Torsion,
            MomentXTopLeft = Math.Max(0, -f.Left.MomentMajorMin), MomentXTopMid = Math.Max(0, -f.Mid.MomentMajorMin),
            MomentXTopRight = Math.Max(0, -f.Right.MomentMajorMin),
            MomentXBotLeft = Math.Max(0, f.Left.MomentMajorMax), MomentXBotMid = Math.Max(0, f.Mid.MomentMajorMax),
            MomentXBotRight = Math.Max(0, f.Right.MomentMajorMax),
            MomentMinorLeft = f.Left.MomentMinor, MomentMinorMid = f.Mid.MomentMinor, MomentMinorRight = f.Right.MomentMinor
        };

        /// <summary>
        /// A column's windows as the ETABS sampler gives them: the minor moment as MomentX and, as
        /// MomentY, the larger magnitude of the major moment's two extremes.
        /// </summary>
        private static ForceSampler.SampledColumnForces ToColumn(ForceSampler.SampledForces b)
        {
            return new ForceSampler.SampledColumnForces
            {
                AxialLeft = b.AxialLeft, AxialMid = b.AxialMid, AxialRight = b.AxialRight,
                ShearXLeft = b.ShearXLeft, ShearXMid = b.ShearXMid, ShearXRight = b.ShearXRight,
                ShearYLeft = b.ShearYLeft, ShearYMid = b.ShearYMid, ShearYRight = b.ShearYRight,
                TorsionLeft = b.TorsionLeft, TorsionMid = b.TorsionMid, TorsionRight = b.TorsionRight,
                MomentXLeft = b.MomentMinorLeft, MomentXMid = b.MomentMinorMid, MomentXRight = b.MomentMinorRight,
                MomentYLeft = Math.Max(b.MomentXTopLeft, b.MomentXBotLeft), MomentYMid = Math.Max(b.MomentXTopMid, b.MomentXBotMid),
                MomentYRight = Math.Max(b.MomentXTopRight, b.MomentXBotRight)
            };
        }

        /// <summary>
        /// The largest value of each field over the rows; zeros for none.
        /// </summary>
        private static ForceSampler.SampledForces Envelope(IEnumerable<ForceSampler.SampledForces> rows)
        {
            object envelope = new ForceSampler.SampledForces();
            foreach (var row in rows)
                foreach (var field in typeof(ForceSampler.SampledForces).GetFields())
                    field.SetValue(envelope, Math.Max((double)field.GetValue(envelope), (double)field.GetValue(row)));
            return (ForceSampler.SampledForces)envelope;
        }

        private static Dictionary<string, object> BeamRow(int memberNo, string loadCombination, ForceSampler.SampledForces s)
            => ExtractETABSResult.BuildBeamRowParams(memberNo, loadCombination,
                s.AxialLeft, s.AxialMid, s.AxialRight, s.ShearXLeft, s.ShearXMid, s.ShearXRight,
                s.ShearYLeft, s.ShearYMid, s.ShearYRight, s.TorsionLeft, s.TorsionMid, s.TorsionRight,
                s.MomentXTopLeft, s.MomentXTopMid, s.MomentXTopRight, s.MomentXBotLeft, s.MomentXBotMid, s.MomentXBotRight,
                s.MomentMinorLeft, s.MomentMinorMid, s.MomentMinorRight);
    }
}
