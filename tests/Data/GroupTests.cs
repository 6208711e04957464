/*
 * Drives the grouping features of GraphicsSQL_API in projects seeded from Frame.Sql, and checks
 * them through the message-box captions that Dialogs.CloseMessageBoxes collects and through the
 * member tables. The selection passes through the static GraphicsStoredData.ColumnSelectedData, so
 * each test sets it right before the call that reads it. Merging writes one shared Mark with
 * GroupPart 1 onto each merged beam. Grouping stores whole marks under a group name, and exploding
 * gives each beam its own mark back.
 */
using System.Collections.Generic;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.GraphicsData;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Data
{
    public class GroupTests
    {
        /// <summary>
        /// Puts the marks in a List&lt;string&gt; so that Assert.Equal compares them by content
        /// with the lists the API returns.
        /// </summary>
        private static List<string> Marks(params string[] marks) => new List<string>(marks);

        [Fact]
        public void GraphicsSQL_API_MergesGroupsAndExplodesBeams()
        {
            using (var p = new TestProject("STAAD"))
            {
                // Member 12 gets section 1 so it matches 10 and 11. With the Frame.Sql sizes
                // alone, a selection of 10 and 12 fails the dimension check, as the merge tests
                // below show.
                p.Execute(Frame.Sql + "UPDATE FEA_MemberAssign SET SectionNo = '1' WHERE MemberNo = '12';");
                var api = new GraphicsSQL_API();
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 11 };
                // The confirmation caption comes before the result caption, so the merge asks
                // first and reports afterwards.
                var boxes = Dialogs.CloseMessageBoxes(() => api.MergeBeamElement(), answer: "OK");
                // Each entry names a whole mark: "10,11" is the merged beam and "12" is the single
                // one.
                api.AssignUpdatedDeleteMembersToGroupBeam("Add", "G1", Marks("10,11", "12"));
                // Selecting G1 rewrites ColumnSelectedData with the member numbers behind its
                // marks, so "10,11" and "12" expand to 10, 11 and 12.
                api.SelectGroupDesign("G1");

                Assert.Equal(new[] { "Confirm Grouping", "Done" }, boxes);
                // p.Rows joins columns with commas and rows with spaces. "10,11,1" is Mark "10,11"
                // with GroupPart 1, while member 12 keeps mark 12 with GroupPart 0.
                Assert.Equal("10,11,1 10,11,1 12,0", p.Rows("SELECT Mark, GroupPart FROM FEA_MemberMark WHERE ElementType = 'Beam'"));
                Assert.True(api.IsGroupBeamNameExists("G1"));
                Assert.Equal("G1", api.GetBeamGroup().Rows[0][0]);
                Assert.Equal(Marks("10,11", "12"), api.GetMembersToGroupBeam("G1"));
                Assert.Equal(new[] { 10, 11, 12 }, GraphicsStoredData.ColumnSelectedData);

                // The selection is set again because SelectGroupDesign left it at 10, 11 and 12.
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 11 };
                Dialogs.CloseMessageBoxes(() => api.ExplodeBeamElement(), answer: "OK");

                // After exploding, each member has its own number as its mark and GroupPart is
                // back to 0.
                Assert.Equal("10,0 11,0 12,0", p.Rows("SELECT Mark, GroupPart FROM FEA_MemberMark WHERE ElementType = 'Beam'"));
            }
        }

        [Fact]
        public void ColumnAndFootingGroups_UpdateKeepsOnlyTheListedMarksAndDeleteEndsTheGroup()
        {
            using (var p = new TestProject("STAAD"))
            {
                // Supports 1 and 3 are seeded with GroupDesign 'None' as the footings that group
                // F1 takes in.
                p.Execute(Frame.Sql + "INSERT INTO Foundation_Isolated_TempSaveDesign (Support, GroupDesign) VALUES ('1','None'),('3','None');");
                var api = new GraphicsSQL_API();
                api.AssignUpdatedDeleteMembersToGroupColumn("Add", "C1", Marks("1", "2"));
                api.AssignUpdatedDeleteGroupFooting("Add", "F1", Marks("1", "3"));

                Assert.Equal("C1", api.GetColumnGroup().Rows[0][0]);
                Assert.Equal("F1", api.GetDistinctGroupFootingNames().Rows[0][0]);
                Assert.Equal(Marks("1", "3"), api.GetGroupFooting("F1"));

                // "Update" replaces the member list rather than adding to it: C1 goes from 1 and 2
                // to just 2, and the group name remains. "Delete" needs no marks, so null is
                // passed.
                api.AssignUpdatedDeleteMembersToGroupColumn("Update", "C1", Marks("2"));
                api.AssignUpdatedDeleteGroupFooting("Delete", "F1", null);

                Assert.Equal(Marks("2"), api.GetMembersToGroupColumn("C1"));
                Assert.True(api.IsGroupColumnNameExists("C1"));
                Assert.False(api.IsGroupFootingNameExists("F1"));
            }
        }

        [Fact]
        public void Merge_IsRefusedForETABSForOtherSizesAndAcrossMergedAndSingleBeams()
        {
            // In an ETABS project the first merge is refused with the generic error caption,
            // before any confirmation is asked.
            using (var p = new TestProject("ETABS"))
            {
                p.Execute(Frame.Sql);
                var api = new GraphicsSQL_API();
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 11 };
                var boxes = Dialogs.CloseMessageBoxes(() => api.MergeBeamElement(), answer: "OK");
                // Setting FEA_Use to STAAD lets the later merges get past that check and reach the
                // size and grouping checks.
                GraphicsStoredData.FEA_Use = "STAAD";
                // Members 10 and 12 have different sections in Frame.Sql, so this merge is
                // confirmed and then fails the dimension check.
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 12 };
                boxes.AddRange(Dialogs.CloseMessageBoxes(() => api.MergeBeamElement(), answer: "OK"));
                // Makes 10 and 11 one merged beam "10,11" and gives 12 the same section. Only the
                // mix of a merged beam and a single beam is then left to refuse.
                p.Execute("UPDATE FEA_MemberAssign SET SectionNo = '1' WHERE MemberNo = '12'; UPDATE FEA_MemberMark SET Mark = '10,11', GroupPart = '1' WHERE MemberNo IN ('10','11');");
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 11, 12 };
                boxes.AddRange(Dialogs.CloseMessageBoxes(() => api.MergeBeamElement(), answer: "OK"));

                Assert.Equal(new[] { "TalroNix... Error", "Confirm Grouping", "TalroNix Beam... Error in Dimension Check",
                    "Confirm Grouping", "TalroNix Beam... Error in Grouping" }, boxes);
                // None of the refused merges changed a mark; only the manual update above shows.
                Assert.Equal("10,11 10,11 12", p.Rows("SELECT Mark FROM FEA_MemberMark WHERE ElementType = 'Beam'"));
            }
        }

        [Fact]
        public void GetBeamMemberForGroup_RefusesOtherSizesAndAMergedBeamWithOthers()
        {
            using (var p = new TestProject("STAAD"))
            {
                p.Execute(Frame.Sql);
                var api = new GraphicsSQL_API();
                List<string> marks = null;
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 12 };
                // With members of different sizes, the method shows the dimension-check box and
                // returns null instead of a mark list.
                var boxes = Dialogs.CloseMessageBoxes(() => marks = api.GetBeamMemberForGroup());
                Assert.Null(marks);

                p.Execute("UPDATE FEA_MemberAssign SET SectionNo = '1' WHERE MemberNo = '12'; UPDATE FEA_MemberMark SET Mark = '10,11', GroupPart = '1' WHERE MemberNo IN ('10','11');");
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 11 };
                // The two members of a merged beam collapse to its single mark "10,11".
                Assert.Equal(Marks("10,11"), api.GetBeamMemberForGroup());
                GraphicsStoredData.ColumnSelectedData = new[] { 10, 11, 12 };
                // Adding the single beam 12 to the merged 10 and 11 brings the grouping error and
                // a null result.
                boxes.AddRange(Dialogs.CloseMessageBoxes(() => marks = api.GetBeamMemberForGroup()));

                Assert.Null(marks);
                Assert.Equal(new[] { "TalroNix Beam... Error in Dimension Check", "TalroNix Beam... Error in Grouping" }, boxes);
            }
        }

        [Fact]
        public void ChangeBeamColumn_MovesTheMemberAndTakesItOutOfItsGroup()
        {
            using (var p = new TestProject("STAAD"))
            {
                // Member 12 starts in group G1 so the test can see that the move takes it out.
                p.Execute(Frame.Sql + "UPDATE FEA_MemberMark SET GroupName = 'G1' WHERE MemberNo = '12';");
                GraphicsStoredData.ColumnSelectedData = new[] { 12 };

                Dialogs.CloseMessageBoxes(() => new GraphicsSQL_API().ChangeBeamColumn("Column"));

                // The whole FEA_Column_Member row for member 12 is created by the change and its
                // beam row is removed. Both element types then read Column, and GroupName is reset
                // to None.
                Assert.Equal("12,2,6", p.Rows("SELECT * FROM FEA_Column_Member WHERE MemberNo = '12'"));
                Assert.Equal("0", p.Rows("SELECT COUNT(*) FROM FEA_Beam_Member WHERE MemberNo = '12'"));
                Assert.Equal("Column,None,Column", p.Rows("SELECT mm.ElementType, mm.GroupName, ma.ElementType FROM FEA_MemberMark mm JOIN FEA_MemberAssign ma ON ma.MemberNo = mm.MemberNo WHERE mm.MemberNo = '12'"));
            }
        }
    }
}
