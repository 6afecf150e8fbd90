/*
 * Builds the shared site for the front page tests. The fixed seed order gives channels, classes
 * and articles the ids, digg counts and tags those tests expect, and Restart reloads settings
 * after a test changes them.
 */
using System.IO;
using IxraRen.DBUtility;
using Xunit;

namespace IxraRen.Tests
{
    /// <summary>A site installed through its own install page, with channels, classes and articles seeded.</summary>
    public class FrontSite : SiteHost
    {
        /// <summary>
        /// Handler on the installed site's database, which tests use to seed and read rows.
        /// </summary>
        public readonly DbOperHandler Doh;

        public FrontSite()
        {
            Install("site");
            Doh = Db("site");
            // Seed order fixes the ids: channel 1 news, 2 soft and 3 hidden from the nav; classes
            // 1 and 2 in channel 1 with comments on and off, class 3 in channel 2.
            TestDb.Seed(Doh, "Jbsite_Channel", "Title", "新闻", "Dir", "news", "Type", "Article", "Enabled", 1, "IsNav", 1);
            TestDb.Seed(Doh, "Jbsite_Channel", "Title", "下载", "Dir", "soft", "Type", "Soft", "Enabled", 1, "IsNav", 1);
            TestDb.Seed(Doh, "Jbsite_Channel", "Title", "隐藏", "Dir", "hide", "Type", "Article", "Enabled", 1, "IsNav", 0);
            TestDb.Seed(Doh, "Jbsite_Class", "ChannelId", 1, "Title", "国内", "IsComment", 1);
            TestDb.Seed(Doh, "Jbsite_Class", "ChannelId", 1, "Title", "禁评", "IsComment", 0);
            TestDb.Seed(Doh, "Jbsite_Class", "ChannelId", 2, "Title", "工具", "IsComment", 1);
            // Articles 1 to 24 are passed, with DiggNum equal to their number and tags 新闻 plus
            // 标签0, 标签1 or 标签2 by i % 3; article 25 is unpassed.
            for (int i = 1; i <= 24; i++)
                TestDb.Seed(Doh, "Jbsite_Article", "ChannelId", 1, "ClassId", 1, "Title", "文章" + i, "IsPass", 1, "DiggNum", i, "Tags", "新闻,标签" + (i % 3));
            TestDb.Seed(Doh, "Jbsite_Article", "ChannelId", 1, "ClassId", 1, "Title", "未审文章", "IsPass", 0);
        }

        /// <summary>Restarts the application (a rewritten web.config), which drops the cached site settings.</summary>
        public void Restart()
        {
            // Rewriting web.config with its current text triggers the restart, and AfterRestart is
            // called next.
            File.WriteAllText(SitePath("web.config"), WebConfig);
            AfterRestart();
        }
    }

    /// <summary>
    /// Ties the name front to one FrontSite, created once and shared by every test class in that
    /// collection.
    /// </summary>
    [CollectionDefinition("front")]
    public class FrontCollection : ICollectionFixture<FrontSite> { }
}
