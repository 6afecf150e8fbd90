/*
 * Renders public pages as HTML strings from templates stored in the database. Each page method
 * runs its queries through a shared DbOperHandler, builds a fragment of list markup, and puts it
 * in place of a placeholder in the template of that Type and SType from the default template
 * project. LoadTemplate also fills the site and channel tags, including a navigation bar, so each
 * page costs extra queries for the template and the nav. The constructor loads a fresh Site and
 * the channel with the given id. IsHtml switches every generated link between static file names
 * and .aspx pages.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using Jalronia.Common;
using IxraRen.DataObject;
using IxraRen.DBUtility;

namespace IxraRen.BasicFunction
{
    /// <summary>
    /// 由默认模板方案的模板生成页面
    /// </summary>
    public class GetHtml
    {
        #region 成员变量
        /// <summary>
        /// The handler comes from the caller. Query resets it on every call, so anything the caller
        /// staged on it before is discarded.
        /// </summary>
        private DbOperHandler doh;
        private Site site;
        /// <summary>
        /// The constructor fills this channel, and Digg and Search read its Type, Id and Dir.
        /// </summary>
        private Channel channel = new Channel();
        private bool m_IsHtml;
        #endregion

        #region 构造函数
        public GetHtml(DbOperHandler _doh, string _channelId)
        {
            doh = _doh;
            // The site is built here with the handler, separately from the copy that Front keeps
            // in Application state.
            site = new Site(doh);
            channel.GetAll(_channelId, doh);
        }
        #endregion

        /// <summary>
        /// 为true时生成静态链接
        /// </summary>
        public bool IsHtml
        {
            get { return m_IsHtml; }
            set { m_IsHtml = value; }
        }

        #region 模板与公共标签
        /// <summary>
        /// 默认方案中Type、SType对应的模板，替换网站与频道标签
        /// </summary>
        private string LoadTemplate(string type, string stype)
        {
            // The template is the first match among projects marked IsDefault. With no match the
            // page text is "", and every later Replace leaves it "".
            DataTable dt = Query("SELECT TOP 1 [Source] FROM [Jbsite_Template] WHERE [Type]=@type AND [SType]=@stype AND [PId] IN (SELECT [Id] FROM [Jbsite_TempProject] WHERE [IsDefault]=1)",
                "@type", type, "@stype", stype);
            string html = dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
            // The replacements run in sequence, so if an inserted value holds a later tag, such as
            // a site name containing {$SiteDir}, that tag is replaced too.
            return html.Replace("{$SiteName}", site.Name).Replace("{$SiteUrl}", site.Url).Replace("{$SiteDir}", site.Dir)
                .Replace("{$SiteKeyWords}", site.KeyWords).Replace("{$SiteDescription}", site.Description)
                .Replace("{$SiteCopyright}", site.Copyright).Replace("{$SiteNav}", SiteNav())
                .Replace("{$ChannelId}", channel.Id).Replace("{$ChannelName}", channel.Title);
        }
        /// <summary>
        /// 执行查询，parameters为参数名与值交替
        /// </summary>
        private DataTable Query(string sql, params object[] parameters)
        {
            // Every query starts from a clean handler, so parameters never carry over from a
            // previous query.
            doh.Reset();
            doh.SqlCmd = sql;
            // Parameters come as name, value pairs: Query(sql, "@ch", 5) binds @ch to 5. An odd
            // count throws when it reaches the missing value.
            for (int i = 0; i < parameters.Length; i += 2)
                doh.AddConditionParameter((string)parameters[i], parameters[i + 1]);
            return doh.GetDataTable();
        }
        private string SiteNav()
        {
            StringBuilder sb = new StringBuilder("<a href=\"" + site.Dir + (IsHtml ? "index" + site.StaticExt : "default.aspx") + "\">首页</a>");
            DataTable dt = Query("SELECT [Id],[Title],[Dir],[IsOut],[OutUrl] FROM [Jbsite_Channel] WHERE [Enabled]=1 AND [IsNav]=1 ORDER BY [Id]");
            foreach (DataRow dr in dt.Rows)
                sb.Append(" | <a href=\"" + (dr["IsOut"].ToString() == "1" ? dr["OutUrl"].ToString() : ChannelUrl(dr["Dir"].ToString())) + "\">" + dr["Title"] + "</a>");
            return sb.ToString();
        }
        #endregion

        #region 链接
        private string ChannelUrl(string dir)
        {
            // For example, with Dir "/" and StaticExt ".html", dir "news" gives "/news/index.html"
            // when IsHtml is set and "/news/default.aspx" when it is not.
            return site.Dir + dir + (IsHtml ? "/index" + site.StaticExt : "/default.aspx");
        }
        private string ClassUrl(string dir, string id)
        {
            // Class 7 gives "news/class_7" plus the extension, or "news/class.aspx?id=7".
            return site.Dir + dir + (IsHtml ? "/class_" + id + site.StaticExt : "/class.aspx?id=" + id);
        }
        private string ItemUrl(string dir, string id)
        {
            // Item 42 gives "news/42" plus the extension, or "news/view.aspx?id=42".
            return site.Dir + dir + (IsHtml ? "/" + id + site.StaticExt : "/view.aspx?id=" + id);
        }
        /// <summary>
        /// 内容表名，只认Article、Soft、Photo
        /// </summary>
        private static string ContentTable(string type)
        {
            // Only these three types map to a table, so the Type stored on a channel never reaches
            // the SQL text unchecked. Callers skip a null result or fall back to the article
            // table.
            return type == "Article" || type == "Soft" || type == "Photo" ? "Jbsite_" + type : null;
        }
        private string ItemList(DataTable dt, string dir, string extraField)
        {
            StringBuilder sb = new StringBuilder("<ul>");
            foreach (DataRow dr in dt.Rows)
            {
                sb.Append("<li><a href=\"" + ItemUrl(dir, dr["Id"].ToString()) + "\">" + dr["Title"] + "</a>");
                // extraField is null for the home page; Digg passes DiggNum and Search passes
                // AddDate, each shown after the title.
                if (extraField != null)
                    sb.Append(" <span>" + dr[extraField] + "</span>");
                sb.Append("</li>");
            }
            return sb.Append("</ul>").ToString();
        }
        /// <summary>
        /// Runs one query for the channel list, then one class query per channel. With rss set,
        /// links go to the RSS page with ch and c; otherwise they go to the channel and class
        /// pages.
        /// </summary>
        private string ChannelMap(bool rss)
        {
            StringBuilder sb = new StringBuilder();
            DataTable channels = Query("SELECT [Id],[Title],[Dir] FROM [Jbsite_Channel] WHERE [Enabled]=1 ORDER BY [Id]");
            foreach (DataRow ch in channels.Rows)
            {
                string id = ch["Id"].ToString(), dir = ch["Dir"].ToString();
                sb.Append("<h3><a href=\"" + (rss ? site.Dir + "plus/rss.aspx?ch=" + id : ChannelUrl(dir)) + "\">" + ch["Title"] + "</a></h3><ul>");
                foreach (DataRow c in Query("SELECT [Id],[Title] FROM [Jbsite_Class] WHERE [ChannelId]=@ch ORDER BY [Id]", "@ch", ch["Id"]).Rows)
                    sb.Append("<li><a href=\"" + (rss ? site.Dir + "plus/rss.aspx?ch=" + id + "&amp;c=" + c["Id"] : ClassUrl(dir, c["Id"].ToString())) + "\">" + c["Title"] + "</a></li>");
                sb.Append("</ul>");
            }
            return sb.ToString();
        }
        #endregion

        #region 首页
        public string LoadPage_Default()
        {
            StringBuilder sb = new StringBuilder();
            DataTable channels = Query("SELECT [Id],[Title],[Dir],[Type] FROM [Jbsite_Channel] WHERE [Enabled]=1 ORDER BY [Id]");
            foreach (DataRow ch in channels.Rows)
            {
                string table = ContentTable(ch["Type"].ToString());
                // A channel whose type is not Article, Soft or Photo gets no box on the home page.
                if (table == null)
                    continue;
                // Each box lists the ten newest approved items of its channel, newest Id first.
                DataTable items = Query("SELECT TOP 10 [Id],[Title],[AddDate] FROM [" + table + "] WHERE [ChannelId]=@ch AND [IsPass]=1 ORDER BY [Id] DESC", "@ch", ch["Id"]);
                sb.Append("<div class=\"box\"><h3><a href=\"" + ChannelUrl(ch["Dir"].ToString()) + "\">" + ch["Title"] + "</a></h3>" + ItemList(items, ch["Dir"].ToString(), null) + "</div>");
            }
            return LoadTemplate("System", "Default").Replace("{$NewList}", sb.ToString());
        }
        #endregion

        #region 插件页
        /// <summary>
        /// 频道内容按Digg数排序
        /// </summary>
        public string LoadPlus_Digg(int pageSize, int page)
        {
            // A channel type outside the known three falls back to the article table.
            string table = ContentTable(channel.Type) ?? "Jbsite_Article";
            string where = "[ChannelId]=@ch AND [IsPass]=1";
            // The row count is read first so the page bar knows the total. A count query always
            // returns one row, and text that does not parse becomes 0.
            int total = Validator.StrToInt(Query("SELECT count(*) FROM [" + table + "] WHERE " + where, "@ch", channel.Id).Rows[0][0].ToString(), 0);
            // The order ends on Id after DiggNum, so items with equal counts keep a fixed order
            // and the NOT IN paging skips exactly the earlier rows.
            DataTable dt = Query(staticFunction.GetPageSql("[Id],[Title],[DiggNum]", table, "Id", pageSize, page, where, "[DiggNum] DESC,[Id] DESC"), "@ch", channel.Id);
            return LoadTemplate("Plus", "Digg").Replace("{$DiggList}", ItemList(dt, channel.Dir, "DiggNum"))
                .Replace("{$PageBar}", staticFunction.getPageBar(1, "html", 0, total, pageSize, page, site.Dir + "plus/digg.aspx?ChannelId=" + channel.Id + "&amp;page=<#page#>"));
        }
        public string LoadPlus_FLink(string ch)
        {
            StringBuilder sb = new StringBuilder("<ul>");
            // ch is parsed to an int, so a non-numeric value becomes 0 and only site-wide links,
            // those with ChannelId 0, are shown.
            foreach (DataRow dr in Query("SELECT [Title],[Url],[ImgPath],[Info] FROM [Jbsite_FriendLink] WHERE [State]=1 AND ([ChannelId]=@ch OR [ChannelId]=0) ORDER BY [OrderNum],[Id]", "@ch", Validator.StrToInt(ch, 0)).Rows)
            {
                // A link with no image path shows its title as text; otherwise it shows the image
                // with the title as alt text.
                string text = dr["ImgPath"].ToString() == "" ? dr["Title"].ToString() : "<img src=\"" + dr["ImgPath"] + "\" alt=\"" + dr["Title"] + "\" />";
                sb.Append("<li><a href=\"" + dr["Url"] + "\" title=\"" + dr["Info"] + "\" target=\"_blank\">" + text + "</a></li>");
            }
            return LoadTemplate("Plus", "FLink").Replace("{$FLinkList}", sb.Append("</ul>").ToString());
        }
        /// <summary>
        /// 友情链接申请表单，提交到oajax.aspx?oper=addLink
        /// </summary>
        public string LoadPlus_FLinkAdd(string ch)
        {
            return LoadTemplate("Plus", "FLinkAdd");
        }
        /// <summary>
        /// 高级搜索表单，提交到search.aspx
        /// </summary>
        public string LoadPlus_HeightSearch(string ch)
        {
            // Value 0 stands for every class, and the classes of the given channel follow it.
            StringBuilder sb = new StringBuilder("<option value=\"0\">全部栏目</option>");
            foreach (DataRow dr in Query("SELECT [Id],[Title] FROM [Jbsite_Class] WHERE [ChannelId]=@ch ORDER BY [Id]", "@ch", Validator.StrToInt(ch, 0)).Rows)
                sb.Append("<option value=\"" + dr["Id"] + "\">" + dr["Title"] + "</option>");
            return LoadTemplate("Plus", "HeightSearch").Replace("{$ClassOptions}", sb.ToString());
        }
        public string LoadPlus_Placard(string id)
        {
            Placard placard = new Placard();
            placard.GetAll(id, doh);
            return LoadTemplate("Plus", "Placard").Replace("{$PlacardTitle}", placard.Title)
                .Replace("{$PlacardAddTime}", placard.AddTime.ToString()).Replace("{$PlacardContent}", placard.Content);
        }
        public string LoadPlus_RssMap(string ch)
        {
            return LoadTemplate("Plus", "RssMap").Replace("{$ChannelList}", ChannelMap(true));
        }
        public string LoadPlus_SiteMap(string ch)
        {
            return LoadTemplate("Plus", "SiteMap").Replace("{$ChannelList}", ChannelMap(false));
        }
        /// <summary>
        /// 搜索频道内容，t为title时按标题，为tag时按标签
        /// </summary>
        public string LoadPlus_Search(int pageSize, int page, int classId, string t, string keys)
        {
            string table = ContentTable(channel.Type) ?? "Jbsite_Article";
            // t "tag" searches Tags; any other value, including empty, searches Title.
            string where = "[IsPass]=1 AND [" + (t == "tag" ? "Tags" : "Title") + "] LIKE @keys";
            // Channel id "0" adds no channel filter, though the table still comes from that
            // channel's type.
            if (channel.Id != "0")
                where += " AND [ChannelId]=@ch";
            if (classId > 0)
                where += " AND [ClassId]=@c";
            // All three parameters are always bound. The keys are wrapped in %, so "asp" becomes
            // "%asp%", a contains-match in which any % or _ typed by the user still acts as a
            // wildcard.
            object[] parameters = { "@keys", "%" + keys + "%", "@ch", Validator.StrToInt(channel.Id, 0), "@c", classId };
            int total = Validator.StrToInt(Query("SELECT count(*) FROM [" + table + "] WHERE " + where, parameters).Rows[0][0].ToString(), 0);
            DataTable dt = Query(staticFunction.GetSql("[Id],[Title],[AddDate]", table, "Id", pageSize, page, "desc", where), parameters);
            // The type and keys are URL-encoded so that the page links repeat the same search.
            string url = site.Dir + "plus/search.aspx?ch=" + channel.Id + "&amp;c=" + classId + "&amp;t=" + HttpUtility.UrlEncode(t) + "&amp;keys=" + HttpUtility.UrlEncode(keys) + "&amp;page=<#page#>";
            // The keys are HTML-encoded before they are shown back on the page.
            return LoadTemplate("Plus", "Search").Replace("{$SearchKeys}", HttpUtility.HtmlEncode(keys))
                .Replace("{$SearchList}", ItemList(dt, channel.Dir, "AddDate"))
                .Replace("{$PageBar}", staticFunction.getPageBar(1, "html", 0, total, pageSize, page, url));
        }
        public string LoadPlus_Vote(string id)
        {
            Vote vote = new Vote();
            vote.GetAll(id, doh);
            string[] texts = vote.VoteText.Split('|');
            string[] nums = vote.VoteNum.Split('|');
            StringBuilder sb = new StringBuilder("<table>");
            // Texts and counts pair up by index. "A|B|C" with "4|2" shows 0 for C.
            for (int i = 0; i < texts.Length; i++)
                sb.Append("<tr><td>" + (i + 1) + ". " + texts[i] + "</td><td>" + (i < nums.Length ? nums[i] : "0") + "</td></tr>");
            return LoadTemplate("Plus", "Vote").Replace("{$VoteTitle}", vote.Title)
                .Replace("{$VoteList}", sb.Append("</table>").ToString()).Replace("{$VoteTotal}", vote.VoteTotal.ToString());
        }
        #endregion
    }
}
