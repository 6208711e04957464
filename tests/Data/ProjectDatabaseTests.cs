/*
 * Checks SQLCommandLibrary against the project file of a fresh TestProject. It covers the tables
 * and default rows a new file gets, and how MigrateSchema and EnsureFEATableDataBaseExists bring
 * back dropped tables and columns without losing rows. A failing step in
 * EnsureFEATableDataBaseExists shows one "Error" box and is written to the error log.
 */
using System.IO;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Data
{
    public class ProjectDatabaseTests
    {
        [Fact]
        public void CreateTempTable_BuildsANewProjectFile()
        {
            using (var p = new TestProject())
            {
                // sqlite_sequence is left out because SQLite creates it by itself for
                // AUTOINCREMENT tables, so the 56 counts only project tables.
                Assert.Equal("56", p.Rows("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name <> 'sqlite_sequence'"));
                Assert.Equal("20", p.Rows("SELECT COUNT(*) FROM General_Information"));
                Assert.Equal("Typical", p.Rows("SELECT MaterialName FROM FEA_MaterialProperties WHERE MaterialNo = 1"));
                Assert.Equal("144", p.Rows("SELECT SDA FROM FEA_SoilProperties WHERE MaterialNo = 1"));
                Assert.Equal("", p.ErrorLog);
            }
        }

        [Fact]
        public void MigrateSchema_AddsMissingTablesAndColumnsAndKeepsData()
        {
            using (var p = new TestProject())
            {
                // A table and a column are dropped and a row is written without that column, so
                // the migration must restore both around existing data.
                p.Execute("DROP TABLE RetainingWall; ALTER TABLE Beam_SaveDesign DROP COLUMN WebBar; INSERT INTO Beam_SaveDesign (Mark) VALUES ('B1');");

                new SQLCommandLibrary().MigrateSchema(p.SaveLocation, p.ErrorLocation);

                Assert.Equal("0", p.Rows("SELECT COUNT(*) FROM RetainingWall"));
                // The kept row has NULL in the re-added WebBar column, whereas
                // EnsureFEATableDataBaseExists below fills in '0'.
                Assert.Equal("B1", p.Rows("SELECT Mark FROM Beam_SaveDesign WHERE WebBar IS NULL"));
            }
        }

        [Fact]
        public void EnsureFEATableDataBaseExists_UpgradesAnOlderFile()
        {
            using (var p = new TestProject())
            {
                p.Execute("DROP TABLE Column_TempSaveDesign; ALTER TABLE Beam_SaveDesign DROP COLUMN WebBar; INSERT INTO Beam_SaveDesign (Mark) VALUES ('B1');" +
                    "ALTER TABLE FEA_MemberMark DROP COLUMN GroupName; INSERT INTO FEA_MemberMark (MemberNo, ElementType) VALUES ('10', 'Beam');");

                var boxes = Dialogs.CloseMessageBoxes(() => new SQLCommandLibrary().EnsureFEATableDataBaseExists(p.SaveLocation));

                Assert.Empty(boxes);
                p.Execute("INSERT INTO Beam_SaveDesign (Mark) VALUES ('B2');");
                // Both the old row B1 and the new row B2 read '0', so the column comes back with a
                // default that also covers existing rows.
                Assert.Equal("2", p.Rows("SELECT COUNT(*) FROM Beam_SaveDesign WHERE WebBar = '0'"));
                Assert.Equal("2", p.Rows("SELECT COUNT(*) FROM pragma_table_info('Column_TempSaveDesign') WHERE name IN ('Length', 'ConcreteCover')"));
                // The member row written before the upgrade gets GroupName 'None' once the column
                // is added back.
                Assert.Equal("None", p.Rows("SELECT GroupName FROM FEA_MemberMark"));
                Assert.Equal("", p.ErrorLog);
            }
        }

        [Fact]
        public void EnsureFEATableDataBaseExists_LogsAFailedStepToTheErrorLogNotTheProjectFile()
        {
            using (var p = new TestProject())
            {
                // With Beam_SaveDesign dropped, the step that works on it fails.
                p.Execute("DROP TABLE Beam_SaveDesign;");

                var boxes = Dialogs.CloseMessageBoxes(() => new SQLCommandLibrary().EnsureFEATableDataBaseExists(p.SaveLocation));

                Assert.Equal(new[] { "Error" }, boxes);
                Assert.Contains("no such table: Beam_SaveDesign", p.ErrorLog);
                // The project file is read as text to show that the message went only to the error
                // log.
                Assert.DoesNotContain("no such table", File.ReadAllText(p.SaveLocation));
            }
        }
    }
}
