/*
 * Exercises the GraphicsSQL_API edits of levels, sections, materials and soils, and the moves of
 * selected members onto them, in STAAD projects seeded from Frame.Sql. Frame.Sql holds levels 1 to
 * 3, three sections, one material and one soil. Additions are checked by the numbers they receive,
 * and moves by the FEA_MemberAssign rows and the captions shown. Deletes are checked by which
 * items survive while other rows still use them.
 */
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.GraphicsData;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Data
{
    public class ModelEditTests
    {
        [Fact]
        public void GraphicsSQL_API_EditsLevelsSectionsMaterialsSoilsAndMovesMembers()
        {
            using (var p = new TestProject("STAAD"))
            {
                p.Execute(Frame.Sql);
                var api = new GraphicsSQL_API();

                // Since Frame.Sql stops at level 3, level 4 is the level just added; the update
                // renames it, and the assert below reads "Roof 2".
                api.AddUpdateDeleteFloorLevel("Add", "99", "Roof");
                api.AddUpdateDeleteFloorLevel("Update", "4", "Roof 2");
                // Each new entry takes the next number: section 4, material 2 and soil 2, which
                // the asserts read back.
                api.AddUpdateDeleteSection("Add", null, 350, 700, "CONCRETE", "2");
                api.AddUpdateDeleteMaterial("Add", null, 28, 420, 280, 200000, 0.003);
                api.AddUpdateDeleteSoil("Add", null, 150, 18, 0.4, 30, 1);
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 11 };
                // Both moves act on the selected members 10 and 11, and each reports Update
                // Successful. Member 12 is not selected and keeps level 2 and section 3.
                var boxes = Dialogs.CloseMessageBoxes(() => { api.UpdateMembersLevel("4"); api.UpdateMembersSection("4"); });
                // Selecting by section 4 sets the selection to the members that use it, which are
                // again 10 and 11.
                api.SelectElementSectionProperty("4");

                Assert.Equal(new[] { "Update Successful", "Update Successful" }, boxes);
                Assert.Equal("4,Roof 2", p.Rows("SELECT LevelNo, LevelName FROM FEA_Levels WHERE LevelNo = 4"));
                Assert.Equal("4,350,700,CONCRETE,2", p.Rows("SELECT SectionNo, Width, Height, Material, ShapeType FROM FEA_Sections WHERE SectionNo = 4"));
                Assert.Equal("10,4,4 11,4,4 12,2,3", p.Rows("SELECT MemberNo, LevelNo, SectionNo FROM FEA_MemberAssign WHERE ElementType = 'Beam'"));
                Assert.Equal(new[] { 10, 11 }, GraphicsStoredData.ColumnSelectedData);
                Assert.Equal(28.0, api.GetMaterialDatabase("2").Rows[0]["ConcreteFc"]);
                Assert.Equal(150.0, api.GetSoilDatabase("2").Rows[0]["SDA"]);
            }
        }

        [Fact]
        public void UpdateMembersLevel_WithNothingSelectedDoesNothing()
        {
            using (var p = new TestProject("STAAD"))
            {
                // A null selection ends the call without any message box.
                GraphicsStoredData.ColumnSelectedData = null;

                Assert.Empty(Dialogs.CloseMessageBoxes(() => new GraphicsSQL_API().UpdateMembersLevel("1")));
            }
        }

        [Fact]
        public void Delete_IsRefusedWhileInUseAndDoneWhenConfirmed()
        {
            using (var p = new TestProject("STAAD"))
            {
                p.Execute(Frame.Sql + "INSERT INTO FEA_Levels VALUES (4,'Roof',0,9000);");
                var api = new GraphicsSQL_API();
                api.AddUpdateDeleteMaterial("Add", null, 28, 420, 280, 200000, 0.003);
                api.AddUpdateDeleteSoil("Add", null, 150, 18, 0.4, 30, 1);
                // The combined footing CF1 refers to material 2 and soil 2, so deleting either is
                // blocked even after the user confirms.
                p.Execute("INSERT INTO Foundation_Combined_SaveData (Mark, MaterialProperties, SoilProperties) VALUES ('CF1', 2, 2)");

                var boxes = Dialogs.CloseMessageBoxes(() =>
                {
                    // Each delete asks Confirm Delete, answered Yes. Level 2, section 1, material
                    // 2 and soil 2 are still in use and report Delete Blocked, while the unused
                    // level 4 is removed.
                    api.AddUpdateDeleteFloorLevel("Delete", "2", "3.0m");
                    api.AddUpdateDeleteSection("Delete", "1", 300, 500, "CONCRETE", "2");
                    api.AddUpdateDeleteMaterial("Delete", "2", 0, 0, 0, 0, 0);
                    api.AddUpdateDeleteSoil("Delete", "2", 0, 0, 0, 0, 0);
                    api.AddUpdateDeleteFloorLevel("Delete", "4", "Roof");
                }, answer: "Yes");

                Assert.Equal(new[] { "Confirm Delete", "Delete Blocked", "Confirm Delete", "Delete Blocked", "Confirm Delete", "Delete Blocked",
                    "Confirm Delete", "Delete Blocked", "Confirm Delete", "Delete Complete" }, boxes);
                // Only level 4 is gone, and three sections, two materials and two soils remain.
                Assert.Equal("1 2 3", p.Rows("SELECT LevelNo FROM FEA_Levels"));
                Assert.Equal("3", p.Rows("SELECT COUNT(*) FROM FEA_Sections"));
                Assert.Equal("2 2", p.Rows("SELECT COUNT(*) FROM FEA_MaterialProperties UNION ALL SELECT COUNT(*) FROM FEA_SoilProperties"));
                Assert.Equal("", p.ErrorLog);
            }
        }
    }
}
