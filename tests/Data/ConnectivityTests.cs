using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Tests.Support;
using Xunit;

namespace TalroNix.Tests.Data
{
    public class ConnectivityTests
    {
        [Fact]
        public void GraphicsSQL_API_BuildsColumnConnectivityAndAnswersItsQueries()
        {
            using (var p = new TestProject("STAAD"))
            {
                p.Execute(Frame.Sql);
                var api = new GraphicsSQL_API();

                Assert.Empty(Dialogs.CloseMessageBoxes(() => api.ColumnMemberConnectivity()));

                Assert.Equal("1,Top,10,0.3,0.5,3,X 1,Top,12,0.25,0.5,5,Y 2,Top,11,0.3,0.5,3,X 3,Bot,10,0.3,0.5,3,X 3,Bot,12,0.25,0.5,5,Y",
                    p.Rows("SELECT * FROM FEA_Column_Connectivity ORDER BY MemberNo, Location, Mark"));
                Assert.Equal(("2", "1"), api.TopBotNodeColumnData(p.SaveLocation, "1"));
                var beams = api.GetBeamColumnConnectivityData(p.SaveLocation, "1", "Y", "Top", 2);
                Assert.Equal("0.25,0.5,5,3", string.Join(",", beams.Rows[0].ItemArray));
                var columns = api.GetColumnConnectivityData(p.SaveLocation, "1", "2", "Top");
                Assert.Equal("0.4,0.4,3,1,Top", string.Join(",", columns.Rows[0].ItemArray));
                Assert.Equal(1, columns.Rows.Count);
            }
        }

        [Fact]
        public void ColumnMemberConnectivity_TakesAMergedBeamEndToEndAndRebuildsOnEachRun()
        {
            using (var p = new TestProject("STAAD"))
            {
                p.Execute(Frame.Sql + "UPDATE FEA_MemberMark SET Mark = '10,11' WHERE MemberNo IN ('10','11');");
                var api = new GraphicsSQL_API();

                api.ColumnMemberConnectivity();
                api.ColumnMemberConnectivity();

                Assert.Equal("1,12,5,Y 1,10,11,6,X 2,10,11,6,X 3,12,5,Y 3,10,11,6,X",
                    p.Rows("SELECT MemberNo, Mark, Length, BeamDirection FROM FEA_Column_Connectivity ORDER BY MemberNo, Mark DESC"));
            }
        }
    }
}
