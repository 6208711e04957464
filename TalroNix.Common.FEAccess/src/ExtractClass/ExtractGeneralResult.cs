using TalroNix.Common.FEAccess.SQLFunction; 
using System; 
using System.Collections.Generic; 
using System.Data; 
using System.Data.SQLite; 
using System.Drawing.Text; 
using System.Windows.Forms; 
using TalroNix.Common.FEAccess.StressStored;
using System.Linq;
namespace TalroNix.Common.FEAccess.ExtractClass
{
    class ExtractGeneralResult
    {
        /// <summary>
        /// Fills the FEA_Levels table from the distinct node elevations stored in FEA_Nodes.
        /// </summary>
        /// <param name="saveLocation">
        /// The file path to the SQLite database where the data will be inserted.
        /// </param>
        /// <param name="errorLocation">
        /// The file path where any error messages should be logged if an exception occurs.
        /// </param>
        /// <returns>
        /// This method does not return a value.
        /// </returns>
        /// <remarks>
        /// <para>Input description: <paramref name="saveLocation"/> must be a valid file path to an existing SQLite database file (.db). 
        /// The database must contain the tables <c>FEA_Nodes</c> and <c>FEA_Levels</c> with the columns: <c>LevelNo</c>, <c>LevelName</c>, <c>Height</c>, <c>Elevation</c>.</para>
        /// <para>Every distinct Z coordinate becomes one level, numbered by ascending elevation; the height is the difference to the level below.
        /// The statement is executed using <see cref="SQLCommandLibrary.Execute_CRUD"/>.</para>
        /// <para>If an exception occurs during database operation, it is logged using <see cref="HelperAPI.LogErrorToFile"/> and then re-thrown.</para>
        /// <para>Usage:</para>
        /// <code>
        /// var extractor = new ExtractGeneralResult();
        /// extractor.InsertFEALevels(@"C:\data\Design.db", @"C:\logs\error.txt");
        /// </code>
        /// </remarks>
        public void InsertFEALevels(string saveLocation, string errorLocation)
        {
            try
            {
                var sqlcmd = new SQLCommandLibrary();
                // Each distinct Z in FEA_Nodes, rounded to 2 decimals, becomes one level, numbered
                // from 1 upward by elevation. The height is this elevation minus the previous
                // one, and the lowest level's height is its own elevation. The name
                // divides by 1000. For example, elevations 0, 3500 and 7000 give levels 1, 2 and 3
                // with heights 0, 3500 and 3500, and 3500 is named "3.5m".
                string FEALevelsInsertCommand = @"INSERT INTO FEA_Levels (LevelNo, LevelName, Height, Elevation)
                                                  SELECT 
                                                      ROW_NUMBER() OVER (ORDER BY Elevation) AS LevelNo,
                                                      CAST(ROUND(Elevation / 1000.0, 2) AS TEXT) || 'm' AS LevelName,
                                                      CASE 
                                                          WHEN LAG(Elevation) OVER (ORDER BY Elevation) IS NULL 
                                                          THEN ROUND(Elevation, 2) 
                                                          ELSE ROUND(Elevation, 2) - LAG(Elevation) OVER (ORDER BY Elevation)
                                                      END AS Height,
                                                      ROUND(Elevation, 2) AS Elevation
                                                  FROM (
                                                      SELECT ROUND(Z_Coordinate, 2) AS Elevation 
                                                      FROM FEA_Nodes 
                                                      GROUP BY Elevation
                                                  ) AS ElevationLevels
                                                  ORDER BY Elevation ASC;";
                // The insert always adds rows and never clears FEA_Levels. The caller decides
                // whether the table is empty beforehand, for example through ClearFEAData.
                sqlcmd.Execute_CRUD(saveLocation, errorLocation, FEALevelsInsertCommand, null);

            }
            catch (Exception ex)
            {
                // The error is logged before rethrowing, so the caller still sees the original
                // exception and stack.
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                // optional: rethrow so caller bisa handle
                throw;
            }
        }
        public void UpdateNodeCoordinates(string saveLocation, string errorLocation)
        {
            try
            {
                // Step 1: Geser X & Y (like global origin shift)
                string updateXYSql = @"
                UPDATE FEA_Nodes
                SET 
                    X_Coordinate = X_Coordinate - 
                        (SELECT CASE 
                                   WHEN ABS(MAX(X_Coordinate)) > ABS(MIN(X_Coordinate)) THEN ABS(MAX(X_Coordinate))
                                   ELSE ABS(MIN(X_Coordinate))
                               END
                         FROM FEA_Nodes),
                    Y_Coordinate = Y_Coordinate - 
                        (SELECT CASE 
                                   WHEN ABS(MAX(Y_Coordinate)) > ABS(MIN(Y_Coordinate)) THEN ABS(MAX(Y_Coordinate))
                                   ELSE ABS(MIN(Y_Coordinate))
                               END
                         FROM FEA_Nodes);";

                var sqlCMD = new SQLCommandLibrary();
                sqlCMD.Execute_CRUD(saveLocation, errorLocation, updateXYSql, null);

                // Step 2: Geser X, Y & Z kalau ada negatif (min < 0 => tambah abs min)
                string updateZSql = @"
                WITH MinValues AS (
                    SELECT 
                        MIN(X_Coordinate) AS Min_X,
                        MIN(Y_Coordinate) AS Min_Y,
                        MIN(Z_Coordinate) AS Min_Z
                    FROM FEA_Nodes
                )
                UPDATE FEA_Nodes
                SET 
                    X_Coordinate = CASE 
                                      WHEN (SELECT Min_X FROM MinValues) < 0 
                                      THEN X_Coordinate + ABS((SELECT Min_X FROM MinValues))
                                      ELSE X_Coordinate
                                   END,
                    Y_Coordinate = CASE 
                                      WHEN (SELECT Min_Y FROM MinValues) < 0 
                                      THEN Y_Coordinate + ABS((SELECT Min_Y FROM MinValues))
                                      ELSE Y_Coordinate
                                   END,
                    Z_Coordinate = CASE 
                                      WHEN (SELECT Min_Z FROM MinValues) < 0 
                                      THEN Z_Coordinate + ABS((SELECT Min_Z FROM MinValues))
                                      ELSE Z_Coordinate
                                   END;";

                sqlCMD.Execute_CRUD(saveLocation, errorLocation, updateZSql, null);
            }
            catch (Exception ex)
            {
                // Both coordinate updates share this handler. If step 2 fails, step 1 has already
                // been applied.
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                throw;
            }
        }


        /// <summary>
        /// Gets the element type (Beam or Column) and the corresponding level number based on the node coordinates.
        /// </summary>
        /// <param name="saveLocation">
        /// Path to the SQLite database file that contains the FEA_Nodes and FEA_Levels tables.
        /// </param>
        /// <param name="errorLocation">
        /// Path to the log file used to record any runtime errors.
        /// </param>
        /// <param name="startNode">
        /// The node ID of the start node of the element.
        /// </param>
        /// <param name="endNode">
        /// The node ID of the end node of the element.
        /// </param>
        /// <param name="levelNo">
        /// Outputs the level number of the element's higher node based on FEA_Levels.
        /// </param>
        /// <returns>
        /// Returns the element type as a string: 
        /// <c>"Beam"</c> if the nodes are at the same elevation, 
        /// <c>"Column"</c> if the nodes differ in elevation beyond the allowed difference.
        /// </returns>
        /// <remarks>
        /// <para><b>Input Description:</b></para>
        /// <para><paramref name="saveLocation"/> must be a valid SQLite database path.</para>
        /// <para><paramref name="startNode"/> and <paramref name="endNode"/> must refer to existing node IDs in FEA_Nodes.</para>
        /// <para><b>Logic used:</b></para>
        /// <list type="bullet">
        /// <item>
        /// <description>Gets the higher Z_Coordinate between the two nodes.</description>
        /// </item>
        /// <item>
        /// <description>If the Z-difference > 1 and X/Y are nearly equal → <c>Column</c></description>
        /// </item>
        /// <item>
        /// <description>If the Z-difference ≤ 1 → <c>Beam</c></description>
        /// </item>
        /// <item>
        /// <description>If uncertain → default to <c>Column</c></description>
        /// </item>
        /// </list>
        /// <para>The higher elevation is used to determine <c>LevelNo</c> by retrieving from <c>FEA_Levels</c>.</para>
        /// <para><b>Usage Example:</b></para>
        /// <code>
        /// int levelNo;
        /// string type = GetElementType("data.db", "error.log", 1, 2, out levelNo);
        /// Console.WriteLine($"Type: {type}, Level: {levelNo}");
        /// </code>
        /// </remarks>
        public string GetElementType(string saveLocation, string errorLocation, int startNode, int endNode, out int levelNo)
        {
            try
            {
                // Ambil koordinat node
                var parameters = new Dictionary<string, object>
                {
                    { "@startNode", startNode },
                    { "@endNode", endNode }
                };

                // An element is a Column when its ends differ by more than 1 in Z and by less than
                // 0.001 in both X and Y. It is a Beam when the Z difference is at most 1. Any
                // other case, such as an inclined member rising more than 1, also ends up as
                // Column. The higher Z is returned for the level lookup.
                string query = @"
                                        SELECT 
                                            CASE 
                                                WHEN n1.Z_Coordinate > n2.Z_Coordinate 
                                                THEN n1.Z_Coordinate 
                                                ELSE n2.Z_Coordinate 
                                            END AS Farther_Z_Coordinate,

                                            CASE 
                                                WHEN ABS(n1.Z_Coordinate - n2.Z_Coordinate) > 1
                                                     AND ABS(n1.X_Coordinate - n2.X_Coordinate) < 0.001
                                                     AND ABS(n1.Y_Coordinate - n2.Y_Coordinate) < 0.001
                                                THEN 'Column'

                                                WHEN ABS(n1.Z_Coordinate - n2.Z_Coordinate) <= 1
                                                THEN 'Beam'

                                                ELSE 'Column'
                                            END AS ElementType

                                        FROM FEA_Nodes n1
                                        JOIN FEA_Nodes n2 
                                            ON n1.Node = @startNode 
                                           AND n2.Node = @endNode;";

                var sqlcmd = new SQLCommandLibrary();
                // The inner join returns no row if either node is missing, and then Rows[0]
                // throws. The exception is logged together with both node numbers and rethrown.
                DataTable dt = sqlcmd.GetDataTable(saveLocation, errorLocation, query, parameters);

                // Ambil data dari result
                string elementType = dt.Rows[0]["ElementType"].ToString();
                double z1 = Convert.ToDouble(dt.Rows[0]["Farther_Z_Coordinate"]);

                // Ambil LevelNo dari database berdasarkan nilai Elevasi node yang lebih tinggi
                levelNo = Convert.ToInt32(sqlcmd.StringScalar(saveLocation, errorLocation, "SELECT LevelNo FROM FEA_Levels WHERE Elevation = ROUND(@Elevation, 2)",
                    new Dictionary<string, object> { { "@Elevation", z1 } }));



                return elementType;
            }
            catch (Exception ex)
            {
                // The node numbers are appended to the log text so the failing element can be
                // identified.
                var helper = new HelperFunction.HelperAPI();
                helper.StringLogErrorToFile(ex + " " + $"{startNode}" + " " + $"{endNode}", errorLocation);
                throw;
            }
        }


        /// <summary>
        /// Gets or inserts a section shape entry in the FEA_Sections table based on width, height, and material.
        /// </summary>
        /// <param name="saveLocation">SQLite database path</param>
        /// <param name="errorLocation">Log file path</param>
        /// <param name="width">Section width</param>
        /// <param name="height">Section height</param>
        /// <param name="Material">Material type: Steel or Concrete</param>
        /// <returns>Tuple containing SectionNo and ShapeType (1 = Strip, 2 = Rectangular)</returns>
        public (int SectionNo, int ShapeType) GetSectionShape1(string saveLocation, string errorLocation, double width, double height, string Material)
        {
            try
            {
                // Normalisasi jenis material
                Material = string.IsNullOrWhiteSpace(Material)
                    ? "NONE"
                    : string.Equals(Material.Replace(" ", ""), "Steel", StringComparison.OrdinalIgnoreCase)
                        ? "STEEL"
                        : "CONCRETE";

                // 1. Cari apakah Width + Height sudah ada
                var sqlcmd = new SQLCommandLibrary();
                bool strip = Math.Min(width, height) <= 0.100;
                var findParams = new Dictionary<string, object>
                {
                    { "@Width", strip ? Math.Max(width, height) : width },
                    { "@Height", strip ? 0 : height },
                   
                };

                // The lookup uses the width and height as passed, without rounding, except that a
                // strip is looked up as the insert below stores it: the larger side and height 0.
                var findQuery = "SELECT *  FROM FEA_Sections WHERE Width = @Width AND Height = @Height";
                if (sqlcmd.DataHasRows(saveLocation, errorLocation, findQuery, findParams))
                {
                    var Query = "SELECT SectionNo  FROM  FEA_Sections WHERE Width = @Width AND Height = @Height";
                    int sectionNo = Convert.ToInt32(sqlcmd.StringScalar(saveLocation, errorLocation, Query, findParams));

                    var Query1 = "SELECT ShapeType  FROM FEA_Sections WHERE  Width = @Width AND Height = @Height";
                    
                    int shapeType = Convert.ToInt32(sqlcmd.StringScalar(saveLocation, errorLocation, Query1, findParams));

                    return (sectionNo, shapeType);
                }
                else
                {
                    // 2. Ambil SectionNo tertinggi dan +1
                    int newSectionNo = Convert.ToInt32(sqlcmd.StringScalar(saveLocation, errorLocation, "SELECT MAX(SectionNo) FROM FEA_Sections")) + 1;

                    // 3. Tentukan ShapeType
                    int shapeType = strip ? 1 : 2;
                    // When both sizes are at most 10, the stored material is forced to "NONE".
                    if (width <= 10 && height <= 10)
                    { Material = "NONE"; }

                    // 4. Tentukan width & height sesuai shapeType
                    var insertParams = new Dictionary<string, object>
                    {
                        { "@SectionNo", newSectionNo },
                        { "@ShapeType", shapeType },
                        { "@Width", shapeType == 1 ? Math.Max(width, height) : width },
                        { "@Height", shapeType == 1 ? 0 : height },
                        { "@Material", Material }
                    };

                    var insertSQL = @"INSERT INTO FEA_Sections (SectionNo, ShapeType, Width, Height, Material) 
                VALUES (@SectionNo, @ShapeType, @Width, @Height, @Material)";
                    sqlcmd.Execute_CRUD(saveLocation, errorLocation, insertSQL, insertParams);
                        
                    return (newSectionNo, shapeType);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown after logging, unlike the load combination getters,
                // which return null.
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                throw;
            }
        }

        public (int SectionNo, int ShapeType) GetSectionShape(
string saveLocation,
string errorLocation,
double width,
double height,
string Material)
        {
            try
            {
                // --- Normalisasi tipe material ---
                Material = string.IsNullOrWhiteSpace(Material)
                    ? "NONE"
                    : string.Equals(Material.Replace(" ", ""), "Steel", StringComparison.OrdinalIgnoreCase)
                        ? "STEEL"
                        : "CONCRETE";

                // --- Pastikan nilai koorinat konsisten 3 angka ---
                double baseWidth = Math.Round(width, 3);
                double baseHeight = Math.Round(height, 3);

                // When both sizes are at most 10, the material is stored as "NONE" whatever was
                // passed in.
                if (baseWidth <= 10 && baseHeight <= 10)
                { Material = "NONE"; }

                // --- Hitung shape & dimensi standar ---
                int shapeType = Math.Min(baseWidth, baseHeight) <= 0.100 ? 1 : 2;

                double finalWidth;
                double finalHeight;
                if (shapeType == 1)
                {
                    // Strip
                    finalWidth = Math.Round(Math.Max(baseWidth, baseHeight), 3);
                    finalHeight = 0;
                }
                else
                {
                    // Rectangular
                    finalWidth = baseWidth;
                    finalHeight = baseHeight;
                }

                var sqlcmd = new SQLCommandLibrary();

                // --- Cari section existing dengan parameter aman ---
                var findParams = new Dictionary<string, object>
        {
            { "@Width", finalWidth },
            { "@Height", finalHeight }
        };

                // The lookup, the MAX+1 numbering and the insert run under one static lock. This
                // stops two threads in this process from taking the same new SectionNo. The lock
                // does not span separate processes.
                lock (_sectionShapeLock)
                {
                    string findQuery =
                    "SELECT SectionNo, ShapeType FROM FEA_Sections WHERE Width = @Width AND Height = @Height";

                    DataTable dt = sqlcmd.GetDataTable(saveLocation, errorLocation, findQuery, findParams);

                    // --- Jika sudah ada → return hasil ---
                    if (dt.Rows.Count > 0)
                    {
                        int existSectionNo = Convert.ToInt32(dt.Rows[0]["SectionNo"]);
                        int existShapeType = Convert.ToInt32(dt.Rows[0]["ShapeType"]);
                        return (existSectionNo, existShapeType);
                    }

                    // --- Jika belum ada → cari SectionNo terakhir ---
                    string maxQuery = "SELECT COALESCE(MAX(SectionNo), 0) FROM FEA_Sections";
                    int newSectionNo = Convert.ToInt32(
                        sqlcmd.StringScalar(saveLocation, errorLocation, maxQuery)) + 1;

                    // --- Insert section baru ---
                    var insertParams = new Dictionary<string, object>
            {
                { "@SectionNo", newSectionNo },
                { "@ShapeType", shapeType },
                { "@Width", finalWidth },
                { "@Height", finalHeight },
                { "@Material", Material }
            };

                    string insertSQL = @"INSERT INTO FEA_Sections (SectionNo, ShapeType, Width, Height, Material)
                                         VALUES (@SectionNo, @ShapeType, @Width, @Height, @Material)";

                    sqlcmd.Execute_CRUD(saveLocation, errorLocation, insertSQL, insertParams);

                    return (newSectionNo, shapeType);
                }
            }
            catch (Exception ex)
            {
                // The exception is rethrown after logging. The lock is released as the exception
                // leaves the lock block.
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                throw;
            }
        }



        /// <summary>
        /// Extracts a list of Service footing load combinations from the FEA database.
        /// </summary>
        /// <param name="saveLocation">The file path to the FEA database (.db).</param>
        /// <param name="errorLocation">The folder path where error logs will be saved.</param>
        /// <returns>
        /// An array of <see cref="LoadCombinationData"/> containing combination number and name.
        /// </returns>
        public LoadCombinationData[] GetServiceFootingLoadCombinations(string saveLocation, string errorLocation)
        {
            try
            {
                string queryString = @"SELECT  
                                    ComboNo, ComboName
                                FROM 
                                    LoadCombination_Service_Footing";

                var sqlcmd = new SQLCommandLibrary();
                DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, queryString);
                // An empty table gives an empty array. Null is returned only after an exception,
                // which is logged and shown to the user.
                LoadCombinationData[] loadCombinations = new LoadCombinationData[dataTable.Rows.Count];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // A null ComboNo would make Convert.ToInt32 return 0. A null ComboName becomes
                    // an empty string through Convert.ToString.
                    int comboNo = Convert.ToInt32(dataTable.Rows[i]["ComboNo"]);
                    string comboName = Convert.ToString(dataTable.Rows[i]["ComboName"]);
                    loadCombinations[i] = new LoadCombinationData(comboNo, comboName);
                }

                return loadCombinations;
            }
            catch (Exception ex)
            {
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Extracts a list of ultimate footing load combinations from the FEA database.
        /// </summary>
        /// <param name="saveLocation">The file path to the FEA database (.db).</param>
        /// <param name="errorLocation">The folder path where error logs will be saved.</param>
        /// <returns>
        /// An array of <see cref="LoadCombinationData"/> containing combination number and name.
        /// </returns>
        public LoadCombinationData[] GetUltimateFootingLoadCombinations(string saveLocation, string errorLocation)
        {
            try
            {
                string queryString = @"SELECT  
                                    ComboNo, ComboName
                                FROM 
                                    LoadCombination_Ultimate_Footing";

                var sqlcmd = new SQLCommandLibrary();
                DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, queryString);
                LoadCombinationData[] loadCombinations = new LoadCombinationData[dataTable.Rows.Count];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    int comboNo = Convert.ToInt32(dataTable.Rows[i]["ComboNo"]);
                    string comboName = Convert.ToString(dataTable.Rows[i]["ComboName"]);
                    loadCombinations[i] = new LoadCombinationData(comboNo, comboName);
                }

                return loadCombinations;
            }
            catch (Exception ex)
            {
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Extracts the distinct load combination names found in the StressList_Beam table.
        /// </summary>
        /// <param name="saveLocation">The file path to the FEA database (.db) where data is stored.</param>
        /// <param name="errorLocation">The folder path where error logs will be saved if any exception occurs.</param>
        /// <returns>
        /// An array of <see cref="LoadCombinationData"/> numbered by their position and carrying the combination name.
        /// </returns>
        /// <remarks>
        /// <para>Input description: <paramref name="saveLocation"/> must be a valid path to an existing FEA database file (.db) 
        /// that contains the table <c>StressList_Beam</c> with the column <c>LoadCombination</c>.</para>
        /// <para>The method performs the following steps:</para>
        /// <list type="number">
        /// <item>
        /// <description>Executes a SQL query to select the distinct <c>LoadCombination</c> values from <c>StressList_Beam</c>.</description>
        /// </item>
        /// <item>
        /// <description>Iterates through the result set and populates an array of <see cref="LoadCombinationData"/> objects, using the row index as number.</description>
        /// </item>
        /// <item>
        /// <description>Returns the collected load combination data.</description>
        /// </item>
        /// </list>
        /// <para>If an exception occurs during database access, it is logged using <see cref="HelperFunction.HelperAPI.LogErrorToFile"/> 
        /// and a <see cref="MessageBox"/> is displayed showing the error message. The method then returns <c>null</c>.</para>
        /// <para><b>Usage Example:</b></para>
        /// <code>
        /// var extractor = new ExtractGeneralResult();
        /// var combos = extractor.GetBeamLoadCombinations(@"C:\temp\design.db", @"C:\temp\error.txt");
        /// foreach (var combo in combos)
        /// {
        ///     Console.WriteLine($"ComboNo: {combo.ComboNo}, ComboName: {combo.ComboName}");
        /// }
        /// </code>
        /// </remarks>
        public LoadCombinationData[] GetBeamLoadCombinations(string saveLocation, string errorLocation)
        {
            try
            {
                // DISTINCT gives one entry per combination name, in whatever order SQLite returns.
                string query = @"SELECT  DISTINCT LoadCombination FROM StressList_Beam";
                var sqlcmd = new SQLCommandLibrary();
                DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, query);
                LoadCombinationData[] loadCombinations = new LoadCombinationData[dataTable.Rows.Count];



                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // The number is the zero-based row position, not a ComboNo. It changes if the
                    // set of distinct names changes.
                    loadCombinations[i] = new LoadCombinationData(i, dataTable.Rows[i][0].ToString());
                }

                return loadCombinations;
            }
            catch (Exception ex)
            {
                // Logging error and showing message
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Extracts a list of ultimate beam load combinations from the FEA database.
        /// </summary>
        /// <param name="saveLocation">The file path to the FEA database (.db).</param>
        /// <param name="errorLocation">The folder path where error logs will be saved.</param>
        /// <returns>
        /// An array of <see cref="LoadCombinationData"/> containing combination number and name.
        /// </returns>
        public LoadCombinationData[] GetUltimateBeamLoadCombinations(string saveLocation, string errorLocation)
        {
            try
            {
                string queryString = @"SELECT  
                                    ComboNo, ComboName
                                FROM 
                                    LoadCombination_Ultimate_Beam";

                var sqlcmd = new SQLCommandLibrary();
                DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, queryString);
                LoadCombinationData[] loadCombinations = new LoadCombinationData[dataTable.Rows.Count];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    int comboNo = Convert.ToInt32(dataTable.Rows[i]["ComboNo"]);
                    string comboName = Convert.ToString(dataTable.Rows[i]["ComboName"]);
                    loadCombinations[i] = new LoadCombinationData(comboNo, comboName);
                }

                return loadCombinations;
            }
            catch (Exception ex)
            {
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Extracts a list of Service beam load combinations from the FEA database.
        /// </summary>
        /// <param name="saveLocation">The file path to the FEA database (.db).</param>
        /// <param name="errorLocation">The folder path where error logs will be saved.</param>
        /// <returns>
        /// An array of <see cref="LoadCombinationData"/> containing combination number and name.
        /// </returns>
        public LoadCombinationData[] GetServiceBeamLoadCombinations(string saveLocation, string errorLocation)
        {
            try
            {
                string queryString = @"SELECT  
                                    ComboNo, ComboName
                                FROM 
                                    LoadCombination_Service_Beam";

                var sqlcmd = new SQLCommandLibrary();
                DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, queryString);
                LoadCombinationData[] loadCombinations = new LoadCombinationData[dataTable.Rows.Count];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    int comboNo = Convert.ToInt32(dataTable.Rows[i]["ComboNo"]);
                    string comboName = Convert.ToString(dataTable.Rows[i]["ComboName"]);
                    loadCombinations[i] = new LoadCombinationData(comboNo, comboName);
                }

                return loadCombinations;
            }
            catch (Exception ex)
            {
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Extracts a list of ultimate column load combinations from the FEA database.
        /// </summary>
        /// <param name="saveLocation">The file path to the FEA database (.db).</param>
        /// <param name="errorLocation">The folder path where error logs will be saved.</param>
        /// <returns>
        /// An array of <see cref="LoadCombinationData"/> containing combination number and name.
        /// </returns>
        public LoadCombinationData[] GetUltimateLoadCombinations(string saveLocation, string errorLocation)
        {
            try
            {
                string queryString = @"SELECT  
                                    ComboNo, ComboName
                                FROM 
                                    LoadCombination_Ultimate_Column";

                var sqlcmd = new SQLCommandLibrary();
                DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, queryString);
                LoadCombinationData[] loadCombinations = new LoadCombinationData[dataTable.Rows.Count];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    int comboNo = Convert.ToInt32(dataTable.Rows[i]["ComboNo"]);
                    string comboName = Convert.ToString(dataTable.Rows[i]["ComboName"]);
                    loadCombinations[i] = new LoadCombinationData(comboNo, comboName);
                }

                return loadCombinations;
            }
            catch (Exception ex)
            {
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Extracts a list of ultimate steel load combinations from the FEA database.
        /// </summary>
        /// <param name="saveLocation">The file path to the FEA database (.db).</param>
        /// <param name="errorLocation">The folder path where error logs will be saved.</param>
        /// <returns>
        /// An array of <see cref="LoadCombinationData"/> containing combination number and name.
        /// </returns>
        public LoadCombinationData[] GetUltimateSteelLoadCombinations(string saveLocation, string errorLocation)
        {
            try
            {
                string queryString = @"SELECT
                                    ComboNo, ComboName
                                FROM
                                    LoadCombination_Ultimate_Steel";

                var sqlcmd = new SQLCommandLibrary();
                DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, queryString);
                LoadCombinationData[] loadCombinations = new LoadCombinationData[dataTable.Rows.Count];

                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    int comboNo = Convert.ToInt32(dataTable.Rows[i]["ComboNo"]);
                    string comboName = Convert.ToString(dataTable.Rows[i]["ComboName"]);
                    loadCombinations[i] = new LoadCombinationData(comboNo, comboName);
                }

                return loadCombinations;
            }
            catch (Exception ex)
            {
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Ensures that both service and ultimate footing load combinations are defined in the database.
        /// </summary>
        /// <param name="saveLocation">File path to the FEA database (.db).</param>
        /// <param name="errorLocation">Folder path where error logs are stored.</param>
        /// <returns>
        /// Returns <c>true</c> if both combinations exist; otherwise, shows a notification and returns <c>false</c>.
        /// </returns>
        public bool CheckFootingCombinations(string saveLocation, string errorLocation)
        {
            bool hasService = ExecuteQuerySafe("LoadCombination_Service_Footing");
            bool hasUltimate = ExecuteQuerySafe("LoadCombination_Ultimate_Footing");

            if (hasService && hasUltimate)
                return true;

            var missing = new List<string>();
            if (!hasService) missing.Add("Service");
            if (!hasUltimate) missing.Add("Ultimate");

            // The warning lists every missing kind, for example "Please set Service and Ultimate
            // Load Combination".
            MessageBox.Show(
                $"Please set {string.Join(" and ", missing)} Load Combination",
                "Missing Load Combination",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
            );

            return false;

            // Any failure, including a missing table, counts as "no combinations" and is swallowed
            // without logging here. The table names come only from the fixed literals above, so
            // the interpolation only ever sees those names.
            bool ExecuteQuerySafe(string tableName)
            {
                try
                {
                    // LIMIT 1 is enough because only the presence of at least one row matters.
                    string query = $"SELECT 1 FROM {tableName} LIMIT 1;";
                    var sqlcmd = new SQLCommandLibrary();
                    DataTable result = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

                    return result != null && result.Rows.Count > 0;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Ensures that both service and ultimate beam load combinations are defined in the database.
        /// </summary>
        /// <param name="saveLocation">File path to the FEA database (.db).</param>
        /// <param name="errorLocation">Folder path where error logs are stored.</param>
        /// <returns>
        /// Returns <c>true</c> if both combinations exist; otherwise, shows a notification and returns <c>false</c>.
        /// </returns>
        public bool CheckBeamCombinations(string saveLocation, string errorLocation)
        {
            bool hasService = ExecuteQuerySafe("LoadCombination_Service_Beam");
            bool hasUltimate = ExecuteQuerySafe("LoadCombination_Ultimate_Beam");

            if (hasService && hasUltimate)
                return true;

            var missing = new List<string>();
            if (!hasService) missing.Add("Service");
            if (!hasUltimate) missing.Add("Ultimate");

            MessageBox.Show(
                $"Please set {string.Join(" and ", missing)} Load Combination",
                "Missing Load Combination",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
            );

            return false;

            bool ExecuteQuerySafe(string tableName)
            {
                try
                {
                    string query = $"SELECT 1 FROM {tableName} LIMIT 1;";
                    var sqlcmd = new SQLCommandLibrary();
                    DataTable result = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

                    return result != null && result.Rows.Count > 0;
                }
                catch
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Ensures that the ultimate column load combinations are defined in the database.
        /// </summary>
        /// <param name="saveLocation">File path to the FEA database (.db).</param>
        /// <param name="errorLocation">Folder path where error logs are stored.</param>
        /// <returns>
        /// Returns <c>true</c> if the combinations exist; otherwise, shows a notification and returns <c>false</c>.
        /// </returns>
        public bool CheckColumnCombinations(string saveLocation, string errorLocation)
        {
            // Only the ultimate column table is checked, so the message can only name "Ultimate".
            bool hasUltimate = ExecuteQuerySafe("LoadCombination_Ultimate_Column");

            if (hasUltimate)
                return true;

            var missing = new List<string>();
            if (!hasUltimate) missing.Add("Ultimate");

            MessageBox.Show(
                $"Please set {string.Join(" and ", missing)} Load Combination",
                "Missing Load Combination",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
            );

            return false;

            bool ExecuteQuerySafe(string tableName)
            {
                try
                {
                    string query = $"SELECT 1 FROM {tableName} LIMIT 1;";
                    var sqlcmd = new SQLCommandLibrary();
                    DataTable result = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

                    return result != null && result.Rows.Count > 0;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Ensures that the ultimate steel load combinations are defined in the database.
        /// </summary>
        /// <param name="saveLocation">File path to the FEA database (.db).</param>
        /// <param name="errorLocation">Folder path where error logs are stored.</param>
        /// <returns>
        /// Returns <c>true</c> if the combinations exist; otherwise, shows a notification and returns <c>false</c>.
        /// </returns>
        public bool CheckSteelCombinations(string saveLocation, string errorLocation)
        {
            // Only the ultimate steel table is checked, so the message can only name "Ultimate".
            bool hasUltimate = ExecuteQuerySafe("LoadCombination_Ultimate_Steel");

            if (hasUltimate)
                return true;

            var missing = new List<string>();
            if (!hasUltimate) missing.Add("Ultimate");

            MessageBox.Show(
                $"Please set {string.Join(" and ", missing)} Load Combination",
                "Missing Load Combination",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning
            );

            return false;

            bool ExecuteQuerySafe(string tableName)
            {
                try
                {
                    string query = $"SELECT 1 FROM {tableName} LIMIT 1;";
                    var sqlcmd = new SQLCommandLibrary();
                    DataTable result = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

                    return result != null && result.Rows.Count > 0;
                }
                catch
                {
                    return false;
                }
            }
        }





        /// <summary>
        /// Extracts design stress data from the StressList_Beam table for a given member number,
        /// filtered by valid ultimate load combination or 'Ultimate'.
        /// </summary>
        /// <param name="saveLocation">
        /// <para>Input description: Full file path of the SQLite database containing the settings and beam stress data.</para>
        /// </param>
        /// <returns>
        /// <para>Output description: A <see cref="DataTable"/> containing filtered beam stress records for the specified member.</para>
        /// </returns>
        /// <remarks>
        /// <para><b>Execution Logic:</b></para>
        /// <list type="bullet">
        /// <item><description>Filters the <c>StressList_Beam</c> table by <paramref name="Member"/>.</description></item>
        /// <item><description>Includes records where <c>LoadCombination</c> matches any <c>ComboName</c> from <c>LoadCombination_Ultimate_Beam</c>, or where it is literally 'Ultimate'.</description></item>
        /// <item><description>Uses <c>LEFT JOIN</c> so that records named 'Ultimate' are kept even without a matching combination.</description></item>
        /// <item><description>Executed through <see cref="SQLCommandLibrary.GetDataTable(string, string, string, Dictionary{string, object})"/>.</description></item>
        /// </list>
        /// <para><b>Performance:</b> Single query execution using parameterized approach.</para>
        /// <para><b>Exception Handling:</b> Logs exceptions and shows the error message in a message box.</para>
        /// </remarks>
        public DataTable ExtractBeamStressUltimateData(string saveLocation, string errorLocation ,string Member)
        {
            try
            {
                // The LEFT JOIN together with the IS NOT NULL test keeps rows whose combination is
                // listed in LoadCombination_Ultimate_Beam, plus rows literally named 'Ultimate'.
                // If a ComboName appears more than once in that table, its stress rows are
                // returned once per duplicate.
                string query = @"SELECT
                                    sb.*
                                FROM
                                    StressList_Beam sb
                                LEFT JOIN
                                    LoadCombination_Ultimate_Beam lc
                                    ON sb.LoadCombination = lc.ComboName
                                WHERE
                                    sb.MemberNo = @Member
                                    AND(
                                        lc.ComboName IS NOT NULL
                                        OR sb.LoadCombination = 'Ultimate'
                                    );";
                // Instansiasi pembantu SQL dan helper
                var sqlcmd = new SQLCommandLibrary();
                return sqlcmd.GetDataTable(saveLocation, errorLocation, query,
                    new Dictionary<string, object> { { "@Member", Member } });

            }
            catch (Exception ex)
            {
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }



        }

        /// <summary>
        /// Extracts design stress data from the StressList_Beam table for a given member number,
        /// filtered by valid service load combination or 'Service'.
        /// </summary>
        /// <param name="saveLocation">
        /// <para>Input description: Full file path of the SQLite database containing the settings and beam stress data.</para>
        /// </param>
        /// <returns>
        /// <para>Output description: A <see cref="DataTable"/> containing filtered beam stress records for the specified member.</para>
        /// </returns>
        /// <remarks>
        /// <para><b>Execution Logic:</b></para>
        /// <list type="bullet">
        /// <item><description>Filters the <c>StressList_Beam</c> table by <paramref name="Member"/>.</description></item>
        /// <item><description>Includes records where <c>LoadCombination</c> matches any <c>ComboName</c> from <c>LoadCombination_Service_Beam</c>, or where it is literally 'Service'.</description></item>
        /// <item><description>Uses <c>LEFT JOIN</c> so that records named 'Service' are kept even without a matching combination.</description></item>
        /// <item><description>Executed through <see cref="SQLCommandLibrary.GetDataTable(string, string, string, Dictionary{string, object})"/>.</description></item>
        /// </list>
        /// <para><b>Performance:</b> Single query execution using parameterized approach.</para>
        /// <para><b>Exception Handling:</b> Logs exceptions and shows the error message in a message box.</para>
        /// </remarks>
        public DataTable ExtractBeamStressServiceData(string saveLocation, string errorLocation, string Member)
        {
            try
            {
                // The same filter as the ultimate query is applied, against
                // LoadCombination_Service_Beam and the literal 'Service'.
                string query = @"SELECT
                                    sb.*
                                FROM
                                    StressList_Beam sb
                                LEFT JOIN
                                    LoadCombination_Service_Beam lc
                                    ON sb.LoadCombination = lc.ComboName
                                WHERE
                                    sb.MemberNo = @Member
                                    AND(
                                        lc.ComboName IS NOT NULL
                                        OR sb.LoadCombination = 'Service'
                                    );";
                // Instansiasi pembantu SQL dan helper
                var sqlcmd = new SQLCommandLibrary();

                return sqlcmd.GetDataTable(saveLocation, errorLocation, query,
                    new Dictionary<string, object> { { "@Member", Member } });

            }
            catch (Exception ex)
            {
                // On failure, this returns null after logging and showing the message, the same as
                // the ultimate version.
                var helper = new HelperFunction.HelperAPI();
                helper.LogErrorToFile(ex, errorLocation);
                MessageBox.Show("Error Message: " + ex.Message);
                return null;
            }
        }



        /// <summary>
        /// Mengambil semua nama Member (Mark) dari tabel FEA_MemberMark yang cocok dengan MemberNo terpilih.
        /// </summary>
        /// <param name="savePath">Path ke database SQLite (.db).</param>
        /// <param name="errorPath">Path untuk log error.</param>
        /// <param name="selectedMembers">Nomor-nomor Member yang dicari di tabel FEA_MemberMark.</param>
        /// <returns>Array berisi semua nilai kolom Mark yang cocok, atau array kosong jika tidak ditemukan.</returns>
        public string[] MemberSelected(string savePath, string errorPath, int[] selectedMembers)
        {
            // A null or empty selection returns an empty array without opening the database.
            if (selectedMembers == null || selectedMembers.Length == 0)
                return Array.Empty<string>();

            // Bentuk klausa IN dari nomor member (integer)
            string members = string.Join(",", selectedMembers);


            string query = "SELECT DISTINCT Mark FROM FEA_MemberMark WHERE MemberNo IN (" + members + ")";

            var sqlcmd = new SQLCommandLibrary();
            DataTable dataTable = sqlcmd.GetDataTable(savePath, errorPath, query);

            // This method does not catch exceptions. Errors from GetDataTable reach the caller
            // directly.
            if (dataTable == null || dataTable.Rows.Count == 0)
                return Array.Empty<string>();

            // Ambil semua baris kolom "Mark" dan konversi ke array string
            return dataTable.AsEnumerable()
                            .Select(r => r["Mark"].ToString())
                            .ToArray();
        }

        /// <summary>
        /// Mengambil properti penampang kolom berdasarkan nomor member.
        /// </summary>
        /// <param name="saveLocation">Path ke database SQLite</param>
        /// <param name="errorLocation">Path file log error</param>
        /// <param name="members">Nomor member kolom yang ingin dicari</param>
        /// <returns>Tuple berisi tipe penampang, lebar dan tinggi (meter) serta panjang kolom</returns>
        public (string Type, double Width, double Height,double Length)
    GetMemberColumnProperty(string saveLocation, string errorLocation, string members)
        {
            // A blank member number returns an empty type and zeros without querying.
            if (string.IsNullOrWhiteSpace(members))
                return (string.Empty, 0, 0,0);

            // Parameter agar aman terhadap SQL Injection
            var parameters = new Dictionary<string, object>
            {
                { "@MaterialNo", members },
                { "@ElementType", "Column" }
            };

            // Query ambil width & height berdasarkan member
            string query = @"SELECT 
                                            fs.ShapeType,
                                            fs.Width, 
                                            fs.Height, 
                                            SQRT(
                                                POW(fnStart.X_Coordinate - fnEnd.X_Coordinate, 2) +
                                                POW(fnStart.Y_Coordinate - fnEnd.Y_Coordinate, 2) +
                                                POW(fnStart.Z_Coordinate - fnEnd.Z_Coordinate, 2)
                                            ) AS Length                                        
                                        FROM FEA_MemberAssign fa
                                        JOIN FEA_Column_Member fcm ON fa.MemberNo = fcm.MemberNo
                                        JOIN FEA_Nodes fnStart ON fcm.NodeStart = fnStart.Node
                                        JOIN FEA_Nodes fnEnd ON fcm.NodeEnd = fnEnd.Node
                                        JOIN FEA_Sections fs ON fa.SectionNo = fs.SectionNo
                                        WHERE fa.ElementType = @ElementType AND fa.MemberNo = @MaterialNo;";

            var sqlcmd = new SQLCommandLibrary();
            DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, query, parameters);

            // No matching assignment of element type "Column" gives the same empty result as a
            // blank input.
            if (dataTable.Rows.Count == 0)
                return (string.Empty, 0, 0, 0);

            DataRow row = dataTable.Rows[0];
            // Ambil nilai width dan height (konversi ke meter)
            int Type = Convert.ToInt32(row["ShapeType"]);
            // Width, height and length are converted from stored units to metres by dividing by
            // 1000; the length is rounded to 3 decimals, as GetMemberProperty gives it.
            double Width = Convert.ToDouble(row["Width"]) / 1000;
            // Only ShapeType 2 has its own height. Any other shape is reported as "Circular", with
            // height equal to width.
            double Height = Type == 2 ? Convert.ToDouble(row["Height"]) / 1000 : Width;
            double Length = Math.Round(Convert.ToDouble(row["Length"]) / 1000.0, 3);

            string shapeType = Type == 2 ? "Rectangular" : "Circular";
            
            return (shapeType, Width, Height, Length);
            
        }

        /// <summary>
        /// Pembantu ini digunakan untuk mengatur pembacaan data berdasarkan array member 
        /// (daftar nomor member dipisah koma).
        /// Mengambil properti penampang balok berdasarkan nomor member.
        /// </summary>
        /// <param name="saveLocation">Path ke database SQLite</param>
        /// <param name="errorLocation">Path file log error</param>
        /// <param name="members">Nomor member yang ingin dicari, dipisah koma</param>
        /// <returns>Tuple berisi lebar, tinggi (meter), panjang (meter) dan node terdekat/terjauh</returns>
        public (double Width, double Height, double Length, string Members)
    GetMemberProperty(string saveLocation, string errorLocation, string members)
        {
            // Validasi input
            if (string.IsNullOrWhiteSpace(members))
                return (0, 0, 0, string.Empty);

            // int.Parse checks each comma-separated token and throws a FormatException on
            // non-numeric text. The original members string, which has passed that check, is then
            // inserted into the SQL.
            int[] membersArray = Array.ConvertAll(members.Split(','), int.Parse);
            bool isMultiple = membersArray.Length > 1;

            string inClause = isMultiple ? $"IN ({members})" : $"= {members}";
            
            // Query ambil koordinat
            string query = $@"SELECT n.Node, n.X_Coordinate AS x, n.Y_Coordinate AS y, n.Z_Coordinate AS z FROM (    SELECT NodeStart AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}   UNION    SELECT NodeEnd AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}) AS nodes JOIN FEA_Nodes n ON nodes.Node = n.Node ORDER BY (x * x + y * y + z * z) ASC;";

            var sqlcmd = new SQLCommandLibrary();
            DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

            // Cek hasil
            if (dataTable == null || dataTable.Rows.Count < 2)
                return (0, 0, 0,string.Empty);

            // Ambil koordinat nodeNear (high) dan nodeFar (low)
            int last = dataTable.Rows.Count - 1;


            double nearX1 = Convert.ToDouble(dataTable.Rows[0]["x"]);
            double nearY1 = Convert.ToDouble(dataTable.Rows[0]["y"]);
            double nearZ1 = Convert.ToDouble(dataTable.Rows[0]["z"]);

            double farX2 = Convert.ToDouble(dataTable.Rows[last]["x"]);
            double farY2 = Convert.ToDouble(dataTable.Rows[last]["y"]);
            double farZ2 = Convert.ToDouble(dataTable.Rows[last]["z"]);

            // Coordinates are divided by 1000 and rounded to 3 decimals, giving metres from
            // millimetre coordinates. For example, 6000 becomes 6.0.
            double Length = Math.Round(GetDistance3D(nearX1, nearY1, nearZ1, farX2, farY2, farZ2) / 1000.0,3);

            // The node string is "near,far" as node numbers, for example "12,17".
            string Node = $"{dataTable.Rows[0]["Node"]?.ToString()},{dataTable.Rows[last]["Node"]?.ToString()}";


            // Only the first member's section is read. The other members in the list are assumed
            // to share it.
            string materialQuery =
                $"SELECT fs.Width, fs.Height " +
                $"FROM FEA_MemberAssign fa " +
                $"JOIN FEA_Sections fs ON fa.SectionNo = fs.SectionNo " +
                $"WHERE fa.MemberNo = {membersArray[0].ToString()};";

            DataTable materialTable = sqlcmd.GetDataTable(saveLocation, errorLocation, materialQuery);

            // When no section is assigned, the length and nodes are still returned, with width and
            // height set to 0.
            if (materialTable == null || materialTable.Rows.Count == 0)
                return (0, 0, Length, Node);

            // Konversi ke meter (dibagi 1000)
            double width = Convert.ToDouble(materialTable.Rows[0]["Width"]) / 1000;
            double height = Convert.ToDouble(materialTable.Rows[0]["Height"]) / 1000;

            return (width, height, Length, Node);
        }



        /// <summary>
        /// Menghitung panjang balok (meter) dari node terdekat ke node terjauh berdasarkan nomor member.
        /// </summary>
        /// <param name="saveLocation">Path ke database SQLite</param>
        /// <param name="errorLocation">Path file log error</param>
        /// <param name="members">Nomor member yang ingin dicari, dipisah koma</param>
        /// <returns>Panjang member dalam meter, atau 0 jika tidak ditemukan</returns>
        public double GetMemberLengthProperty(string saveLocation, string errorLocation, string members)
        {
            // Validasi input
            if (string.IsNullOrWhiteSpace(members))
                return 0;

            // The same parsing and ordering as GetMemberProperty apply here. Only the span length
            // is returned, in metres rounded to 3 decimals.
            int[] membersArray = Array.ConvertAll(members.Split(','), int.Parse);
            bool isMultiple = membersArray.Length > 1;

            string inClause = isMultiple ? $"IN ({members})" : $"= {members}";

            // Query ambil koordinat
            string query = $@"SELECT n.Node, n.X_Coordinate AS x, n.Y_Coordinate AS y, n.Z_Coordinate AS z FROM (    SELECT NodeStart AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}   UNION    SELECT NodeEnd AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}) AS nodes JOIN FEA_Nodes n ON nodes.Node = n.Node ORDER BY (x * x + y * y + z * z) ASC;";

            var sqlcmd = new SQLCommandLibrary();
            DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

            // Cek hasil
            if (dataTable == null || dataTable.Rows.Count < 2)
                return 0;

            // Ambil koordinat nodeNear (high) dan nodeFar (low)
            int last = dataTable.Rows.Count - 1;


            double nearX1 = Convert.ToDouble(dataTable.Rows[0]["x"]);
            double nearY1 = Convert.ToDouble(dataTable.Rows[0]["y"]);
            double nearZ1 = Convert.ToDouble(dataTable.Rows[0]["z"]);

            double farX2 = Convert.ToDouble(dataTable.Rows[last]["x"]);
            double farY2 = Convert.ToDouble(dataTable.Rows[last]["y"]);
            double farZ2 = Convert.ToDouble(dataTable.Rows[last]["z"]);

            double Length = Math.Round(GetDistance3D(nearX1, nearY1, nearZ1, farX2, farY2, farZ2) / 1000.0, 3);

            return Length;
        }


        /// <summary>
        /// Mengambil properti elemen balok (node, penampang, beta dan offset) berdasarkan nomor member.
        /// </summary>
        /// <param name="saveLocation">Path ke database SQLite</param>
        /// <param name="errorLocation">Path file log error</param>
        /// <param name="members">Nomor member yang ingin dicari, dipisah koma</param>
        /// <returns>Tuple berisi node terdekat, node terjauh, lebar, tinggi, sudut beta, offset awal dan offset akhir</returns>
        public (string NodeNear, string NodeFar, double width, double height, double Beta, double OffsetStart, double OffsetEnd)
    GetElementProperty(string saveLocation, string errorLocation, string members)
        {
            if (string.IsNullOrWhiteSpace(members))
                return (string.Empty, string.Empty, 0, 0, 0, 0, 0);

            // Each token must parse as an integer or a FormatException is thrown, since this
            // method has no try/catch.
            int[] membersArray = Array.ConvertAll(members.Split(','), int.Parse);
            bool isMultiple = membersArray.Length > 1;
            string inClause = isMultiple ? $"IN ({members})" : $"= {members}";

            // Ambil node start & end sekaligus
            string query = $@"SELECT n.Node, n.X_Coordinate AS x, n.Y_Coordinate AS y, n.Z_Coordinate AS z FROM (    SELECT NodeStart AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}   UNION    SELECT NodeEnd AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}) AS nodes JOIN FEA_Nodes n ON nodes.Node = n.Node ORDER BY (x * x + y * y + z * z) ASC;";
            var sqlcmd = new SQLCommandLibrary();
            DataTable dataTable = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

            if (dataTable == null || dataTable.Rows.Count < 2)
                return (string.Empty, string.Empty, 0, 0, 0, 0, 0);

            int last = dataTable.Rows.Count - 1;

            double nearX1 = Convert.ToDouble(dataTable.Rows[0]["x"]);
            double nearY1 = Convert.ToDouble(dataTable.Rows[0]["y"]);
            double nearZ1 = Convert.ToDouble(dataTable.Rows[0]["z"]);

            double farX2 = Convert.ToDouble(dataTable.Rows[last]["x"]);
            double farY2 = Convert.ToDouble(dataTable.Rows[last]["y"]);
            double farZ2 = Convert.ToDouble(dataTable.Rows[last]["z"]);

            string getNodeNear = dataTable.Rows[0]["Node"].ToString();
            string getNodeFar = dataTable.Rows[last]["Node"].ToString();


            //Calculate support
            string offSetquery = $@"
                                SELECT 
                                    MAX(CASE WHEN bm.NodeStart = @NodeNear THEN ma.OffsetStart END) AS OffsetStart,
                                    MAX(CASE WHEN bm.NodeEnd   = @NodeFar  THEN ma.OffsetEnd   END) AS OffsetEnd
                                FROM FEA_Beam_Member bm
                                LEFT JOIN FEA_MemberAssign ma 
                                    ON bm.MemberNo = ma.MemberNo
                                WHERE bm.MemberNo {inClause}
                                  AND (bm.NodeStart = @NodeNear 
                                   OR bm.NodeEnd   = @NodeFar)";

            // As in GetElementProperties, only the requested members that start at the near node
            // or end at the far node contribute, and MAX takes the largest offset among them.
            DataTable dtOffsetNode = new SQLCommandLibrary().GetDataTable(saveLocation, errorLocation, offSetquery,
                new Dictionary<string, object> { { "@NodeNear", getNodeNear }, { "@NodeFar", getNodeFar } });


            double offStart = 0;
            double offEnd = 0;

            // Offsets stay 0 when no member matches or when the assigned offset is null.
            if (dtOffsetNode.Rows.Count > 0)
            {
                if (dtOffsetNode.Rows[0]["OffsetStart"] != DBNull.Value)
                    offStart = Convert.ToDouble(dtOffsetNode.Rows[0]["OffsetStart"]);

                if (dtOffsetNode.Rows[0]["OffsetEnd"] != DBNull.Value)
                    offEnd = Convert.ToDouble(dtOffsetNode.Rows[0]["OffsetEnd"]);
            }



            // Ukuran penampang & beta
            string materialQuery = $@"SELECT fs.Width, fs.Height, fa.BetaAngle FROM FEA_MemberAssign fa JOIN FEA_Sections fs ON fa.SectionNo = fs.SectionNo WHERE fa.MemberNo = {membersArray[0]};";
            // The section and beta come from the first listed member only. Width and height are
            // returned as stored, without dividing by 1000.
            DataTable materialTable = sqlcmd.GetDataTable(saveLocation, errorLocation, materialQuery);

            // When the first member has no assignment or section, the node results found above are
            // discarded and the all-zero tuple is returned.
            if (materialTable == null || materialTable.Rows.Count == 0)
                return (string.Empty, string.Empty, 0, 0, 0, 0, 0);

            double width = Convert.ToDouble(materialTable.Rows[0]["Width"]);
            double height = Convert.ToDouble(materialTable.Rows[0]["Height"]);
            double beta = Convert.ToDouble(materialTable.Rows[0]["BetaAngle"]);

            return (getNodeNear, getNodeFar, width, height, beta, offStart, offEnd);
        }
        public (string NodeNear, string NodeFar, double width, double height, double Beta, double OffsetStart, double OffsetEnd, double LevelNo)
GetElementProperties(string saveLocation, string errorLocation, string members)
        {
            if (string.IsNullOrWhiteSpace(members))
                return (string.Empty, string.Empty, 0, 0, 0, 0, 0, 0);

            // Konversi MemberNo → array
            int[] memberArray = members
                .Split(',')
                .Select(m => int.Parse(m.Trim()))
                .ToArray();

            // SQL generator
            string inClause = memberArray.Length > 1
                ? $"IN ({string.Join(",", memberArray)})"
                : $"= {memberArray[0]}";

            // Untuk section & level (ambil pertama saja)
            int mainMemberNo = memberArray[0];

            // The near and far nodes are the members' end nodes closest to and farthest from the
            // origin. Ties in distance are broken by whatever order SQLite returns. Both offset
            // subqueries only look at the requested members, so a start or end node shared with
            // another member does not bring in that member's offsets.
            string query = $@"
                            WITH Nodes AS (
                                SELECT NodeStart AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}
                                UNION
                                SELECT NodeEnd   AS Node FROM FEA_Beam_Member WHERE MemberNo {inClause}
                            ),
                            OrderedNodes AS (
                                SELECT 
                                    n.Node,
                                    n.X_Coordinate AS x,
                                    n.Y_Coordinate AS y,
                                    n.Z_Coordinate AS z,
                                    (n.X_Coordinate*n.X_Coordinate + 
                                     n.Y_Coordinate*n.Y_Coordinate + 
                                     n.Z_Coordinate*n.Z_Coordinate) AS dist
                                FROM Nodes nd
                                JOIN FEA_Nodes n ON nd.Node = n.Node
                            ),
                            NodeExtremes AS (
                                SELECT 
                                    (SELECT Node FROM OrderedNodes ORDER BY dist ASC  LIMIT 1) AS nodeNear,
                                    (SELECT Node FROM OrderedNodes ORDER BY dist DESC LIMIT 1) AS nodeFar
                            )
                            SELECT 
                                ne.nodeNear,
                                ne.nodeFar,

                                -- Section
                                fs.Width,
                                fs.Height,
                                fa.BetaAngle,
                                fa.LevelNo,

                                -- Offset Near
                                (
                                    SELECT MAX(ma.OffsetStart)
                                    FROM FEA_Beam_Member bm
                                    LEFT JOIN FEA_MemberAssign ma ON bm.MemberNo = ma.MemberNo
                                    WHERE bm.MemberNo {inClause}
                                      AND bm.NodeStart = ne.nodeNear
                                ) AS OffsetNear,

                                -- Offset Far
                                (
                                    SELECT MAX(ma.OffsetEnd)
                                    FROM FEA_Beam_Member bm
                                    LEFT JOIN FEA_MemberAssign ma ON bm.MemberNo = ma.MemberNo
                                    WHERE bm.MemberNo {inClause}
                                      AND bm.NodeEnd = ne.nodeFar
                                ) AS OffsetFar

                            FROM NodeExtremes ne
                            JOIN FEA_MemberAssign fa ON fa.MemberNo = {mainMemberNo}
                            JOIN FEA_Sections fs ON fs.SectionNo = fa.SectionNo;
                            ";

            var sqlcmd = new SQLCommandLibrary();
            DataTable dt = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

            if (dt == null || dt.Rows.Count == 0)
                return (string.Empty, string.Empty, 0, 0, 0, 0, 0, 0);

            DataRow r = dt.Rows[0];

            // Null columns are mapped to 0 or an empty string, so a missing offset or level reads
            // the same as a stored zero.
            return (
                r["nodeNear"]?.ToString() ?? "",
                r["nodeFar"]?.ToString() ?? "",
                r["Width"] != DBNull.Value ? Convert.ToDouble(r["Width"]) : 0,
                r["Height"] != DBNull.Value ? Convert.ToDouble(r["Height"]) : 0,
                r["BetaAngle"] != DBNull.Value ? Convert.ToDouble(r["BetaAngle"]) : 0,
                r["OffsetNear"] != DBNull.Value ? Convert.ToDouble(r["OffsetNear"]) : 0,
                r["OffsetFar"] != DBNull.Value ? Convert.ToDouble(r["OffsetFar"]) : 0,
                r["LevelNo"] != DBNull.Value ? Convert.ToDouble(r["LevelNo"]) : 0
            );
        }
        public (string NodeNear, string NodeFar, double width, double height, double Beta, double OffsetStart, double OffsetEnd, double LevelNo)
GetColumnElementProperties(string saveLocation, string errorLocation, string members)
        {
            if (string.IsNullOrWhiteSpace(members))
                return (string.Empty, string.Empty, 0, 0, 0, 0, 0, 0);

            // Konversi MemberNo → array
            int[] memberArray = members
                .Split(',')
                .Select(m => int.Parse(m.Trim()))
                .ToArray();

            // SQL generator
            string inClause = memberArray.Length > 1
                ? $"IN ({string.Join(",", memberArray)})"
                : $"= {memberArray[0]}";

            // Untuk section & level (ambil pertama saja)
            int mainMemberNo = memberArray[0];

            // This is the same query shape as the beam version, but nodes and offsets come from
            // FEA_Column_Member. The inner join to FEA_MemberAssign on the first member means a
            // member without an assignment or section yields no row, and the method then returns
            // the all-zero tuple.
            string query = $@"
                            WITH Nodes AS (
                                SELECT NodeStart AS Node FROM FEA_Column_Member WHERE MemberNo {inClause}
                                UNION
                                SELECT NodeEnd   AS Node FROM FEA_Column_Member WHERE MemberNo {inClause}
                            ),
                            OrderedNodes AS (
                                SELECT 
                                    n.Node,
                                    n.X_Coordinate AS x,
                                    n.Y_Coordinate AS y,
                                    n.Z_Coordinate AS z,
                                    (n.X_Coordinate*n.X_Coordinate + 
                                     n.Y_Coordinate*n.Y_Coordinate + 
                                     n.Z_Coordinate*n.Z_Coordinate) AS dist
                                FROM Nodes nd
                                JOIN FEA_Nodes n ON nd.Node = n.Node
                            ),
                            NodeExtremes AS (
                                SELECT 
                                    (SELECT Node FROM OrderedNodes ORDER BY dist ASC  LIMIT 1) AS nodeNear,
                                    (SELECT Node FROM OrderedNodes ORDER BY dist DESC LIMIT 1) AS nodeFar
                            )
                            SELECT 
                                ne.nodeNear,
                                ne.nodeFar,

                                -- Section
                                fs.Width,
                                fs.Height,
                                fa.BetaAngle,
                                fa.LevelNo,

                                -- Offset Near
                                (
                                    SELECT MAX(ma.OffsetStart)
                                    FROM FEA_Column_Member bm
                                    LEFT JOIN FEA_MemberAssign ma ON bm.MemberNo = ma.MemberNo
                                    WHERE bm.MemberNo {inClause}
                                      AND bm.NodeStart = ne.nodeNear
                                ) AS OffsetNear,

                                -- Offset Far
                                (
                                    SELECT MAX(ma.OffsetEnd)
                                    FROM FEA_Column_Member bm
                                    LEFT JOIN FEA_MemberAssign ma ON bm.MemberNo = ma.MemberNo
                                    WHERE bm.MemberNo {inClause}
                                      AND bm.NodeEnd = ne.nodeFar
                                ) AS OffsetFar

                            FROM NodeExtremes ne
                            JOIN FEA_MemberAssign fa ON fa.MemberNo = {mainMemberNo}
                            JOIN FEA_Sections fs ON fs.SectionNo = fa.SectionNo;
                            ";

            var sqlcmd = new SQLCommandLibrary();
            DataTable dt = sqlcmd.GetDataTable(saveLocation, errorLocation, query);

            if (dt == null || dt.Rows.Count == 0)
                return (string.Empty, string.Empty, 0, 0, 0, 0, 0, 0);

            DataRow r = dt.Rows[0];

            return (
                r["nodeNear"]?.ToString() ?? "",
                r["nodeFar"]?.ToString() ?? "",
                r["Width"] != DBNull.Value ? Convert.ToDouble(r["Width"]) : 0,
                r["Height"] != DBNull.Value ? Convert.ToDouble(r["Height"]) : 0,
                r["BetaAngle"] != DBNull.Value ? Convert.ToDouble(r["BetaAngle"]) : 0,
                r["OffsetNear"] != DBNull.Value ? Convert.ToDouble(r["OffsetNear"]) : 0,
                r["OffsetFar"] != DBNull.Value ? Convert.ToDouble(r["OffsetFar"]) : 0,
                r["LevelNo"] != DBNull.Value ? Convert.ToDouble(r["LevelNo"]) : 0
            );
        }


        /// <summary>
        /// Calculates the Euclidean distance between two 3D coordinates.
        /// </summary>
        /// <param name="x1">X coordinate of the first point.</param>
        /// <param name="y1">Y coordinate of the first point.</param>
        /// <param name="z1">Z coordinate of the first point.</param>
        /// <param name="x2">X coordinate of the second point.</param>
        /// <param name="y2">Y coordinate of the second point.</param>
        /// <param name="z2">Z coordinate of the second point.</param>
        /// <returns>Distance between the two points.</returns>
        public double GetDistance3D(double x1, double y1, double z1, double x2, double y2, double z2)
        {
            // The result is in the same units as the inputs. For example, (0,0,0) to (3000,4000,0)
            // gives 5000.
            double dx = x2 - x1;
            double dy = y2 - y1;
            double dz = z2 - z1;

            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }



        /// <summary>
        /// Seeds the isolated footing working tables from the reactions just written to
        /// StressList_Reaction and adds any missing footing levels. Each extractor clears these
        /// tables before it writes its reactions and calls this after.
        /// </summary>
        public void SeedIsolatedFootingTables(string saveLocation, string errorLocation)
        {
            var sqlcmd = new SQLCommandLibrary();

            // One design row is seeded per support that has a column member ending at its
            // node, with default footing dimensions and the column size taken from its
            // section. Supports with no column member in FEA_Column_Member get no design row.
            // A support touched by several columns or sections can get more than one row,
            // because DISTINCT only removes rows that are fully identical.
            sqlcmd.Execute_CRUD(saveLocation, errorLocation,
                @"INSERT INTO Foundation_Isolated_TempSaveDesign (
                Support,
                Status,
                Assign,
                Mark,
                MaterialProperties,
                SoilProperties,
                ColumnLocation,
                ColumnWidth,
                ColumnHeight,
                OffsetX,
                OffsetY,
                FootWidth,
                FootBase,
                FootThickness,
                FootDepth,
                MainRebar,
                LayerX,
                LayerY,
                Cover,
                SoilRatio,
                ShearRatio,
                GroupDesign,
                FlipX,
                FlipY
            ) SELECT DISTINCT
                sr.SupportNumber AS Support,
                'Design' AS Status,
                'Not Assigned' AS Assign,
                'None' AS Mark,
                1 AS MaterialProperties,
                1 AS SoilProperties,
                'Center' AS ColumnLocation,
                fs.Width AS ColumnWidth,
                fs.Height AS ColumnHeight,
                0 AS OffsetX,
                0 AS OffsetY,
                1 AS FootWidth,
                1 AS FootBase,
                0.35 AS FootThickness,
                1 AS FootDepth,
                16 AS MainRebar,
                4 AS LayerX,
                4 AS LayerY,
                0.075 AS Cover,
                1 AS SoilRatio,
                1 AS ShearRatio,
                'None' AS GroupDesign,
                'No' AS FlipX,
                'No' AS FlipY
            FROM StressList_Reaction sr
            JOIN FEA_Nodes fn ON sr.SupportNumber = fn.Node
            JOIN FEA_Column_Member fcm ON fn.Node IN (fcm.NodeStart, fcm.NodeEnd)
            JOIN FEA_MemberAssign fma ON fcm.MemberNo = fma.MemberNo
            JOIN FEA_Sections fs ON fma.SectionNo = fs.SectionNo;", null);

            // Every support with reactions gets one zeroed Service pressure row and one zeroed
            // Ultimate pressure row, whether or not it received a design row.
            sqlcmd.Execute_CRUD(saveLocation, errorLocation,
                @"INSERT INTO Foundation_Isolated_TempSavePressureStress (Support, caseType, zone, ex, ey, x1, x2, y1, y2, q1, q2, q3, q4)
            SELECT DISTINCT sr.SupportNumber AS Support, 'Service' AS caseType, 'Case 1' AS zone, 0 AS ex, 0 AS ey, 0 AS x1, 0 AS x2, 0 AS y1, 0 AS y2, 0 AS q1, 0 AS q2, 0 AS q3, 0 AS q4
            FROM StressList_Reaction sr;", null);

            sqlcmd.Execute_CRUD(saveLocation, errorLocation,
                @"INSERT INTO Foundation_Isolated_TempSavePressureStress (Support, caseType, zone, ex, ey, x1, x2, y1, y2, q1, q2, q3, q4)
            SELECT DISTINCT sr.SupportNumber AS Support, 'Ultimate' AS caseType, 'Case 1' AS zone, 0 AS ex, 0 AS ey, 0 AS x1, 0 AS x2, 0 AS y1, 0 AS y2, 0 AS q1, 0 AS q2, 0 AS q3, 0 AS q4
            FROM StressList_Reaction sr;", null);

            // Column load rows are built from the design table, not from the reactions. They
            // are duplicated wherever the design table holds duplicates per support.
            sqlcmd.Execute_CRUD(saveLocation, errorLocation,
                @"INSERT INTO Foundation_Isolated_TempColumnLoad (Mark, LoadLocation, Axial, MomentX, MomentY, ShearX, ShearY, FactorValue, ComboName)
            SELECT Support AS Mark, 'Service' AS LoadLocation, 0 AS Axial, 0 AS MomentX, 0 AS MomentY, 0 AS ShearX, 0 AS ShearY, 0 AS FactorValue, 'None' AS ComboName
            FROM Foundation_Isolated_TempSaveDesign
            UNION ALL
            SELECT Support AS Mark, 'Ultimate' AS LoadLocation, 0 AS Axial, 0 AS MomentX, 0 AS MomentY, 0 AS ShearX, 0 AS ShearY, 0 AS FactorValue, 'None' AS ComboName
            FROM Foundation_Isolated_TempSaveDesign;", null);

            // New levels are numbered after the current highest LevelNo, or from 1 if
            // FEA_Levels is empty. They are ordered by elevation, rounded to 2 decimals, and
            // only elevations not already present are added. Height is measured from the
            // previous new level; the lowest new level uses its own elevation. The name
            // divides by 1000, so 1500 becomes "1.5m - Footing".
            sqlcmd.Execute_CRUD(saveLocation, errorLocation,
                @"WITH MaxLevel AS (
                SELECT IFNULL(MAX(LevelNo), 0) AS MaxLevelNo FROM FEA_Levels
            ),
            NewLevels AS (
                SELECT 
                    ROW_NUMBER() OVER (ORDER BY Elevation) AS rn,
                    Elevation
                FROM (
                    SELECT DISTINCT ROUND(fn.Z_Coordinate, 2) AS Elevation
                    FROM Foundation_Isolated_TempSaveDesign tf
                    JOIN FEA_Nodes fn ON tf.Support = fn.Node
                    WHERE NOT EXISTS (
                        SELECT 1 FROM FEA_Levels fl WHERE fl.Elevation = ROUND(fn.Z_Coordinate, 2)
                    )
                ) AS ElevationLevels
            )
            INSERT INTO FEA_Levels (LevelNo, LevelName, Height, Elevation)
            SELECT
                (SELECT MaxLevelNo FROM MaxLevel) + rn AS LevelNo,
                CAST(ROUND(Elevation / 1000.0, 2) AS TEXT) || 'm - Footing' AS LevelName,
                CASE
                    WHEN LAG(Elevation) OVER (ORDER BY Elevation) IS NULL THEN Elevation
                    ELSE Elevation - LAG(Elevation) OVER (ORDER BY Elevation)
                END AS Height,
                Elevation
            FROM NewLevels
            ORDER BY LevelNo;", null);
        }

        /// <summary>
        /// Creates the plate table only when absent; an existing table keeps its current columns.
        /// </summary>
        public void EnsurePlateElementTable(string saveLocation, string errorLocation)
        {
            new SQLCommandLibrary().Execute_CRUD(saveLocation, errorLocation,
                @"CREATE TABLE IF NOT EXISTS FEA_PlateElement (
                    PlateNo INTEGER PRIMARY KEY AUTOINCREMENT NOT NULL,
                    Node1 TEXT NOT NULL, Node2 TEXT NOT NULL, Node3 TEXT NOT NULL, Node4 TEXT NOT NULL,
                    Thickness REAL, Material TEXT)");
        }

        public void ClearFEAData(string saveLocation, string errorLocation)
        {
            // These tables are emptied one at a time, in this order. A failure in ClearTable stops
            // the loop and leaves the later tables untouched, because nothing here catches it.
            string[] tableName = new string[]
            {
                "FEA_Beam_Member",
                "FEA_Column_Member",
                "FEA_Levels",
                "FEA_MemberAssign",
                "FEA_MemberMark",
                "FEA_Nodes",
                "FEA_Sections",
                "Beam_TempAppliedLoad",
                "Beam_TempAppliedLoadRatio",
                "Beam_TempRebarLayer",
                "Beam_TempSaveDesign",
                "Column_TempAppliedLoad",
                "Column_TempSaveDesign",
                "Column_TempStressResult",
                "LoadCombination_Service_Footing",
                "LoadCombination_Ultimate_Footing",
                "LoadCombination_Service_Beam",
                "LoadCombination_Ultimate_Beam",
                "StressList_Beam",
                "StressList_Column",
                "Foundation_Isolated_TempSaveDesign",
                "TempSection"
            };

            // Clearing database
            foreach (var Table in tableName)
            {
                var sqlcmd = new SQLCommandLibrary();
                sqlcmd.ClearTable(saveLocation, errorLocation, Table);
            }



        }

        /// <summary>
        /// This lock is static, so it is shared by every ExtractGeneralResult instance in the
        /// process. It is only used by GetSectionShape.
        /// </summary>
        private static readonly object _sectionShapeLock = new object();
    }


}
