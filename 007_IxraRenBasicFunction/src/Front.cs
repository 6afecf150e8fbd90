/*
 * Base page for the public site. On init it picks the database connection from appSettings, gives
 * this page its own DbOperHandler, and keeps one Site object in Application state that all
 * requests share. Derived pages use the handler for queries and the helpers for query-string and
 * form reads, logging, messages and paging. The member login and logout routines keep the
 * signed-in user in a multi-value cookie named "user".
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.Security;
using Jalronia.Common;
using IxraRen.DataObject;
using IxraRen.DBUtility;

namespace IxraRen.BasicFunction
{
    /// <summary>
    /// 前台页面基类
    /// </summary>
    public class Front : System.Web.UI.Page
    {
        #region 成员变量
        /// <summary>
        /// There is one handler per page instance, and its staged state persists between calls, so
        /// each use here starts with Reset.
        /// </summary>
        protected DbOperHandler doh;
        protected Site site;
        /// <summary>
        /// This lock is static, so every page in the application domain shares it when writing the
        /// log.
        /// </summary>
        private static readonly object logLock = new object();
        #endregion

        #region 初始化
        protected override void OnInit(EventArgs e)
        {
            string dbType = ConfigurationManager.AppSettings["dbType"];
            // With dbType "0", the database is a Jet file at the mapped dbPath. With any other
            // value, dbConnStr is used as it stands.
            string connStr = dbType == "0"
                ? "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Server.MapPath(ConfigurationManager.AppSettings["dbPath"])
                : ConfigurationManager.AppSettings["dbConnStr"];
            this.doh = new DbOperHandler(staticFunction.GetDbFactory(dbType), connStr);
            // The Site is built from the database only when the Application entry is empty. Later
            // requests reuse the cached object.
            this.site = (Site)Application["System:Info"];
            if (this.site == null)
            {
                this.site = new Site(this.doh);
                Application.Lock();
                Application["System:Info"] = this.site;
                Application.UnLock();
            }
            // The base call comes last, so Init handlers raised by the base class already see doh
            // and site.
            base.OnInit(e);
        }
        #endregion

        #region 参数
        protected string q(string name)
        {
            // A missing key gives "" instead of null, so callers can compare or parse without a
            // null check.
            return Request.QueryString[name] ?? "";
        }
        protected string f(string name)
        {
            return Request.Form[name] ?? "";
        }
        protected string GetUserIp()
        {
            return Request.UserHostAddress;
        }
        protected TimeSpan DateDiff(DateTime a, DateTime b)
        {
            return a - b;
        }
        #endregion

        #region 输出
        /// <summary>
        /// 记录访问日志：时间、类型、IP、地址
        /// </summary>
        protected void SavePageLog(int type)
        {
            string dir = Server.MapPath("~/App_Data");
            // Inside the lock, requests in this process create the folder and append their line
            // one at a time.
            lock (logLock)
            {
                Directory.CreateDirectory(dir);
                // Each call adds one tab-separated line: time, type, client address and raw URL.
                File.AppendAllText(Path.Combine(dir, "PageLog.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + type + "\t" + GetUserIp() + "\t" + Request.RawUrl + "\r\n", Encoding.UTF8);
            }
        }
        /// <summary>
        /// 提示信息后转到url
        /// </summary>
        protected void FinalMessage(string msg, string url, int type)
        {
            // The page shows msg, raises it in an alert, then sends the browser to url by script.
            // The link serves browsers that do not run script.
            Response.Write("<html><head><meta charset=\"utf-8\" /><title>提示信息</title></head><body><p>" + msg + "</p><p><a href=\"" + url + "\">返回</a></p><script type=\"text/javascript\">alert(\"" + msg + "\");location.href=\"" + url + "\";</script></body></html>");
        }
        protected void RedirectUrl(string url)
        {
            // Passing false lets the response go on instead of ending the request here, so the
            // caller's code after this still runs.
            Response.Redirect(url, false);
        }
        /// <summary>
        /// 分页条
        /// </summary>
        protected string getPageBar(int style, string stype, int stepNum, int totalCount, int pageSize, int currentPage, string url)
        {
            return staticFunction.getPageBar(style, stype, stepNum, totalCount, pageSize, currentPage, url);
        }
        #endregion

        #region 会员
        /// <summary>
        /// 会员登录，成功返回"ok"，否则返回原因
        /// </summary>
        protected string ChkUserLogin(string name, string pass, int days)
        {
            doh.Reset();
            // The user is looked up by name through a bound parameter, and the stored hash and
            // status are checked below.
            doh.SqlCmd = "SELECT [Id],[UserPass],[Group],[State] FROM [Jbsite_User] WHERE [UserName]=@name";
            doh.AddConditionParameter("@name", name);
            DataTable dt = doh.GetDataTable();
            // The password is MD5-hashed to hex and compared without regard to case. A missing
            // user and a wrong password give the same message.
            if (dt.Rows.Count == 0 || string.Compare(dt.Rows[0]["UserPass"].ToString(), FormsAuthentication.HashPasswordForStoringInConfigFile(pass, "MD5"), true) != 0)
                return "用户名或密码错误!";
            // Only State "1" may log in. Any other value, including an empty one, is refused.
            if (dt.Rows[0]["State"].ToString() != "1")
                return "该用户未激活或已被锁定!";
            string id = dt.Rows[0]["Id"].ToString();
            doh.Reset();
            doh.ConditionExpress = "id=@id";
            // A non-numeric Group gives 0. If no group row matches, GetValues returns "" for both
            // fields, so the cookie gets an empty group name and setting.
            doh.AddConditionParameter("@id", Validator.StrToInt(dt.Rows[0]["Group"].ToString(), 0));
            object[] group = doh.GetValues("Jbsite_UserGroup", "GroupName,Setting");

            HttpCookie cookie = new HttpCookie("user");
            cookie.Values["id"] = id;
            cookie.Values["name"] = HttpUtility.UrlEncode(name);
            cookie.Values["groupname"] = HttpUtility.UrlEncode(group[0].ToString());
            cookie.Values["setting"] = HttpUtility.UrlEncode(group[1].ToString());
            // When days is 0 or less, no expiry is set, so the cookie lasts only for the browser
            // session.
            if (days > 0)
                cookie.Expires = DateTime.Now.AddDays(days);
            Response.Cookies.Add(cookie);
            //本次请求也读到新Cookie(同ASP.NET在IIS上的做法)
            Request.Cookies.Set(cookie);

            doh.Reset();
            doh.ConditionExpress = "id=@id";
            doh.AddConditionParameter("@id", id);
            // LastTime is stored as text in the server's current culture format.
            doh.AddFieldItem("LastTime", DateTime.Now.ToString());
            doh.AddFieldItem("LastIp", GetUserIp());
            doh.Update("Jbsite_User");
            // Reset again before Count, so that the fields staged for Update and the earlier @id
            // are not bound a second time.
            doh.Reset();
            doh.ConditionExpress = "id=@id";
            doh.AddConditionParameter("@id", id);
            doh.Count("Jbsite_User", "Login");
            return "ok";
        }
        protected void ChkUserLogout()
        {
            HttpCookie cookie = new HttpCookie("user");
            // The cookie is replaced with one that expired a day ago, which makes the browser
            // delete it.
            cookie.Expires = DateTime.Now.AddDays(-1);
            Response.Cookies.Add(cookie);
        }
        #endregion
    }
}
