using TalroNix.Common.FEAccess.ExtractClass.ETABS;
using TalroNix.Common.FEAccess.ExtractClass.FrameCe;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.FEAccess.StressStored;
using TalroNix.Common.HelperFunction;
using TalroNix.Common.GraphicsData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TalroNix.Common.FEAccess.ExtractClass
{
    /// <summary>
    /// Extracts the model and results of a FrameCe plane frame from its three result files (beam,
    /// column, reaction), whose locations the host keeps in FEAAccessStoreData. The files are
    /// comma-separated with one header row, in metres, kN and kN·m (README, "FrameCe result files").
    /// </summary>
    internal class ExtractFRAMECeResult
    {
        private readonly HelperAPI helperAPI = new HelperAPI();
        private readonly SQLCommandLibrary sqlCommand = new SQLCommandLibrary();
        private readonly ExtractGeneralResult extractGeneral = new ExtractGeneralResult();
        // Writes the member, reaction and force rows as it does from MIDAS's files.
        private readonly ExtractMIDASResult midas = new ExtractMIDASResult();

        // The load (combination title) is field 12 of a beam or column line and field 1 of a
        // reaction line.
        private const int MemberLoadField = 12;
        private const int ReactionLoadField = 1;

        // ===================================================================
        // Result file locations and counts
        // ===================================================================
        public void SetCountBeamLocationFrameCe(string saveLocation, string errorLocation)
        {
            var counts = CountAndStore(saveLocation, errorLocation, "FrameCeBeam", FEAAccessStoreData.FrameCeBeamLocation, MemberLoadField);
            if (counts == null) return;
            FEAAccessStoreData.FrameCeBeamLineCount = counts.Value.Lines;
            FEAAccessStoreData.FrameCeBeamLoadCount = counts.Value.Loads;
        }

        public void SetCountColumnLocationFrameCe(string saveLocation, string errorLocation)
        {
            var counts = CountAndStore(saveLocation, errorLocation, "FrameCeColumn", FEAAccessStoreData.FrameCeColumnLocation, MemberLoadField);
            if (counts == null) return;
            FEAAccessStoreData.FrameCeColumnLineCount = counts.Value.Lines;
            FEAAccessStoreData.FrameCeColumnLoadCount = counts.Value.Loads;
        }

        public void SetCountReactionFrameCe(string saveLocation, string errorLocation)
        {
            var counts = CountAndStore(saveLocation, errorLocation, "FrameCeReaction", FEAAccessStoreData.FrameCeReactionLocation, ReactionLoadField);
            if (counts == null) return;
            FEAAccessStoreData.FrameCeReactionLineCount = counts.Value.Lines;
            FEAAccessStoreData.FrameCeReactionLoadCount = counts.Value.Loads;
        }

        public void GetCountBeamLocationFrameCe(string saveLocation, string errorLocation)
        {
            (FEAAccessStoreData.FrameCeBeamLocation, FEAAccessStoreData.FrameCeBeamLineCount, FEAAccessStoreData.FrameCeBeamLoadCount)
                = ReadStored(saveLocation, errorLocation, "FrameCeBeam");
        }

        public void GetCountColumnLocationFrameCe(string saveLocation, string errorLocation)
        {
            (FEAAccessStoreData.FrameCeColumnLocation, FEAAccessStoreData.FrameCeColumnLineCount, FEAAccessStoreData.FrameCeColumnLoadCount)
                = ReadStored(saveLocation, errorLocation, "FrameCeColumn");
        }

        public void GetCountReactionFrameCe(string saveLocation, string errorLocation)
        {
            (FEAAccessStoreData.FrameCeReactionLocation, FEAAccessStoreData.FrameCeReactionLineCount, FEAAccessStoreData.FrameCeReactionLoadCount)
                = ReadStored(saveLocation, errorLocation, "FrameCeReaction");
        }

        /// <summary>
        /// Counts the file's data lines and distinct loads and stores them with its location under
        /// key, key + "LineCount" and key + "LoadCount" in General_Information. Returns null, with
        /// nothing stored, when the location is not set or the file cannot be read.
        /// </summary>
        private (int Lines, int Loads)? CountAndStore(string saveLocation, string errorLocation, string key, string location, int loadField)
        {
            try
            {
                var rows = ExtractMIDASResult.ReadRows(location, key, errorLocation);
                if (rows == null) return null;
                int loads = Loads(rows, loadField).Count();

                foreach (var (name, value) in new[] { (key, location), (key + "LineCount", rows.Count.ToString()), (key + "LoadCount", loads.ToString()) })
                    sqlCommand.Execute_CRUD(saveLocation, errorLocation,
                        "UPDATE General_Information SET Value = @Value WHERE ProjectData = @Key",
                        new Dictionary<string, object> { { "@Value", value }, { "@Key", name } });
                return (rows.Count, loads);
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                return null;
            }
        }

        /// <summary>
        /// The location and counts stored under key; a blank or missing count reads as 0.
        /// </summary>
        private (string Location, int Lines, int Loads) ReadStored(string saveLocation, string errorLocation, string key)
        {
            DataTable dt = sqlCommand.GetDataTable(saveLocation, errorLocation,
                "SELECT ProjectData, Value FROM General_Information WHERE ProjectData IN (@Key, @Key || 'LineCount', @Key || 'LoadCount')",
                new Dictionary<string, object> { { "@Key", key } });
            var values = new Dictionary<string, string>();
            foreach (DataRow dr in dt.Rows)
                values[dr["ProjectData"].ToString()] = dr["Value"]?.ToString();

            values.TryGetValue(key, out string location);
            values.TryGetValue(key + "LineCount", out string lines);
            values.TryGetValue(key + "LoadCount", out string loads);
            int.TryParse(lines, out int lineCount);
            int.TryParse(loads, out int loadCount);
            return (location, lineCount, loadCount);
        }

        // ===================================================================
        // LoadCombinations
        // ===================================================================
        public LoadCombinationData[] GetFrameLoadCombinationBeam(string errorLocation)
        {
            return LoadCombinations(FEAAccessStoreData.FrameCeBeamLocation, "FrameCeBeam", MemberLoadField, errorLocation);
        }

        public LoadCombinationData[] GetFrameLoadCombinationColumn(string errorLocation)
        {
            return LoadCombinations(FEAAccessStoreData.FrameCeColumnLocation, "FrameCeColumn", MemberLoadField, errorLocation);
        }

        /// <summary>
        /// The footing dialog passes the project file: the reaction file is the one stored in it.
        /// </summary>
        public LoadCombinationData[] GetFootingLoadCombinations(string saveLocation)
        {
            string errorLocation = GlobalVariable.ErrorLocation;
            return LoadCombinations(ReadStored(saveLocation, errorLocation, "FrameCeReaction").Location, "FrameCeReaction", ReactionLoadField, errorLocation);
        }

        /// <summary>
        /// The file's loads in the order they first appear, numbered from 0 as the ETABS
        /// combinations are. A location not set or a file that cannot be read gives none.
        /// </summary>
        private LoadCombinationData[] LoadCombinations(string location, string key, int loadField, string errorLocation)
        {
            try
            {
                var rows = ExtractMIDASResult.ReadRows(location, key, errorLocation);
                if (rows == null) return Array.Empty<LoadCombinationData>();
                return Loads(rows, loadField).Select((title, i) => new LoadCombinationData(i, title)).ToArray();
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                return Array.Empty<LoadCombinationData>();
            }
        }

        // ===================================================================
        // NodeCoordinate
        // ===================================================================
        /// <summary>
        /// The nodes are the member ends of the beam and column files, each at the coordinates of
        /// its first line. Nothing is cleared when neither file gives a member.
        /// </summary>
        public void NodeCoordinate(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            try
            {
                var nodes = new Dictionary<string, (double X, double Y, double Z)>();
                foreach (var m in ReadMemberLines(errorLocation))
                {
                    if (!nodes.ContainsKey(m.NodeI)) nodes[m.NodeI] = (m.XI, m.YI, m.ZI);
                    if (!nodes.ContainsKey(m.NodeJ)) nodes[m.NodeJ] = (m.XJ, m.YJ, m.ZJ);
                }

                if (nodes.Count == 0)
                {
                    reportProgress?.Invoke(100, "No nodes found or error in extraction.");
                    return;
                }

                extractGeneral.ClearFEAData(saveLocation, errorLocation);
                sqlCommand.Execute_CRUDBatch(saveLocation, errorLocation, nodes.Select(n => ExtractMIDASResult.Insert("FEA_Nodes",
                    new Dictionary<string, object>
                    {
                        { "@Node", n.Key }, { "@X_Coordinate", n.Value.X }, { "@Y_Coordinate", n.Value.Y }, { "@Z_Coordinate", n.Value.Z }
                    })).ToList());
                reportProgress?.Invoke(100, "Node Extract Data - 100%");

                extractGeneral.UpdateNodeCoordinates(saveLocation, errorLocation);
                extractGeneral.InsertFEALevels(saveLocation, errorLocation);
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        // ===================================================================
        // MemberConnection
        // ===================================================================
        /// <summary>
        /// One member per number of the beam and column files, from its first line. Beam or column
        /// and the level follow from its end nodes, which NodeCoordinate must have stored first.
        /// </summary>
        public void MemberConnection(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null)
        {
            try
            {
                var members = ReadMemberLines(errorLocation).GroupBy(m => m.Member).Select(g => g.First()).ToList();
                var sectionRegistry = new SectionRegistry();
                var batch = new List<(string sql, Dictionary<string, object> parameters)>(members.Count * 3);

                for (int i = 0; i < members.Count; i++)
                {
                    var m = members[i];
                    string elementType = null;
                    try
                    {
                        // FrameCe gives no profile name, so a steel section too is classified by
                        // its dimensions.
                        elementType = midas.AddMember(saveLocation, errorLocation, sectionRegistry, batch, m.Member, int.Parse(m.NodeI),
                            int.Parse(m.NodeJ), m.Width, m.Depth, m.Material, SteelSectionProfile.DimensionalShape, 0.0);
                        ExtractMIDASResult.Report(reportProgress, i, members.Count, "Member Extract Data");
                    }
                    catch (Exception ex)
                    {
                        helperAPI.LogErrorToFile(ex, errorLocation);
                        helperAPI.StringLogErrorToFile("Input Invalid!  " + m.Member + "  " + elementType, errorLocation);
                    }
                }

                midas.WriteMembers(saveLocation, errorLocation, sectionRegistry, batch);
            }
            catch (Exception e)
            {
                helperAPI.LogErrorToFile(e, errorLocation);
                reportProgress?.Invoke(100, "Error: " + e.Message);
            }
        }

        // ===================================================================
        // Results
        // ===================================================================
        /// <summary>
        /// Reaction file fields: Vertical gives Axial, Moment MomentY and Horizontal ShearX (the
        /// frame's plane is X-Z); MomentX and ShearY are 0.
        /// </summary>
        public void ExtractReactionForces(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            midas.WriteReactions(saveLocation, errorLocation, FEAAccessStoreData.FrameCeReactionLocation, "FrameCeReaction",
                new[] { 2, -1, 4, 3, -1 }, reportProgress, reportProgress2);
        }

        public void ExtractIndividualBeamForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            midas.WriteBeamForces(saveLocation, errorLocation, FrameCeSampler, reportProgress, reportProgress2);
        }

        public void ExtractIndividualColumnForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            midas.WriteColumnForces(saveLocation, errorLocation, FrameCeSampler, reportProgress, reportProgress2);
        }

        public void ExtractIndividualSteelForce(
            string saveLocation,
            string errorLocation,
            Action<int, string> reportProgress = null,
            Action<int, string> reportProgress2 = null)
        {
            midas.WriteSteelForces(saveLocation, errorLocation, FrameCeSampler, reportProgress, reportProgress2);
        }

        /// <summary>
        /// The stations of the beam and column files per member and load, sampled by
        /// FrameCeForceSampler: the shear is the major shear (ShearX) and the moment the major
        /// moment, split into top and bottom; the other forces are 0 in a plane frame. Null when
        /// neither file's location is set.
        /// </summary>
        private ExtractMIDASResult.MemberSampler FrameCeSampler(string errorLocation)
        {
            var lines = ReadMemberLines(errorLocation);
            if (lines.Count == 0) return null;
            var stations = lines.ToLookup(m => (m.Member, m.Load));
            var lengths = lines.GroupBy(m => m.Member).ToDictionary(g => g.Key,
                g => extractGeneral.GetDistance3D(g.First().XI, g.First().YI, g.First().ZI, g.First().XJ, g.First().YJ, g.First().ZJ));

            return (member, combo, startIsBottom) =>
            {
                lengths.TryGetValue(member, out double length);
                // A member whose start is not the end nearer the origin is measured from its end.
                var w = FrameCeForceSampler.Sample(stations[(member, combo)].Select(m => new FrameCeForceSampler.Station(
                    startIsBottom ? m.Distance : length - m.Distance, m.Shear, m.Moment)).ToList(), length);
                return new ForceSampler.SampledForces
                {
                    ShearXLeft = w.ShearLeft, ShearXMid = w.ShearMid, ShearXRight = w.ShearRight,
                    MomentXTopLeft = w.MomentTopLeft, MomentXTopMid = w.MomentTopMid, MomentXTopRight = w.MomentTopRight,
                    MomentXBotLeft = w.MomentBotLeft, MomentXBotMid = w.MomentBotMid, MomentXBotRight = w.MomentBotRight
                };
            };
        }

        // ===================================================================
        // Result files
        // ===================================================================

        /// <summary>
        /// One line of the beam or column file: a station of one member under one load, lengths in
        /// millimetres.
        /// </summary>
        private sealed class MemberLine
        {
            public int Member;
            public string NodeI, NodeJ, Material, Load;
            public double XI, YI, ZI, XJ, YJ, ZJ, Width, Depth, Distance, Shear, Moment;
        }

        /// <summary>
        /// The lines of the beam file, then of the column file. A file whose location is not set
        /// adds none (and is logged).
        /// </summary>
        private List<MemberLine> ReadMemberLines(string errorLocation)
        {
            var rows = (ExtractMIDASResult.ReadRows(FEAAccessStoreData.FrameCeBeamLocation, "FrameCeBeam", errorLocation) ?? new List<string[]>())
                .Concat(ExtractMIDASResult.ReadRows(FEAAccessStoreData.FrameCeColumnLocation, "FrameCeColumn", errorLocation) ?? new List<string[]>());
            Func<string, double> mm = ExtractMIDASResult.Millimetres;
            return rows.Select(f => new MemberLine
            {
                Member = int.Parse(f[0]),
                NodeI = f[1], XI = mm(f[2]), YI = mm(f[3]), ZI = mm(f[4]),
                NodeJ = f[5], XJ = mm(f[6]), YJ = mm(f[7]), ZJ = mm(f[8]),
                Width = mm(f[9]), Depth = mm(f[10]), Material = f[11], Load = f[MemberLoadField],
                Distance = mm(f[13]), Shear = ExtractMIDASResult.Number(f[14]), Moment = ExtractMIDASResult.Number(f[15])
            }).ToList();
        }

        private static IEnumerable<string> Loads(List<string[]> rows, int loadField)
        {
            return rows.Select(f => f[loadField]).Distinct();
        }
    }
}
