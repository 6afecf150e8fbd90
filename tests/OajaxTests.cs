/*
 * Drives the plus/oajax.aspx endpoint of a running site end to end. Each test seeds rows through
 * the shared DbOperHandler, sends requests through one or more Browser clients, and checks both
 * the answer text and the counters written back to the database. Each Browser keeps its own
 * cookies, so a new Browser acts as a fresh client for the one-per-client rules on votes, views,
 * diggs, comments and login. Seeded rows stay in the shared database from test to test, so tests
 * use their own channels or compare against values read before acting.
 */
using System;
using System.Data;
using System.Net;
using System.Web.Security;
using IxraRen.DBUtility;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>
    /// Joins the xUnit collection named front, whose fixture supplies the FrontSite given to the
    /// constructor; tests in one collection do not run in parallel.
    /// </summary>
    [Collection("front")]
    public class OajaxTests
    {
        readonly FrontSite site;
        /// <summary>
        /// Same handler the site reads from, so rows seeded here are visible to the pages under
        /// test.
        /// </summary>
        readonly DbOperHandler doh;
        public OajaxTests(FrontSite site) { this.site = site; doh = site.Doh; }

        /// <summary>
        /// Appends the query to oper= and returns only the body, dropping the status.
        /// </summary>
        string Get(Browser b, string query) { return b.Get("plus/oajax.aspx?oper=" + query).Body; }

        [Fact]
        public void GetCopyright()
        {
            string answer = Get(new Browser(site), "getCopyright");
            Assert.StartsWith("Copyright &copy; 2008 IxraRen<br />Powered by", answer);
            Assert.Contains("V2.5.1215", answer);
        }

        [Fact]
        public void AjaxPlacardShowsTheNewestThreeOrTheWelcomeLine()
        {
            Browser b = new Browser(site);
            // With no placard rows for channel 7 yet, the fixed welcome line comes back.
            Assert.Equal("欢迎光临IxraRen网站。", Get(b, "ajaxPlacard&ChannelId=7"));
            TestDb.Seed(doh, "Jbsite_Placard", "ChannelId", 7, "Title", "公告甲", "AddTime", "2024-05-01");
            TestDb.Seed(doh, "Jbsite_Placard", "ChannelId", 0, "Title", "公告乙", "AddTime", "2024-05-02");
            TestDb.Seed(doh, "Jbsite_Placard", "ChannelId", 8, "Title", "公告丙", "AddTime", "2024-05-03");
            TestDb.Seed(doh, "Jbsite_Placard", "ChannelId", 7, "Title", "公告丁", "AddTime", "2024-05-04");
            TestDb.Seed(doh, "Jbsite_Placard", "ChannelId", 0, "Title", "公告戊", "AddTime", "2024-05-05");
            // Channels 7 and 0 qualify and channel 8 does not; the newest three of those by
            // AddTime are the 05-05, 05-04 and 05-02 rows, so the 05-01 row drops out though it is
            // in channel 7.
            string answer = Get(b, "ajaxPlacard&ChannelId=7");
            Assert.DoesNotContain("公告甲", answer);
            Assert.DoesNotContain("公告丙", answer);
            Assert.Contains("公告乙", answer);
            Assert.Contains("公告丁", answer);
            // Checks that the 05-05 title is present and placed before the 05-04 one, that is,
            // newest first.
            Assert.InRange(answer.IndexOf("公告戊"), 0, answer.IndexOf("公告丁"));
        }

        [Fact]
        public void VoteFormsCountsAndOneVotePerClient()
        {
            // Seeded counts 1|0|5 feed the totals checked below; the locked third question must
            // not be offered.
            string radio = TestDb.Seed(doh, "Jbsite_Vote", "ChannelId", 3, "Title", "单选题", "VoteText", "甲|乙|丙", "VoteNum", "1|0|5", "Type", 0, "Lock", 0);
            TestDb.Seed(doh, "Jbsite_Vote", "ChannelId", 3, "Title", "多选题", "VoteText", "子|丑", "VoteNum", "0|0", "Type", 1, "Lock", 0);
            TestDb.Seed(doh, "Jbsite_Vote", "ChannelId", 3, "Title", "锁定题", "VoteText", "a|b", "VoteNum", "0|0", "Type", 0, "Lock", 1);
            Browser b = new Browser(site);
            string forms = Get(b, "ajaxVote&ChannelId=3");
            Assert.Contains("<input type=\"radio\" name=\"vote" + radio + "\" value=\"2\" />丙", forms);
            Assert.Contains("<input type=\"checkbox\"", forms);
            Assert.Contains("addVote(" + radio + ")", forms);
            Assert.DoesNotContain("锁定题", forms);

            // Options 0 and 2 turn the counts into 2|0|6; the same Browser is then refused.
            Assert.Equal("ok", Get(b, "addVote&id=" + radio + "&vote=0,2"));
            Assert.Equal("请不要重复投票!", Get(b, "addVote&id=" + radio + "&vote=1"));
            // A fresh client voting 1,1,7 raises option 1 only once and the out-of-range 7 is
            // ignored, giving 2|1|6.
            Assert.Equal("ok", Get(new Browser(site), "addVote&id=" + radio + "&vote=1,1,7"));
            string counts = Get(b, "getVote&id=" + radio);
            Assert.Contains("<td>1. 甲</td><td>2</td>", counts);
            Assert.Contains("<td>2. 乙</td><td>1</td>", counts);
            Assert.Contains("<td>3. 丙</td><td>6</td>", counts);
            // VoteTotal counts accepted ballots, not options: two ballots give 2.
            Assert.Equal("2", TestDb.Value(doh, "Jbsite_Vote", "VoteTotal", radio));
        }

        [Fact]
        public void ViewCommentAndDiggCounters()
        {
            string article = TestDb.Seed(doh, "Jbsite_Article", "ChannelId", 1, "Title", "计数", "ViewNum", 10, "CommentNum", 4, "DiggNum", 7);
            string soft = TestDb.Seed(doh, "Jbsite_Soft", "ChannelId", 2, "Title", "计数软件", "ViewNum", 3);
            Browser b = new Browser(site);
            // ViewNum 10 becomes 11 on the first view.
            Assert.Equal("11", Get(b, "getViewNum&cType=Article&id=" + article));
            // A repeat view from the same Browser is not counted again.
            Assert.Equal("11", Get(b, "getViewNum&cType=Article&id=" + article));
            Assert.Equal("12", Get(new Browser(site), "getViewNum&cType=Article&id=" + article));
            // The view count is also written to Order_View.
            Assert.Equal("12", TestDb.Value(doh, "Jbsite_Article", "Order_View", article));
            // For Soft the seeded 3 comes back unchanged.
            Assert.Equal("3", Get(b, "getViewNum&cType=Soft&id=" + soft));
            Assert.Equal("4", Get(b, "getCommentNum&cType=Article&id=" + article));
            Assert.Equal("7", Get(b, "getDiggNum&cType=Article&id=" + article));
            Assert.Equal("8", Get(b, "addDigg&cType=Article&id=" + article));
            // Like views, a second digg from the same Browser leaves the count at 8.
            Assert.Equal("8", Get(b, "addDigg&cType=Article&id=" + article));
            Assert.Equal("8", TestDb.Value(doh, "Jbsite_Article", "Order_Digg", article));
            // A cType carrying extra text after a semicolon is rejected by each of these
            // operations with the same error.
            foreach (string oper in new[] { "getViewNum", "getCommentNum", "getDiggNum", "getTags" })
                Assert.Equal("类别有误!", Get(b, oper + "&cType=Article;1&id=" + article));
        }

        [Fact]
        public void AddCommentAsGuestCountsAndLists()
        {
            string article = TestDb.Seed(doh, "Jbsite_Article", "ChannelId", 1, "ClassId", 1, "Title", "评论文章");
            // Channel and class totals are read first because other tests and the install data may
            // already have added comments.
            string channelComments = TestDb.Value(doh, "Jbsite_Channel", "CommentNum", "1");
            string classComments = TestDb.Value(doh, "Jbsite_Class", "CommentNum", "1");
            Browser b = new Browser(site);
            Assert.Equal("ok", b.Post("plus/oajax.aspx?oper=addComment", "name", "路人甲", "content", "好文！", "stype", "Article", "id", article).Body);
            // A second comment right away from the same Browser is refused and not counted.
            Assert.Equal("请不要频繁评论!", b.Post("plus/oajax.aspx?oper=addComment", "name", "路人甲", "content", "再来", "stype", "Article", "id", article).Body);
            Assert.Equal("1", TestDb.Value(doh, "Jbsite_Article", "CommentNum", article));
            Assert.Equal("1", TestDb.Value(doh, "Jbsite_Article", "Order_Comment", article));
            Assert.Equal(int.Parse(channelComments) + 1, int.Parse(TestDb.Value(doh, "Jbsite_Channel", "CommentNum", "1")));
            Assert.Equal(int.Parse(classComments) + 1, int.Parse(TestDb.Value(doh, "Jbsite_Class", "CommentNum", "1")));
            doh.Reset();
            doh.ConditionExpress = "CId=" + article;
            object[] row = doh.GetValues("Jbsite_Comment", "UserName,Content,UserId,IsPass,ChannelId,ClassId");
            // A guest comment is stored with UserId 0, already approved, and with the article's
            // channel and class.
            Assert.Equal("路人甲,好文！,0,1,1,1", string.Join(",", row));

            // Six more comments, the last one unapproved; the content holds a < to test HTML
            // encoding.
            for (int i = 0; i < 6; i++)
                TestDb.Seed(doh, "Jbsite_Comment", "CId", article, "UserName", "用户" + i, "Content", "内容" + i + " <3", "IsPass", i == 5 ? 0 : 1, "IP", "10.0.0." + i);
            // Approved comments are the guest's plus five seeded ones, six in all over two pages;
            // page 1 starts with the newest approved one and shows the IP, hides the unapproved
            // one, and leaves the oldest (the guest's) for page 2.
            string list = Get(b, "getCommentList&id=" + article + "&page=1");
            Assert.Contains("<dl class=\"comment\"><dt>用户4 (10.0.0.4)", list);
            Assert.Contains("<dd>内容4 &lt;3</dd>", list);
            Assert.DoesNotContain("用户5", list);
            Assert.DoesNotContain("路人甲", list);
            Assert.Contains("共6条 1/2页", list);
            Assert.Contains("javascript:getCommentList(" + article + ",2);", list);
        }

        [Fact]
        public void AddCommentRulesForMembersAndClasses()
        {
            // The two group Setting strings differ only in their last three entries; they drive
            // the two refusals below.
            string quiet = TestDb.Seed(doh, "Jbsite_UserGroup", "GroupName", "禁言组", "Setting", "1,1,1,1,1,0,0,0");
            string slow = TestDb.Seed(doh, "Jbsite_UserGroup", "GroupName", "新手组", "Setting", "1,1,1,1,1,60,1,1");
            string hash = FormsAuthentication.HashPasswordForStoringInConfigFile("pw", "MD5");
            TestDb.Seed(doh, "Jbsite_User", "UserName", "禁言者", "UserPass", hash, "Group", quiet, "State", 1, "RegTime", "2020-01-01");
            // RegTime is now, so this member falls inside the 60-minute wait the refusal names.
            TestDb.Seed(doh, "Jbsite_User", "UserName", "新用户", "UserPass", hash, "Group", slow, "State", 1, "RegTime", DateTime.Now.ToString());
            string article = TestDb.Seed(doh, "Jbsite_Article", "ChannelId", 1, "ClassId", 1, "Title", "会员评论");
            // Class 2 from the install data does not accept comments, so even a guest is refused.
            string closed = TestDb.Seed(doh, "Jbsite_Article", "ChannelId", 1, "ClassId", 2, "Title", "禁评文章");

            Browser b = new Browser(site);
            Assert.Contains("禁言组", b.Post("plus/oajax.aspx?oper=login", "state", "1", "name", "禁言者", "pass", "pw").Body);
            Assert.Equal("你所在的会员组不允许发表评论!", b.Post("plus/oajax.aspx?oper=addComment", "content", "x", "stype", "Article", "id", article).Body);
            b = new Browser(site);
            b.Post("plus/oajax.aspx?oper=login", "state", "1", "name", "新用户", "pass", "pw");
            Assert.Equal("您必须在注册60分钟后才能发表评论。", b.Post("plus/oajax.aspx?oper=addComment", "content", "x", "stype", "Article", "id", article).Body);
            Assert.Equal("该内容所在的栏目不允许评论。", new Browser(site).Post("plus/oajax.aspx?oper=addComment", "name", "n", "content", "x", "stype", "Article", "id", closed).Body);
            // None of the three refusals added to the article's count.
            Assert.Equal("0", TestDb.Value(doh, "Jbsite_Article", "CommentNum", article));
        }

        [Fact]
        public void TagsAsSearchLinks()
        {
            string ch = TestDb.Seed(doh, "Jbsite_Channel", "Title", "图片", "Dir", "photo", "Type", "Photo", "Enabled", 1);
            string photo = TestDb.Seed(doh, "Jbsite_Photo", "ChannelId", ch, "Title", "图", "Tags", "风景,人物");
            TestDb.Seed(doh, "Jbsite_Tag", "ChannelId", ch, "Title", "风景", "ClickTimes", 900);
            TestDb.Seed(doh, "Jbsite_Tag", "ChannelId", ch, "Title", "人物", "ClickTimes", 800);
            TestDb.Seed(doh, "Jbsite_Tag", "ChannelId", 1, "Title", "时事", "ClickTimes", 850);
            Browser b = new Browser(site);
            // Each tag in the Tags field becomes a search link with the channel id and t=tag, in
            // field order and each preceded by two spaces.
            Assert.Equal("  <a href=\"/plus/search.aspx?ch=" + ch + "&keys=%e9%a3%8e%e6%99%af&t=tag\">风景</a>  <a href=\"/plus/search.aspx?ch=" + ch + "&keys=%e4%ba%ba%e7%89%a9&t=tag\">人物</a>",
                Get(b, "getTags&cType=Photo&id=" + photo));
            // Photo limits the list to the photo channel's tags, so the channel 1 tag is left out.
            string photoTags = Get(b, "getTopTags&cType=Photo&Num=2");
            Assert.Contains(">风景</a>", photoTags);
            Assert.Contains(">人物</a>", photoTags);
            Assert.DoesNotContain("时事", photoTags);
            // System ranks tags over all channels by ClickTimes: 900 and 850 fill the two places,
            // so the 800 tag is left out.
            string all = Get(b, "getTopTags&cType=System&Num=2");
            Assert.True(all.IndexOf("风景") >= 0 && all.IndexOf("时事") > all.IndexOf("风景"));
            Assert.DoesNotContain("人物", all);
        }

        [Fact]
        public void LoginShowsTheBarAndLogoutDropsTheCookie()
        {
            TestDb.Seed(doh, "Jbsite_User", "UserName", "李四", "UserPass", FormsAuthentication.HashPasswordForStoringInConfigFile("secret", "MD5"), "Group", 1, "State", 1, "RegTime", "2020-01-01");
            Browser b = new Browser(site);
            Assert.Equal("用户名或密码错误!", b.Post("plus/oajax.aspx?oper=login", "state", "1", "name", "李四", "pass", "bad").Body);
            string bar = b.Post("plus/oajax.aspx?oper=login", "state", "1", "name", "李四", "pass", "secret").Body;
            // The bar names the user and the group; group 1 comes from the install data.
            Assert.StartsWith("<dl><dt>用户名：</dt><dd>李四</dd></dl><dl><dt>用户组：</dt><dd>普通会员</dd></dl>", bar);
            Assert.NotNull(b.Cookies.GetCookies(new Uri(site.Url))["user"]);
            // State 0 returns the bar again from the login cookie without a name or password.
            Assert.StartsWith("<dl><dt>用户名：</dt><dd>李四</dd>", b.Post("plus/oajax.aspx?oper=login", "state", "0").Body);
            // State -1 logs out and removes the user cookie, after which state 0 returns an empty
            // body.
            Assert.Equal("ok", b.Post("plus/oajax.aspx?oper=login", "state", "-1").Body);
            Assert.Null(b.Cookies.GetCookies(new Uri(site.Url))["user"]);
            Assert.Equal("", b.Post("plus/oajax.aspx?oper=login", "state", "0").Body);
        }

        [Fact]
        public void FixedAnswers()
        {
            Browser b = new Browser(site);
            // Both operations return fixed text whatever else is sent.
            Assert.Equal("正在开发...", Get(b, "addFavorite"));
            Assert.Equal("未知操作", Get(b, "nothing"));
        }
    }
}
