/*
 * Exercises the handler's counter updates, lookups and parameter binding on seeded rows. Reset is
 * called between operations so a condition or parameter set for one call does not carry into the
 * next, and a call made with no condition touches every row of the table.
 */
using IxraRen.DBUtility;
using Xunit;

namespace IxraRen.Tests
{
    public class DbOperHandlerTests
    {
        [Fact]
        public void CountAndSubstractWithAndWithoutCondition()
        {
            DbOperHandler doh = TestDb.Create();
            TestDb.Seed(doh, "Jbsite_Tag", "Title", "a", "ClickTimes", 5);
            TestDb.Seed(doh, "Jbsite_Tag", "Title", "b", "ClickTimes", 5);
            doh.Reset();
            doh.ConditionExpress = "id=1";
            // Count raises the column by one on matching rows and returns how many it changed:
            // with id=1 only row 1 goes from 5 to 6, and without a condition both rise, leaving 7
            // and 6.
            Assert.Equal(1, doh.Count("Jbsite_Tag", "ClickTimes"));
            doh.Reset();
            Assert.Equal(2, doh.Count("Jbsite_Tag", "ClickTimes"));
            Assert.Equal("7", TestDb.Value(doh, "Jbsite_Tag", "ClickTimes", "1"));
            Assert.Equal("6", TestDb.Value(doh, "Jbsite_Tag", "ClickTimes", "2"));
            doh.Reset();
            doh.ConditionExpress = "id=2";
            // Substract lowers by one: id=2 takes row 2 from 6 to 5, then the unconditioned call
            // takes row 1 to 6 and row 2 to 4.
            doh.Substract("Jbsite_Tag", "ClickTimes");
            doh.Reset();
            doh.Substract("Jbsite_Tag", "ClickTimes");
            Assert.Equal("6", TestDb.Value(doh, "Jbsite_Tag", "ClickTimes", "1"));
            Assert.Equal("4", TestDb.Value(doh, "Jbsite_Tag", "ClickTimes", "2"));
        }

        [Fact]
        public void CountWithOrderFieldCopiesTheValueOnMatchingRows()
        {
            DbOperHandler doh = TestDb.Create();
            TestDb.Seed(doh, "Jbsite_Article", "Title", "a", "ViewNum", 9);
            TestDb.Seed(doh, "Jbsite_Article", "Title", "b", "ViewNum", 4);
            doh.Reset();
            doh.ConditionExpress = "id=1";
            // With a third column named, row 1's Order_View ends at 9, the seeded ViewNum, while
            // row 2, outside the condition, stays 0.
            doh.Count("Jbsite_Article", "ViewNum", "Order_View");
            Assert.Equal("9", TestDb.Value(doh, "Jbsite_Article", "Order_View", "1"));
            Assert.Equal("0", TestDb.Value(doh, "Jbsite_Article", "Order_View", "2"));
        }

        [Fact]
        public void GetValueExistAndParameterConditions()
        {
            DbOperHandler doh = TestDb.Create();
            TestDb.Seed(doh, "Jbsite_Tag", "Title", "x'y", "ChannelId", 3);
            // A missing id gives the empty string from TestDb.Value.
            Assert.Equal("", TestDb.Value(doh, "Jbsite_Tag", "Title", "99"));
            doh.Reset();
            // The seeded title contains a quote, so matching it through @t shows that a parameter
            // value needs no escaping; @c is accepted both as a string and as an int.
            doh.ConditionExpress = "Title=@t and ChannelId=@c";
            doh.AddConditionParameter("@t", "x'y");
            doh.AddConditionParameter("@c", "3");
            Assert.True(doh.Exist("Jbsite_Tag"));
            Assert.Equal("1", doh.GetValue("Jbsite_Tag", "Id").ToString());
            doh.Reset();
            doh.ConditionExpress = "ChannelId=@c";
            doh.AddConditionParameter("@c", 4);
            Assert.False(doh.Exist("Jbsite_Tag"));
            doh.Reset();
            // Condition parameters also apply to a hand-written SqlCmd.
            doh.SqlCmd = "SELECT Title FROM [Jbsite_Tag] WHERE ChannelId=@c";
            doh.AddConditionParameter("@c", 3);
            Assert.Equal("x'y", doh.GetDataTable().Rows[0][0]);
        }
    }
}
