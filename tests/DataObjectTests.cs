/*
 * Round-trips rows through the data classes, each test starting from its own TestDb.Create handler
 * and assuming the first row inserted into a table gets id 1. The first test seeds one row per
 * table with TestDb.Seed, which takes a table followed by column and value pairs and returns the
 * new id as a string. It then loads that row back with GetAll and, where a class has one, with a
 * single-column getter. The remaining tests do three things: drive Article and Soft through Add,
 * Update and Del and check that the channel and site counters follow, check that InsertTag skips
 * repeats, and check how Site splits the system row.
 */
using System.Data;
using IxraRen.DataObject;
using IxraRen.DBUtility;
using Xunit;

namespace IxraRen.Tests
{
    public class DataObjectTests
    {
        [Fact]
        public void EveryDataClassLoadsASeededRow()
        {
            // Every id below comes back from Seed as a string and goes straight to GetAll, which
            // fills the object's properties from that row.
            DbOperHandler doh = TestDb.Create();
            string id;

            id = TestDb.Seed(doh, "Jbsite_Article", "Title", "文章一");
            Article article = new Article(); article.GetAll(id, doh); Assert.Equal("文章一", article.Title);
            // DownUrl comes back exactly as stored, name and address joined by |||, so GetAll does
            // not split it.
            id = TestDb.Seed(doh, "Jbsite_Soft", "Title", "软件一", "DownUrl", "a|||http://x/a");
            Soft soft = new Soft(); soft.GetAll(id, doh); Assert.Equal("a|||http://x/a", soft.DownUrl);
            // Enabled is seeded as the integer 1 and read as a bool, so this also checks the
            // int-to-bool read.
            id = TestDb.Seed(doh, "Jbsite_Channel", "Title", "新闻", "Type", "Article", "Enabled", 1);
            Channel channel = new Channel(); channel.GetAll(id, doh); Assert.Equal("新闻", channel.Title); Assert.True(channel.Enabled);

            id = TestDb.Seed(doh, "Jbsite_CollItem", "ItemName", "采集");
            CollItem collItem = new CollItem(); collItem.GetAll(id, doh); Assert.Equal("采集", collItem.ItemName);
            // Where a class has a single-field getter, it is called with the same id and handler
            // and must return the seeded value as well.
            Assert.Equal("采集", collItem.GetItemName(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Collection", "Title", "采集结果");
            Collection collection = new Collection(); collection.GetAll(id, doh); Assert.Equal("采集结果", collection.Title);
            Assert.Equal("采集结果", collection.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Comment", "UserName", "游客", "Content", "好");
            Comment comment = new Comment(); comment.GetAll(id, doh); Assert.Equal("好", comment.Content);
            Assert.Equal("游客", comment.GetUserName(id, doh));
            id = TestDb.Seed(doh, "Rennovex_ContentTemplate", "Title", "内容模板");
            ContentTemplate contentTemplate = new ContentTemplate(); contentTemplate.GetAll(id, doh); Assert.Equal("内容模板", contentTemplate.Title);
            Assert.Equal("内容模板", contentTemplate.GetTitle(id, doh));
            // StartIP and EndIP are seeded and compared as doubles, EndIP through GetAll and
            // StartIP through GetStartIP.
            id = TestDb.Seed(doh, "Rennovex_ForbidIP", "StartIP", 3232235777.0, "EndIP", 3232236031.0);
            ForbidIP forbidIP = new ForbidIP(); forbidIP.GetAll(id, doh); Assert.Equal(3232236031.0, forbidIP.EndIP);
            Assert.Equal(3232235777.0, forbidIP.GetStartIP(id, doh));
            id = TestDb.Seed(doh, "Rennovex_Master", "Name", "admin");
            Master master = new Master(); master.GetAll(id, doh); Assert.Equal("admin", master.Name);
            Assert.Equal("admin", master.GetName(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Placard", "Title", "公告");
            Placard placard = new Placard(); placard.GetAll(id, doh); Assert.Equal("公告", placard.Title);
            Assert.Equal("公告", placard.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Source", "Title", "来源");
            Source source = new Source(); source.GetAll(id, doh); Assert.Equal("来源", source.Title);
            Assert.Equal("来源", source.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Special", "Title", "专题");
            Special special = new Special(); special.GetAll(id, doh); Assert.Equal("专题", special.Title);
            Assert.Equal("专题", special.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Tag", "Title", "标签");
            Tag tag = new Tag(); tag.GetAll(id, doh); Assert.Equal("标签", tag.Title);
            Assert.Equal("标签", tag.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_TempLabel", "Title", "标记");
            TempLabel tempLabel = new TempLabel(); tempLabel.GetAll(id, doh); Assert.Equal("标记", tempLabel.Title);
            Assert.Equal("标记", tempLabel.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_TempProject", "Title", "方案");
            TempProject tempProject = new TempProject(); tempProject.GetAll(id, doh); Assert.Equal("方案", tempProject.Title);
            Assert.Equal("方案", tempProject.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Template", "Title", "模板");
            Template template = new Template(); template.GetAll(id, doh); Assert.Equal("模板", template.Title);
            Assert.Equal("模板", template.GetTitle(id, doh));
            id = TestDb.Seed(doh, "Jbsite_Thumb", "Title", "缩略图");
            Thumb thumb = new Thumb(); thumb.GetAll(id, doh); Assert.Equal("缩略图", thumb.Title);
            Assert.Equal("缩略图", thumb.GetTitle(id, doh));
            // Group is seeded as the integer 2 and read back as a number, while the name is
            // checked through GetUserName.
            id = TestDb.Seed(doh, "Jbsite_User", "UserName", "张三", "Group", 2);
            User user = new User(); user.GetAll(id, doh); Assert.Equal(2, user.Group);
            Assert.Equal("张三", user.GetUserName(id, doh));
            id = TestDb.Seed(doh, "Jbsite_UserGroup", "GroupName", "会员组");
            UserGroup userGroup = new UserGroup(); userGroup.GetAll(id, doh); Assert.Equal("会员组", userGroup.GroupName);
            Assert.Equal("会员组", userGroup.GetGroupName(id, doh));
            // VoteText and VoteNum are pipe-separated lists with one entry per option, so a|b with
            // 0|0 is two options with no votes; GetAll keeps VoteText as the raw string.
            id = TestDb.Seed(doh, "Jbsite_Vote", "Title", "调查", "VoteText", "a|b", "VoteNum", "0|0");
            Vote vote = new Vote(); vote.GetAll(id, doh); Assert.Equal("a|b", vote.VoteText);
            Assert.Equal("调查", vote.GetTitle(id, doh));
        }

        [Fact]
        public void ArticleAddUpdateDelKeepsTheCounters()
        {
            DbOperHandler doh = TestDb.Create();
            string ch = TestDb.Seed(doh, "Jbsite_Channel", "Title", "新闻", "Type", "Article");
            Article article = new Article();
            // ChannelId ties the new article to the seeded channel, whose row is where TopicNum is
            // read back from.
            article.ChannelId = int.Parse(ch);
            article.Title = "标题";
            Assert.Equal(1, article.Add(doh));
            Assert.Equal("1", TestDb.Value(doh, "Jbsite_Channel", "TopicNum", ch));
            // A new Site is built from the handler for each check, and its ArticleNum reflects the
            // current rows.
            Assert.Equal(1, new Site(doh).ArticleNum);

            // Update targets the row by Id, so the id is set by hand; "1" is the id the first
            // article gets in this fresh database.
            article.Id = "1";
            article.Title = "新标题";
            Assert.Equal(1, article.Update(doh));
            Assert.Equal("新标题", TestDb.Value(doh, "Jbsite_Article", "Title", "1"));

            // Del needs only the id and handler, so a new Article serves; reading Title afterwards
            // gives the empty string TestDb.Value returns for a missing row.
            Assert.Equal(1, new Article().Del("1", doh));
            Assert.Equal("", TestDb.Value(doh, "Jbsite_Article", "Title", "1"));
            // TopicNum and ArticleNum both return to 0, so Del undoes what Add counted.
            Assert.Equal("0", TestDb.Value(doh, "Jbsite_Channel", "TopicNum", ch));
            Assert.Equal(0, new Site(doh).ArticleNum);
        }

        [Fact]
        public void SoftAddUpdateDelKeepsTheCounters()
        {
            DbOperHandler doh = TestDb.Create();
            string ch = TestDb.Seed(doh, "Jbsite_Channel", "Title", "下载", "Type", "Soft");
            Soft soft = new Soft();
            soft.ChannelId = int.Parse(ch);
            soft.Title = "软件";
            Assert.Equal(1, soft.Add(doh));
            Assert.Equal("1", TestDb.Value(doh, "Jbsite_Channel", "TopicNum", ch));
            Assert.Equal(1, new Site(doh).SoftNum);

            soft.Id = "1";
            soft.Version = "2.0";
            Assert.Equal(1, soft.Update(doh));
            Assert.Equal("2.0", TestDb.Value(doh, "Jbsite_Soft", "Version", "1"));

            // Here Del is called on the same instance that was added and updated, still with the
            // id passed explicitly.
            Assert.Equal(1, soft.Del("1", doh));
            Assert.Equal("0", TestDb.Value(doh, "Jbsite_Channel", "TopicNum", ch));
            Assert.Equal(0, new Site(doh).SoftNum);
        }

        [Fact]
        public void InsertTagStoresEachTitleOnce()
        {
            DbOperHandler doh = TestDb.Create();
            new Tag().InsertTag("1", "a,b,a", doh);
            new Tag().InsertTag("1", "a,b,a", doh);
            // Reset clears earlier handler state before the raw SqlCmd is set; ORDER BY Title
            // fixes the row order for the index checks.
            doh.Reset();
            doh.SqlCmd = "SELECT Title FROM [Jbsite_Tag] WHERE ChannelId=1 ORDER BY Title";
            DataTable dt = doh.GetDataTable();
            Assert.Equal(2, dt.Rows.Count);
            Assert.Equal("a", dt.Rows[0]["Title"]);
            Assert.Equal("b", dt.Rows[1]["Title"]);
        }

        [Fact]
        public void SiteReadsTheSystemRow()
        {
            DbOperHandler doh = TestDb.Create();
            doh.Reset();
            doh.AddFieldItem("Info", "站名,1,关闭,0,0:00-24:00,1,0,1,15,http://a/,k,d,0,/site/,.htm,版权");
            doh.AddFieldItem("RegUser", 7);
            doh.AddFieldItem("CommentNum", 3);
            // Update is made with no condition after Reset; RegUser and CommentNum are separate
            // columns, not part of Info.
            doh.Update("Jbsite_System");
            // Site is created after the update, and its properties reflect the values just
            // written.
            Site site = new Site(doh);
            Assert.Equal("站名", site.Name);
            Assert.True(site.IsOpen);
            Assert.Equal("关闭", site.CloseMessage);
            Assert.True(site.CheckUser);
            Assert.Equal(15, site.PageCount);
            Assert.True(site.IsHtml);
            Assert.Equal("/site/", site.Dir);
            Assert.Equal(".htm", site.StaticExt);
            Assert.Equal("版权", site.Copyright);
            Assert.Equal(7, site.RegUser);
            Assert.Equal(3, site.CommentNum);
        }
    }
}
