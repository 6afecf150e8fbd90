/*
 * Requests the installed site's front pages through Browser and checks their HTML, redirects,
 * database side effects and log lines. Every test shares the one FrontSite of the front
 * collection, so all of them see its seeded channels, classes and 24 passed articles, and rows one
 * test seeds stay for the rest. Rows a test adds itself are addressed by the id TestDb.Seed
 * returns, because other tests' rows shift the numbering. The test that changes site settings
 * writes them back and restarts the site in a finally block, since settings stay cached until a
 * restart.
 */
using System;
using System.IO;
using System.Net;
using IxraRen.DBUtility;
using Xunit;

namespace IxraRen.Tests
{
    [Collection("front")]
    public class FrontPageTests
    {
        readonly FrontSite site;
        readonly DbOperHandler doh;
        /// <summary>
        /// xUnit passes in the shared fixture, and doh is its handler on the site database.
        /// </summary>
        public FrontPageTests(FrontSite site) { this.site = site; doh = site.Doh; }

        [Fact]
        public void HomePageDynamicThenStatic()
        {
            // In dynamic mode the nav lists only channels with IsNav 1, so the hidden channel is
            // absent, and the unpassed article never appears.
            string home = new Browser(site).Get("default.aspx").Body;
            Assert.Contains("<h1>IxraRen网站</h1>", home);
            Assert.Contains("<a href=\"/news/default.aspx\">新闻</a> | <a href=\"/soft/default.aspx\">下载</a></div>", home);
            Assert.DoesNotContain(">隐藏</a> |", home);
            Assert.Contains("<li><a href=\"/news/view.aspx?id=24\">文章24</a></li>", home);
            Assert.DoesNotContain("未审文章", home);
            Assert.Contains("src=\"/js/common.js\"", home);

            doh.Reset();
            string info = doh.GetValue("Jbsite_System", "Info").ToString();
            // Replacing ,1,/,.html, with ,0,/,.htm, turns the Info field just before Dir from 1 to
            // 0 and the extension to .htm, which switches the site to static pages, as the
            // redirect below shows.
            SetInfo(info.Replace(",1,/,.html,", ",0,/,.htm,"));
            try
            {
                // The first request after the switch answers 302 to /index.htm and writes that
                // file under the site path with static article links and a Published marker
                // comment.
                Browser.Answer first = new Browser(site).Get("default.aspx");
                Assert.Equal(HttpStatusCode.Found, first.Status);
                Assert.Equal("/index.htm", first.Location);
                string file = site.SitePath("index.htm");
                string page = File.ReadAllText(file);
                Assert.Contains("<a href=\"/news/24.htm\">文章24</a>", page);
                Assert.Contains("<!--Published ", page);
                // Overwriting the file and requesting again checks that an existing index.htm is
                // left alone and only redirected to.
                File.WriteAllText(file, "kept");
                Assert.Equal("/index.htm", new Browser(site).Get("default.aspx").Location);
                Assert.Equal("kept", File.ReadAllText(file));
            }
            finally
            {
                // Restoring Info in finally returns the shared site to dynamic mode even when an
                // assert fails.
                SetInfo(info);
            }
        }

        /// <summary>
        /// Writes the whole Info string to the system table, then restarts the site so the new
        /// settings replace the cached ones.
        /// </summary>
        void SetInfo(string info)
        {
            doh.Reset();
            doh.AddFieldItem("Info", info);
            doh.Update("Jbsite_System");
            site.Restart();
        }

        [Fact]
        public void DiggPagesByDiggNum()
        {
            // Channel 1's passed articles are ranked by DiggNum, which FrontSite set equal to each
            // article's number. At ten per page, page 1 holds 24 down to 15, page 2 holds 14 down
            // to 5 and page 3 the last four, hence 2/3.
            string page = new Browser(site).Get("plus/digg.aspx?ChannelId=1&page=2").Body;
            Assert.Contains("<h1>新闻 - Digg排行</h1>", page);
            Assert.Contains("<ul><li><a href=\"/news/view.aspx?id=14\">文章14</a> <span>14</span></li>", page);
            Assert.Contains("文章5</a> <span>5</span></li></ul>", page);
            Assert.DoesNotContain("文章15<", page);
            Assert.Contains("2/3页", page);
            // The next-page link writes & as &amp; in the HTML.
            Assert.Contains("<a href=\"/plus/digg.aspx?ChannelId=1&amp;page=3\">下一页</a>", page);
            // Without ChannelId the page shows a parameter warning instead of a list.
            Assert.Contains("请不要修改地址栏参数!", new Browser(site).Get("plus/digg.aspx").Body);
        }

        [Fact]
        public void DownRedirectsToTheChosenAddress()
        {
            // DownUrl holds one name|||address pair per line, with lines separated by CRLF.
            string soft = TestDb.Seed(doh, "Jbsite_Soft", "ChannelId", 2, "Title", "工具包", "IsPass", 1, "ViewNum", 4,
                "DownUrl", "本地下载|||http://a.example/1.zip\r\n镜像下载|||http://b.example/2.zip");
            // no counts from zero, so no=1 picks the second line and the page redirects to its
            // address.
            Browser.Answer a = new Browser(site).Get("plus/down.aspx?id=" + soft + "&no=1");
            Assert.Equal(HttpStatusCode.Found, a.Status);
            Assert.Equal("http://b.example/2.zip", a.Location);
            // The download also raises ViewNum from 4 to 5 and sets Order_View to the same 5.
            Assert.Equal("5", TestDb.Value(doh, "Jbsite_Soft", "ViewNum", soft));
            Assert.Equal("5", TestDb.Value(doh, "Jbsite_Soft", "Order_View", soft));
            Assert.Contains("请不要修改地址栏参数!", new Browser(site).Get("plus/down.aspx").Body);
        }

        [Fact]
        public void FriendLinksAndTheApplicationForm()
        {
            // The four links cover the filter: channel 1 and passed, site-wide channel 0 and
            // passed, another channel, and channel 1 still pending with State 0.
            TestDb.Seed(doh, "Jbsite_FriendLink", "ChannelId", 1, "Title", "频道友站", "Url", "http://c1.example/", "State", 1);
            TestDb.Seed(doh, "Jbsite_FriendLink", "ChannelId", 0, "Title", "全站友站", "Url", "http://c0.example/", "State", 1);
            TestDb.Seed(doh, "Jbsite_FriendLink", "ChannelId", 2, "Title", "别的频道", "Url", "http://c2.example/", "State", 1);
            TestDb.Seed(doh, "Jbsite_FriendLink", "ChannelId", 1, "Title", "待审友站", "Url", "http://c3.example/", "State", 0);
            // For ch=1 the page lists only the channel 1 and channel 0 links with State 1.
            string links = new Browser(site).Get("plus/flink.aspx?ch=1").Body;
            Assert.Contains("<a href=\"http://c1.example/\" title=\"\" target=\"_blank\">频道友站</a>", links);
            Assert.Contains(">全站友站</a>", links);
            Assert.DoesNotContain("别的频道", links);
            Assert.DoesNotContain("待审友站", links);

            // The form carries ch as the hidden ccid field, plus the same four fields the post
            // below sends.
            string form = new Browser(site).Get("plus/flinkadd.aspx?ch=1").Body;
            Assert.Contains("<form onsubmit=\"return addLink(this)\"><input type=\"hidden\" name=\"ccid\" value=\"1\" />", form);
            foreach (string field in new[] { "title", "url", "imgpath", "info" })
                Assert.Contains("name=\"" + field + "\"", form);
            string[] post = { "ccid", "1", "title", "TOP 5 申请的站", "url", "http://new.example/", "imgpath", "", "info", "简介" };
            // Posting the same link twice gives ok and then the already-exists message.
            Assert.Equal("ok", new Browser(site).Post("plus/oajax.aspx?oper=addLink", post).Body);
            Assert.Equal("此网站已存在!", new Browser(site).Post("plus/oajax.aspx?oper=addLink", post).Body);
            doh.Reset();
            doh.ConditionExpress = "Title='TOP 5 申请的站'";
            // The stored row keeps ccid as ChannelId, starts pending with State 0 and gets
            // OrderNum -1.
            Assert.Equal("1,http://new.example/,0,-1", string.Join(",", doh.GetValues("Jbsite_FriendLink", "ChannelId,Url,State,OrderNum")));
        }

        [Fact]
        public void SearchFormAndResults()
        {
            // The advanced form posts to search.aspx and offers channel 1's classes plus a tag
            // option.
            string form = new Browser(site).Get("plus/heightsearch.aspx?ch=1").Body;
            Assert.Contains("<form method=\"post\" action=\"/plus/search.aspx\"><input type=\"hidden\" name=\"ch\" value=\"1\" />", form);
            Assert.Contains("<option value=\"1\">国内</option>", form);
            Assert.Contains("<option value=\"tag\">标签</option>", form);

            // A title search for 文章 matches the 24 passed articles, shown six per page with the
            // highest id first. Page 2 therefore holds 文章18 down to 文章13, and 24/6 gives 4 pages.
            string page = new Browser(site).Get("plus/search.aspx?ch=1&t=title&keys=" + WebUtility.UrlEncode("文章") + "&page=2").Body;
            Assert.Contains("<h1>搜索：文章</h1>", page);
            Assert.Contains("<li><a href=\"/news/view.aspx?id=18\">文章18</a>", page);
            Assert.Contains("文章13</a>", page);
            Assert.DoesNotContain("文章12<", page);
            Assert.DoesNotContain("未审文章", page);
            Assert.Contains("2/4页", page);

            // Tags were set to 标签 + i % 3, so 标签1 matches i = 1, 4, ..., 22, eight articles, and
            // 文章21 (21 % 3 = 0) is not among them.
            string tags = new Browser(site).Get("plus/search.aspx?ch=1&t=tag&keys=" + WebUtility.UrlEncode("标签1")).Body;
            Assert.Contains("共8条", tags);
            Assert.Contains(">文章22</a>", tags);
            Assert.DoesNotContain(">文章21</a>", tags);

            // A posted search answers 302 to the GET form of the same query, with keys
            // percent-encoded from UTF-8 in lowercase hex.
            Browser.Answer posted = new Browser(site).Post("plus/search.aspx", "ch", "1", "t", "tag", "c", "0", "keys", "标签1");
            Assert.Equal(HttpStatusCode.Found, posted.Status);
            Assert.Equal("/plus/search.aspx?ch=1&t=tag&c=0&keys=%e6%a0%87%e7%ad%be1", posted.Location);
            // Without t, the page shows the advanced search form instead of results.
            Assert.Contains("<h1>高级搜索</h1>", new Browser(site).Get("plus/search.aspx?ch=1&keys=a").Body);
        }

        [Fact]
        public void PlacardAndVotePages()
        {
            // AddTime is seeded as text and rendered through DateTime's default ToString, so the
            // expected string follows the test process's culture.
            string placard = TestDb.Seed(doh, "Jbsite_Placard", "ChannelId", 5, "Title", "页面公告", "Content", "公告内容", "AddTime", "2024-05-01 10:00:00");
            string page = new Browser(site).Get("plus/placard.aspx?id=" + placard).Body;
            Assert.Contains("<h1>页面公告</h1>", page);
            Assert.Contains("<p>" + new DateTime(2024, 5, 1, 10, 0, 0) + "</p>", page);
            Assert.Contains("<div>公告内容</div>", page);
            // A missing id gives the parameter error on both the placard and vote pages.
            Assert.Contains("参数错误!", new Browser(site).Get("plus/placard.aspx").Body);

            // VoteText and VoteNum pair up by position, so option 1 is 是 with 3 votes and option 2
            // is 否 with 4; the 7 shown matches both VoteTotal and 3 + 4.
            string vote = TestDb.Seed(doh, "Jbsite_Vote", "ChannelId", 5, "Title", "页面调查", "VoteText", "是|否", "VoteNum", "3|4", "VoteTotal", 7);
            page = new Browser(site).Get("plus/vote.aspx?id=" + vote).Body;
            Assert.Contains("<h1>页面调查</h1>", page);
            Assert.Contains("<table><tr><td>1. 是</td><td>3</td></tr><tr><td>2. 否</td><td>4</td></tr></table>", page);
            Assert.Contains("共 7 票", page);
            Assert.Contains("参数错误!", new Browser(site).Get("plus/vote.aspx").Body);
        }

        [Fact]
        public void RssMapAndSiteMapListChannelsWithClasses()
        {
            // Each channel heading is followed by its classes in id order, each linking to the
            // channel's class page.
            string map = new Browser(site).Get("plus/sitemap.aspx").Body;
            Assert.Contains("<h3><a href=\"/news/default.aspx\">新闻</a></h3><ul><li><a href=\"/news/class.aspx?id=1\">国内</a></li><li><a href=\"/news/class.aspx?id=2\">禁评</a></li></ul>", map);
            Assert.Contains("<li><a href=\"/soft/class.aspx?id=3\">工具</a></li>", map);
            string rss = new Browser(site).Get("plus/rssmap.aspx").Body;
            // The RSS map links each channel's feed by ch and each class's feed by ch and c.
            Assert.Contains("<h3><a href=\"/plus/rss.aspx?ch=1\">新闻</a></h3><ul><li><a href=\"/plus/rss.aspx?ch=1&amp;c=1\">国内</a></li>", rss);
        }

        [Fact]
        public void EveryPageButOajaxLeavesALogLine()
        {
            // A fresh marker in every query string picks out this test's lines in a log file that
            // all requests to the site share.
            string marker = Guid.NewGuid().ToString("N");
            foreach (string page in new[] { "default.aspx", "plus/digg.aspx", "plus/down.aspx", "plus/flink.aspx", "plus/flinkadd.aspx", "plus/heightsearch.aspx",
                "plus/placard.aspx", "plus/rssmap.aspx", "plus/search.aspx", "plus/sitemap.aspx", "plus/vote.aspx", "plus/oajax.aspx" })
                new Browser(site).Get(page + "?m=" + marker);
            // Each line is tab-separated and ends with the path and query, preceded by the fixed
            // values 2 and 127.0.0.1.
            string log = File.ReadAllText(site.SitePath("App_Data/PageLog.txt"));
            foreach (string page in new[] { "/default.aspx", "/plus/digg.aspx", "/plus/down.aspx", "/plus/flink.aspx", "/plus/flinkadd.aspx", "/plus/heightsearch.aspx",
                "/plus/placard.aspx", "/plus/rssmap.aspx", "/plus/sitemap.aspx", "/plus/vote.aspx" })
                Assert.Contains("\t2\t127.0.0.1\t" + page + "?m=" + marker, log);
            // search.aspx is checked by path and query only, and oajax.aspx must leave no line at
            // all.
            Assert.Contains("/plus/search.aspx?m=" + marker, log);
            Assert.DoesNotContain("/plus/oajax.aspx?m=" + marker, log);
        }
    }
}
