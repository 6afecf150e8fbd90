/*
 * Drives the install and update pages the way a browser would and checks what they report, what
 * they write to web.config and what lands in the database. All four tests share one SiteHost
 * through the class fixture, each using its own database name or the Access file. PostBack takes
 * field and value pairs, and switching ddldbType first swaps which panel the page shows.
 */
using System.Data;
using System.Net;
using IxraRen.DBUtility;
using SqlServerStandIn;
using Xunit;

namespace IxraRen.Tests
{
    public class InstallUpdateTests : IClassFixture<SiteHost>
    {
        readonly SiteHost site;
        public InstallUpdateTests(SiteHost site) { this.site = site; }

        [Fact]
        public void InstallOnSqlServer()
        {
            // Install returns the final page, which lists each script run with its outcome and
            // links to the admin index.
            string answer = site.Install("inst");
            Assert.Contains("install/scripts/sqlserver/InstallTable.sql 执行成功", answer);
            Assert.Contains("install/scripts/sqlserver/InstallData.sql 执行成功", answer);
            Assert.Contains("<a href=\"../manage/index.aspx\">后台管理</a>", answer);
            // Choosing the server type writes dbType 1 and a connection string naming the server,
            // the database inst and the credentials.
            Assert.Contains("<add key=\"dbType\" value=\"1\" />", site.WebConfig);
            Assert.Contains("<add key=\"dbConnStr\" value=\"server=(local);database=inst;uid=sa;pwd=pw;\" />", site.WebConfig);
            DbOperHandler doh = site.Db("inst");
            doh.Reset();
            doh.SqlCmd = "SELECT name FROM sqlite_master WHERE type='table' AND name LIKE 'Jbsite_%' OR name LIKE 'Rennovex_%'";
            // The install scripts are expected to leave 24 tables with the two prefixes and to
            // seed the default template project.
            Assert.Equal(24, doh.GetDataTable().Rows.Count);
            Assert.Equal("默认方案", doh.GetValue("Jbsite_TempProject", "Title"));
            doh.Reset();
            // The system row's Info starts with the site name followed by 1.
            Assert.StartsWith("IxraRen网站,1,", doh.GetValue("Jbsite_System", "Info").ToString());
        }

        [Fact]
        public void InstallOnAccessAndPanelSwitch()
        {
            Browser b = new Browser(site);
            // The page opens with Panel2, the server fields, and without Panel1; choosing 0 swaps
            // them and choosing 1 swaps back.
            Assert.Contains("id=\"Panel2\"", b.Get("install/index.aspx").Body);
            Assert.DoesNotContain("id=\"Panel1\"", b.Last.Body);
            string page = b.PostBack("ddldbType", "0", "__EVENTTARGET", "ddldbType").Body;
            Assert.Contains("id=\"Panel1\"", page);
            Assert.DoesNotContain("id=\"Panel2\"", page);
            Assert.Contains("id=\"Panel2\"", b.PostBack("ddldbType", "1", "__EVENTTARGET", "ddldbType").Body);
            // The type is set back to 0 so the save postback below is made from the page showing
            // the Access panel.
            b.PostBack("ddldbType", "0", "__EVENTTARGET", "ddldbType");

            // Saving with type 0 reports the Access configuration as done and writes dbType 0 and
            // the file path to web.config.
            string answer = b.PostBack("ddldbType", "0", "txtdbPath", "~/App_Data/IxraRen.mdb", "btnSave", "开始安装").Body;
            Assert.Contains("ACCESS数据库配置完成", answer);
            Assert.Contains("<add key=\"dbType\" value=\"0\" />", site.WebConfig);
            Assert.Contains("<add key=\"dbPath\" value=\"~/App_Data/IxraRen.mdb\" />", site.WebConfig);
            // After the restart, the test opens the configured file with a Jet connection string,
            // seeds a channel and an article, and expects the home page to show that article.
            site.AfterRestart();
            DbOperHandler doh = new DbOperHandler(StandInFactory.Instance, "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + site.SitePath("App_Data/IxraRen.mdb"));
            TestDb.Seed(doh, "Jbsite_Channel", "Title", "资讯", "Dir", "info", "Type", "Article", "Enabled", 1, "IsNav", 1);
            TestDb.Seed(doh, "Jbsite_Article", "ChannelId", 1, "Title", "库中文章", "IsPass", 1);
            Assert.Contains("库中文章", new Browser(site).Get("default.aspx").Body);
        }

        [Fact]
        public void UpdateOnSqlServerAddsTheOrderColumnsOnce()
        {
            // Database old first gets tables with only Id and Title, plus one article, so the
            // update has existing rows to extend.
            DbOperHandler doh = site.Db("old");
            foreach (string table in new[] { "Jbsite_Article", "Jbsite_Soft", "Jbsite_Photo" })
            {
                doh.Reset();
                doh.SqlCmd = "CREATE TABLE [" + table + "] ([Id] int IDENTITY(1,1) PRIMARY KEY, [Title] nvarchar(255))";
                doh.GetDataTable();
            }
            TestDb.Seed(doh, "Jbsite_Article", "Title", "旧文章");

            // Running the V2.4 script adds Order_View, Order_Comment and Order_Digg, and the
            // existing article's Order_Digg reads 0.
            string answer = Update("old");
            Assert.Contains("update/scripts/sqlserver/V2.4.sql 执行成功", answer);
            Assert.Contains("SqlServer数据库升级完成", answer);
            doh.Reset();
            doh.SqlCmd = "SELECT Order_View, Order_Comment, Order_Digg FROM [Jbsite_Photo]";
            Assert.Equal(3, doh.GetDataTable().Columns.Count);
            Assert.Equal("0", TestDb.Value(doh, "Jbsite_Article", "Order_Digg", "1"));

            // A second run reports the same script as failed, with the database's duplicate column
            // message, because the columns already exist.
            answer = Update("old");
            Assert.Contains("update/scripts/sqlserver/V2.4.sql 执行出错", answer);
            Assert.Contains("duplicate column", answer);
        }

        [Fact]
        public void UpdateOnAccessRedirectsToTheAccessScript()
        {
            Browser b = new Browser(site);
            b.Get("update/index.aspx");
            b.PostBack("ddldbType", "0", "__EVENTTARGET", "ddldbType");
            // With Access chosen and V2.4 as the start version, the page answers 302 to the Access
            // update_V2.5.asp script.
            Browser.Answer a = b.PostBack("ddldbType", "0", "ddlBeginVesion", "V2.4", "btnSave", "开始升级");
            Assert.Equal(HttpStatusCode.Found, a.Status);
            Assert.EndsWith("update/scripts/access/update_V2.5.asp", a.Location);
        }

        /// <summary>
        /// Posts the update form with the server type, the V2.4 start version and fixed server
        /// credentials for the given database, and returns the result page.
        /// </summary>
        string Update(string database)
        {
            Browser b = new Browser(site);
            b.Get("update/index.aspx");
            return b.PostBack("ddldbType", "1", "ddlBeginVesion", "V2.4", "txtServerName", "(local)", "txtDatabaseName", database,
                "txtUserName", "sa", "txtUserPass", "pw", "btnSave", "开始升级").Body;
        }
    }
}
