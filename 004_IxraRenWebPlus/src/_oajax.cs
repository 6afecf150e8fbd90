/*
 * Answers small AJAX requests from the site front end. The oper query value picks one handler,
 * each handler leaves a text or HTML fragment in _response, and Page_Load writes that field once
 * at the end. Handlers read values through q (query) and f (form) and work through the shared doh
 * object on tables named Jbsite_ plus a content type. Cookies limit repeat votes, diggs, views,
 * comments and link requests. Steps call doh.Reset before setting a new condition, field list or
 * SQL so earlier state does not carry over.
 */
namespace IxraRen.Web.Plus
{
    using Jalronia.Common;
    using IxraRen.BasicFunction;
    using IxraRen.DataObject;
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Web.UI.WebControls;

    public class _oajax : AjaxFront
    {
        protected Label lblVesion;
        private string _operType = string.Empty;
        /// <summary>
        /// Output shared by all handlers. It stays empty when a handler sets nothing, for example
        /// GetLoginBar with no state value and no user cookie.
        /// </summary>
        private string _response = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The timeout is in seconds. The switch only fills _response, and the single Write
            // below sends it.
            base.Server.ScriptTimeout = 8;
            this._operType = base.q("oper");
            // Matching is ordinal and case-sensitive, so a missing or differently cased oper value
            // falls to DefaultResponse.
            switch (this._operType)
            {
                case "getCopyright":
                    this.GetCopyright();
                    break;
                case "ajaxPlacard":
                    this.AjaxPlacard();
                    break;
                case "addVote":
                    this.AddVote();
                    break;
                case "ajaxVote":
                    this.AjaxVote();
                    break;
                case "getVote":
                    this.GetVote();
                    break;
                case "getTopTags":
                    this.GetTopTags();
                    break;
                case "getTags":
                    this.GetTagList();
                    break;
                case "getViewNum":
                    this.GetViewCount();
                    break;
                case "getCommentNum":
                    this.GetCommentCount();
                    break;
                case "getDiggNum":
                    this.GetDiggCount();
                    break;
                case "addComment":
                    this.AddComment();
                    break;
                case "getCommentList":
                    this.GetCommentList();
                    break;
                case "addDigg":
                    this.AddDigg();
                    break;
                case "addLink":
                    this.AddLink();
                    break;
                case "addFavorite":
                    this.AddFavorite();
                    break;
                case "login":
                    this.GetLoginBar();
                    break;
                default:
                    this.DefaultResponse();
                    break;
            }
            base.Response.Write(this._response);
        }

        /// <summary>
        /// Accepts only non-empty strings made of ASCII letters: "Article" passes, while "Article1"
        /// and "" fail. It gates cType before that value is appended to a table name.
        /// </summary>
        private static bool IsSafeName(string name)
        {
            return !string.IsNullOrEmpty(name) && Regex.IsMatch(name, "^[A-Za-z]+$");
        }

        /// <summary>
        /// Adds a comment to an item. A member (user cookie present) is checked against the
        /// comma-separated group setting list: index 6 equal to "0" forbids commenting, index 7
        /// equal to "0" stores IsPass 1 and anything else stores 0, and index 5 is the minimum
        /// number of minutes since registration. A guest uses the posted name, userId 0 and IsPass
        /// 1.
        /// </summary>
        private void AddComment()
        {
            string str;
            string str2;
            string str6;
            if (Cookie.GetValue("user") != null)
            {
                string[] setting = Cookie.GetValue("user", "setting").Split(new char[] { ',' });
                str2 = Cookie.GetValue("user", "id");
                User user = new User();
                user.GetAll(str2, this.doh);
                str = "[会员]" + user.UserName;
                if (setting[6] == "0")
                {
                    this._response = "你所在的会员组不允许发表评论!";
                    return;
                }
                if (setting[7] == "0")
                {
                    str6 = "1";
                }
                else
                {
                    str6 = "0";
                }
                // Example: if the span for now versus RegTime is 4 minutes and setting[5] is 10,
                // then 4 < 10 and the comment is refused with the required wait.
                TimeSpan span = base.DateDiff(DateTime.Now, user.RegTime);
                if (span.TotalMinutes < Convert.ToInt32(setting[5]))
                {
                    this._response = "您必须在注册" + setting[5] + "分钟后才能发表评论。";
                    return;
                }
            }
            else
            {
                str = base.f("name");
                str2 = "0";
                str6 = "1";
            }
            string str3 = base.f("stype");
            // Accepted when stype occurs inside "ArticleSoftPhoto". The value then becomes the
            // Jbsite_ table suffix for every read and count below.
            if ("ArticleSoftPhoto".IndexOf(str3) < 0)
            {
                this._response = "类别有误!";
            }
            else if (!Validator.IsNumeric(base.f("id")))
            {
                this._response = "ID有误!";
            }
            else
            {
                this.doh.Reset();
                this.doh.ConditionExpress = "id=" + base.f("id");
                // Both reads share the id condition set just above; the class id found here
                // selects the Jbsite_Class row checked next.
                string str4 = this.doh.GetValue("Jbsite_" + str3, "ChannelId").ToString();
                string str5 = this.doh.GetValue("Jbsite_" + str3, "ClassId").ToString();
                this.doh.Reset();
                this.doh.ConditionExpress = "id=" + str5;
                // The item's class must have IsComment equal to "1". After a successful post, a
                // per-item cookie named contentComment plus the id blocks further comments from
                // the same browser.
                if (this.doh.GetValue("Jbsite_Class", "IsComment").ToString() != "1")
                {
                    this._response = "该内容所在的栏目不允许评论。";
                }
                else if (Cookie.GetValue("contentComment" + base.f("id")) != null)
                {
                    this._response = "请不要频繁评论!";
                }
                else
                {
                    // Order of writes: the item's CommentNum and its Order_Comment variant are
                    // raised, the comment row is inserted, and then the channel and class
                    // CommentNum counters are raised.
                    this.doh.Reset();
                    this.doh.ConditionExpress = "id=" + base.f("id");
                    this.doh.Count("Jbsite_" + str3, "CommentNum");
                    this.doh.Reset();
                    this.doh.ConditionExpress = "id=" + base.f("id");
                    this.doh.Count("Jbsite_" + str3, "CommentNum", "Order_Comment");
                    this.doh.Reset();
                    this.doh.AddFieldItem("ChannelId", str4);
                    this.doh.AddFieldItem("ClassId", str5);
                    this.doh.AddFieldItem("CId", base.f("id"));
                    this.doh.AddFieldItem("userId", str2);
                    this.doh.AddFieldItem("AddDate", DateTime.Now.ToString());
                    this.doh.AddFieldItem("Content", base.f("content"));
                    this.doh.AddFieldItem("ip", base.GetUserIp());
                    this.doh.AddFieldItem("UserName", str);
                    this.doh.AddFieldItem("IsPass", str6);
                    this.doh.Insert("Jbsite_Comment");
                    this.doh.Reset();
                    this.doh.ConditionExpress = "id=" + str4;
                    this.doh.Count("Jbsite_Channel", "CommentNum");
                    this.doh.Reset();
                    this.doh.ConditionExpress = "id=" + str5;
                    this.doh.Count("Jbsite_Class", "CommentNum");
                    Cookie.SetObj("contentComment" + base.f("id"), 300, "ok");
                    this._response = "ok";
                }
            }
        }

        /// <summary>
        /// Raises an item's digg count once per browser, keyed by a cookie named cType + "DiggNum"
        /// + id. It always answers with the current DiggNum, so a repeat click returns the count
        /// unchanged.
        /// </summary>
        private void AddDigg()
        {
            string str = base.q("cType");
            if ("ArticleSoftPhoto".IndexOf(str) < 0)
            {
                this._response = "类别有误!";
            }
            else if (!Validator.IsNumeric(base.q("id")))
            {
                this._response = "ID有误!";
            }
            else
            {
                if (Cookie.GetValue(base.q("cType") + "DiggNum" + base.q("id")) == null)
                {
                    this.doh.Reset();
                    this.doh.ConditionExpress = "id=" + base.q("id");
                    this.doh.Count("Jbsite_" + base.q("cType"), "DiggNum");
                    this.doh.Reset();
                    this.doh.ConditionExpress = "id=" + base.q("id");
                    this.doh.Count("Jbsite_" + base.q("cType"), "DiggNum", "Order_Digg");
                    Cookie.SetObj(base.q("cType") + "DiggNum" + base.q("id"), "ok");
                }
                this.doh.Reset();
                this.doh.ConditionExpress = "id=" + base.q("id");
                this._response = this.doh.GetValue("Jbsite_" + str, "DiggNum").ToString();
            }
        }

        private void AddFavorite()
        {
            this._response = "正在开发...";
        }

        /// <summary>
        /// Stores a friend-link request once per browser, using the addLink cookie. A request is
        /// refused when a row with the same Title exists. A new row gets OrderNum -1, State 0,
        /// Style 0 and the ChannelId parsed from the posted ccid.
        /// </summary>
        private void AddLink()
        {
            if (Cookie.GetValue("addLink") != null)
            {
                this._response = "请不要重复申请!";
            }
            else
            {
                string str = base.f("title");
                string str2 = base.f("url");
                string str3 = base.f("imgpath");
                string str4 = base.f("info");
                this.doh.Reset();
                // Single quotes in the title are doubled before the title is placed inside the SQL
                // string literal.
                this.doh.SqlCmd = "SELECT * FROM [Jbsite_FriendLink] WHERE [Title]='" + str.Replace("'", "''") + "'";
                DataTable dataTable = this.doh.GetDataTable();
                if (dataTable.Rows.Count == 0)
                {
                    this.doh.Reset();
                    // int.Parse throws a FormatException if ccid is empty or not an integer.
                    this.doh.AddFieldItem("ChannelId", int.Parse(base.f("ccid")));
                    this.doh.AddFieldItem("Title", str);
                    this.doh.AddFieldItem("Url", str2);
                    this.doh.AddFieldItem("ImgPath", str3);
                    this.doh.AddFieldItem("Info", str4);
                    this.doh.AddFieldItem("OrderNum", -1);
                    this.doh.AddFieldItem("State", 0);
                    this.doh.AddFieldItem("Style", 0);
                    this.doh.Insert("Jbsite_FriendLink");
                    Cookie.SetObj("addLink", "ok");
                    this._response = "ok";
                }
                else
                {
                    this._response = "此网站已存在!";
                }
                dataTable.Clear();
                dataTable.Dispose();
            }
        }

        /// <summary>
        /// Records one ballot per browser for an unlocked poll, using the userVote + id cookie. The
        /// vote value is a comma list of option indexes. VoteNum holds |-separated counts aligned
        /// by position with the |-separated option texts in VoteText.
        /// </summary>
        private void AddVote()
        {
            if (Cookie.GetValue("userVote" + base.q("id")) != null)
            {
                this._response = "请不要重复投票!";
            }
            else
            {
                string vNo = base.q("vote");
                string[] strArray = vNo.Split(new char[] { ',' });
                this.doh.Reset();
                this.doh.SqlCmd = "SELECT Title,VoteText,VoteNum,VoteTotal FROM [Jbsite_Vote] WHERE [Id]=" + Validator.StrToInt(base.q("id"), 0) + " And [Lock]=0";
                DataTable dataTable = this.doh.GetDataTable();
                if (dataTable.Rows.Count > 0)
                {
                    string[] strArray3 = dataTable.Rows[0]["VoteText"].ToString().Split(new char[] { '|' });
                    string[] strArray4 = dataTable.Rows[0]["VoteNum"].ToString().Split(new char[] { '|' });
                    string str3 = "";
                    for (int i = 0; i < strArray.Length; i++)
                    {
                        // Each index is normalised and skipped when out of range or already seen
                        // earlier in the list. Example: VoteNum "3|5|0" with vote "1,1,7,x" raises
                        // the second count to 6. The repeated 1 and the 7 are skipped, and x
                        // becomes -1 and is skipped, giving "3|6|0".
                        int num = Validator.StrToInt(strArray[i], -1);
                        strArray[i] = num.ToString();
                        if ((num < 0) || (num >= strArray4.Length) || (Array.IndexOf(strArray, strArray[i]) < i))
                        {
                            continue;
                        }
                        strArray4[num] = Convert.ToString((int)(Convert.ToInt32(strArray4[num]) + 1));
                    }
                    // Counts are rejoined for as many entries as VoteText has, and Substring(1)
                    // drops the leading | added by the loop.
                    for (int j = 0; j < strArray3.Length; j++)
                    {
                        str3 = str3 + "|" + strArray4[j];
                    }
                    str3 = str3.Substring(1, str3.Length - 1);
                    this.doh.Reset();
                    this.doh.ConditionExpress = "lock=0 and [Id]=" + Validator.StrToInt(base.q("id"), 0);
                    this.doh.AddFieldItem("VoteNum", str3);
                    this.doh.Update("Jbsite_Vote");
                    this.doh.Reset();
                    this.doh.ConditionExpress = "lock=0 and [Id]=" + Validator.StrToInt(base.q("id"), 0);
                    // VoteTotal is counted once per ballot, however many options were chosen.
                    this.doh.Count("Jbsite_Vote", "VoteTotal");
                    Cookie.SetObj("userVote" + base.q("id"), "ok");
                    this._response = "ok";
                }
                else
                {
                    this._response = "数据错误,请稍后重试!";
                }
                dataTable.Clear();
                dataTable.Dispose();
            }
        }

        /// <summary>
        /// Builds a notice strip from the three newest notices (highest Id) of the given channel or
        /// of channel 0. Each notice opens plus/placard.aspx in a popup window and shows its short
        /// date. With no notices, the strip is a welcome line with the site name.
        /// </summary>
        private void AjaxPlacard()
        {
            string str = string.Empty;
            this.doh.Reset();
            this.doh.SqlCmd = "SELECT TOP 3 Id,Title,AddTime FROM [Jbsite_Placard] WHERE ([ChannelId]=" + Validator.StrToInt(base.q("ChannelId"), 0) + " Or [ChannelId]=0) ORDER BY Id Desc";
            DataTable dataTable = this.doh.GetDataTable();
            if (dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    str = string.Concat(new object[] { 
                        str, "[公告] <a href=\"javascript:void();\" onclick=\"window.open('", site.Dir, "plus/placard.aspx?Id=", dataTable.Rows[i]["Id"].ToString(), "','','scrollbars=yes,height=350,width=550')\">", dataTable.Rows[i]["Title"].ToString(), "</a>&nbsp;(", Convert.ToDateTime(dataTable.Rows[i]["AddTime"].ToString()).ToShortDateString(), ")&nbsp;&nbsp;"
                     });
                }
            }
            else
            {
                str = str + "欢迎光临" + site.Name + "。";
            }
            dataTable.Clear();
            dataTable.Dispose();
            this._response = str;
        }

        private void AjaxVote()
        {
            string str = string.Empty;
            this.doh.Reset();
            // A non-numeric ChannelId becomes 0, which then matches only the shared channel-0
            // polls.
            this.doh.SqlCmd = "SELECT [Id],Title,VoteText,VoteNum,[Type] FROM [Jbsite_Vote] WHERE [Lock]=0 AND ([ChannelId]=" + Validator.StrToInt(base.q("ChannelId"), 0) + " Or [ChannelId]=0) ORDER BY id desc";
            DataTable dataTable = this.doh.GetDataTable();
            if (dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    // The id, title, option text, counts and type of each row are passed to
                    // CreateVote, and the results are concatenated newest id first.
                    str = str + this.CreateVote(Convert.ToInt32(dataTable.Rows[i]["Id"].ToString()), dataTable.Rows[i]["Title"].ToString(), dataTable.Rows[i]["VoteText"].ToString(), dataTable.Rows[i]["VoteNum"].ToString(), Convert.ToInt32(dataTable.Rows[i]["Type"].ToString()));
                }
            }
            else
            {
                str = "&nbsp;&nbsp;暂无调查";
            }
            this._response = str;
            dataTable.Clear();
            dataTable.Dispose();
        }

        private void DefaultResponse()
        {
            this._response = "未知操作";
        }

        /// <summary>
        /// Returns CommentNum for one item. cType must pass IsSafeName, and a non-numeric id
        /// becomes 0.
        /// </summary>
        private void GetCommentCount()
        {
            if (!IsSafeName(base.q("cType")))
            {
                this._response = "类别有误!";
                return;
            }
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + Validator.StrToInt(base.q("id"), 0);
            this._response = this.doh.GetValue("Jbsite_" + base.q("cType"), "CommentNum").ToString();
        }

        /// <summary>
        /// Returns one page of approved comments (IsPass=1) for an item, five per page and newest
        /// id first. A page bar follows, whose links call the client-side getCommentList(id, page).
        /// </summary>
        private void GetCommentList()
        {
            string str = base.q("id");
            if (!Validator.IsNumeric(str))
            {
                this._response = "ID有误!";
            }
            else
            {
                int num = 5;
                int curPage = 1;
                if (base.q("page") != "")
                {
                    // An empty page value keeps 1, and a non-number also gives 1 through the
                    // StrToInt default.
                    curPage = Validator.StrToInt(base.q("page"), 1);
                }
                string str2 = string.Empty;
                string str3 = string.Empty;
                string str4 = string.Empty;
                // Comment_Body.htm is the per-comment template; str2 keeps an untouched copy so
                // each row starts from it.
                str3 = DirFile.ReadFile("template/Comment_Body.htm");
                str2 = str3;
                string str5 = "";
                int num3 = 0;
                string whereExpress = " [CId]=" + str + " AND [IsPass]=1";

                this.doh.Reset();
                this.doh.SqlCmd = "SELECT count(id) AS CC FROM [Jbsite_Comment] WHERE " + whereExpress;
                // The total approved count drives the page bar, while staticFunction.GetSql builds
                // the SELECT for just the requested page.
                num3 = Validator.StrToInt(this.doh.GetDataTable().Rows[0]["CC"].ToString(), 0);
                str5 = staticFunction.GetSql("Id,IP,UserName,AddDate,Content", "Jbsite_Comment", "id", num, curPage, "desc", whereExpress);
                this.doh.Reset();
                this.doh.SqlCmd = str5;
                DataTable dataTable = this.doh.GetDataTable();
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    str3 = str2;
                    for (int j = 0; j < dataTable.Columns.Count; j++)
                    {
                        // Each selected column fills its {$Comment<column>} placeholder with
                        // HTML-encoded text; for example, the UserName value replaces
                        // {$CommentUserName}.
                        str3 = str3.Replace("{$Comment" + dataTable.Columns[j].ColumnName + "}", base.Server.HtmlEncode(dataTable.Rows[i][j].ToString()));
                    }
                    str4 += str3;
                }
                str4 = str4 + "<div class=\"pages\">" + base.getPageBar(1, "js", 0, num3, num, curPage, "javascript:getCommentList(" + str + ",<#page#>);") + "</div>";
                this._response = str4;
                dataTable.Clear();
                dataTable.Dispose();
            }
        }

        private void GetCopyright()
        {
            this._response = site.Copyright + "<br />Powered by <a href=\"http://www.cms-vendor.example/\" target=\"_blank\">IxraRen</a> V2.5.1215 &copy;2008 <a href=\"" + site.Dir + "manage/index.aspx\" target=\"_blank\">管理中心</a>";
        }

        private void GetDiggCount()
        {
            if (!IsSafeName(base.q("cType")))
            {
                this._response = "类别有误!";
                return;
            }
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + Validator.StrToInt(base.q("id"), 0);
            this._response = this.doh.GetValue("Jbsite_" + base.q("cType"), "DiggNum").ToString();
        }

        /// <summary>
        /// Handles the login box. State 1 calls ChkUserLogin with the posted name and password and
        /// keeps its answer, and state -1 logs out and answers "ok". Afterwards, if a user cookie
        /// is present, the answer is replaced by a panel showing the name and group, a
        /// member-centre link and a logout link that calls getLoginBar(-1).
        /// </summary>
        private void GetLoginBar()
        {
            string str = "";
            if (base.f("state") == "1")
            {
                string str2 = base.f("name");
                string str3 = base.f("pass");
                this._response = base.ChkUserLogin(str2, str3, 0);
            }
            else if (base.f("state") == "-1")
            {
                base.ChkUserLogout();
                this._response = "ok";
                return;
            }
            if (Cookie.GetValue("user") != null)
            {
                Cookie.GetValue("user", "id");
                string str5 = Cookie.GetValue("user", "name");
                string str6 = Cookie.GetValue("user", "groupname");
                str = "";
                object obj2 = str;
                str = string.Concat(new object[] { obj2, "<dl><dt>用户名：</dt><dd>", str5, "</dd></dl>" });
                object obj3 = str;
                str = string.Concat(new object[] { obj3, "<dl><dt>用户组：</dt><dd>", str6, "</dd></dl>" });
                object obj4 = str;
                str = string.Concat(new object[] { obj4, "<div class=\"ulsubmit\">[<a href=\"", site.Dir, "user/index.aspx\" target='_blank'>会员中心</a>] <a href='#' onclick=\"getLoginBar(-1)\">退出</a></div>" });
                this._response = str;
            }
        }

        /// <summary>
        /// Turns the comma-separated Tags field of one item into search links on plus/search.aspx,
        /// with t=tag and the item's ChannelId. An empty Tags field yields one link with empty
        /// text, because Split returns one empty element.
        /// </summary>
        private void GetTagList()
        {
            if (!IsSafeName(base.q("cType")))
            {
                this._response = "类别有误!";
                return;
            }
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + Validator.StrToInt(base.q("id"), 0);
            string str = this.doh.GetValue("Jbsite_" + base.q("cType"), "Tags").ToString();
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + Validator.StrToInt(base.q("id"), 0);
            string str2 = this.doh.GetValue("Jbsite_" + base.q("cType"), "ChannelId").ToString();
            string text = str;
            string[] strArray = text.Split(new char[] { ',' });
            string str3 = "";
            for (int i = 0; i < strArray.Length; i++)
            {
                object obj2 = str3;
                str3 = string.Concat(new object[] { obj2, "  <a href=\"", site.Dir, "plus/search.aspx?ch=", str2, "&keys=", base.Server.UrlEncode(strArray[i]), "&t=tag\">", strArray[i], "</a>" });
            }
            this._response = str3;
        }

        /// <summary>
        /// Lists the most-clicked tags as search links, ordered by ClickTimes then Id, both
        /// descending. Num sets the TOP count, so a missing or non-numeric Num gives TOP 0 and no
        /// tags. Any cType other than "System" restricts tags to channels whose Type equals cType.
        /// </summary>
        private void GetTopTags()
        {
            this.doh.Reset();
            if (base.q("cType") != "System")
            {
                this.doh.SqlCmd = "SELECT Top " + Validator.StrToInt(base.q("Num"), 0) + " Id,Title,ChannelId FROM [Jbsite_Tag] WHERE ChannelId in (SELECT ID FROM [Jbsite_Channel] WHERE [Type]='" + base.q("cType").Replace("'", "''") + "') ORDER BY ClickTimes desc,Id desc";
            }
            else
            {
                this.doh.SqlCmd = "SELECT Top " + Validator.StrToInt(base.q("Num"), 0) + " Id,Title,ChannelId FROM [Jbsite_Tag] ORDER BY ClickTimes desc,Id desc";
            }
            DataTable dataTable = this.doh.GetDataTable();
            string str = "";
            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                object obj2 = str;
                str = string.Concat(new object[] { obj2, " <a href=\"", site.Dir, "plus/search.aspx?ch=", dataTable.Rows[i]["ChannelId"].ToString(), "&keys=", base.Server.UrlEncode(dataTable.Rows[i]["Title"].ToString()), "&t=tag\">", dataTable.Rows[i]["Title"].ToString(), "</a> " });
            }
            this._response = str;
            dataTable.Clear();
            dataTable.Dispose();
        }

        /// <summary>
        /// Counts a view once per browser per item through a cookie and always answers with the
        /// current ViewNum. Soft items are never incremented here; _down raises their ViewNum when
        /// a download is requested.
        /// </summary>
        private void GetViewCount()
        {
            if (!IsSafeName(base.q("cType")))
            {
                this._response = "类别有误!";
                return;
            }
            if ((Cookie.GetValue(base.q("cType") + "ViewNum" + base.q("id")) == null) && (base.q("cType") != "Soft"))
            {
                this.doh.Reset();
                this.doh.ConditionExpress = "id=" + Validator.StrToInt(base.q("id"), 0);
                this.doh.Count("Jbsite_" + base.q("cType"), "ViewNum");
                this.doh.Reset();
                this.doh.ConditionExpress = "id=" + Validator.StrToInt(base.q("id"), 0);
                this.doh.Count("Jbsite_" + base.q("cType"), "ViewNum", "Order_View");
                Cookie.SetObj(base.q("cType") + "ViewNum" + base.q("id"), "ok");
            }
            this.doh.Reset();
            this.doh.ConditionExpress = "id=" + Validator.StrToInt(base.q("id"), 0);
            this._response = this.doh.GetValue("Jbsite_" + base.q("cType"), "ViewNum").ToString();
        }

        /// <summary>
        /// Renders a results table for one unlocked poll. Each option from VoteText is numbered
        /// from 1 and shown beside the count at the same index in VoteNum.
        /// </summary>
        private void GetVote()
        {
            this.doh.Reset();
            this.doh.SqlCmd = "SELECT [Id],Title,VoteText,VoteNum,[Type] FROM [Jbsite_Vote] WHERE [Id]=" + Validator.StrToInt(base.q("id"), 0) + " And [Lock]=0";
            DataTable dataTable = this.doh.GetDataTable();
            if (dataTable.Rows.Count > 0)
            {
                this._response = "<table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"5\" cellspacing=\"0\">";
                this._response = this._response + "<tr><td>投票题目：" + dataTable.Rows[0]["Title"].ToString() + "<br>";
                this._response = this._response + "<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                string[] strArray = dataTable.Rows[0]["VoteText"].ToString().Split(new char[] { '|' });
                string[] strArray3 = dataTable.Rows[0]["VoteNum"].ToString().Split(new char[] { '|' });
                for (int i = 0; i < strArray.Length; i++)
                {
                    object obj2 = this._response;
                    this._response = string.Concat(new object[] { obj2, "<tr><td>", i + 1, ". ", strArray[i], "</td><td>", strArray3[i], "</td></tr>" });
                }
                this._response = this._response + "</table></td></tr></table>";
            }
            else
            {
                this._response = "数据错误,请稍后重试!";
            }
            dataTable.Clear();
            dataTable.Dispose();
        }
    }
}
