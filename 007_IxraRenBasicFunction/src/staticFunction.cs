/*
 * Shared helpers: one picks an ADO.NET provider factory by database type, and others build TOP and
 * NOT IN paging SQL and an HTML page bar. GetHtml uses the paging pair together, passing the same
 * where text to both and a URL that carries a <#page#> marker.
 */
using System;
using System.Configuration;
using System.Data.Common;
using System.Text;

namespace IxraRen.BasicFunction
{
    /// <summary>
    /// 公共静态方法
    /// </summary>
    public static class staticFunction
    {
        #region 数据库
        /// <summary>
        /// 按数据库类型(0:Access 1:SqlServer)取数据提供程序；appSettings的dbProvider有值时用它
        /// </summary>
        public static DbProviderFactory GetDbFactory(string dbType)
        {
            // When dbProvider is set, that registered provider name wins over the default chosen
            // from dbType.
            string provider = ConfigurationManager.AppSettings["dbProvider"];
            if (string.IsNullOrEmpty(provider))
                provider = dbType == "0" ? "System.Data.OleDb" : "System.Data.SqlClient";
            return DbProviderFactories.GetFactory(provider);
        }
        #endregion

        #region 分页
        /// <summary>
        /// 第page页的查询语句(TOP / NOT IN 分页)，按主键key排序，order为asc或desc
        /// </summary>
        public static string GetSql(string fields, string table, string key, int pageSize, int page, string order, string where)
        {
            return GetPageSql(fields, table, key, pageSize, page, where, "[" + key + "] " + order);
        }
        /// <summary>
        /// 第page页的查询语句，orderBy为排序子句(以主键结尾以免并列)
        /// </summary>
        public static string GetPageSql(string fields, string table, string key, int pageSize, int page, string where, string orderBy)
        {
            string whereSql = where.Trim() == "" ? "" : " WHERE " + where;
            // A page of 1 or less, including 0 and negative numbers, gives the plain first-page
            // query.
            if (page <= 1)
                return "SELECT TOP " + pageSize + " " + fields + " FROM [" + table + "]" + whereSql + " ORDER BY " + orderBy;
            // For pageSize 10 and page 3, the query takes TOP 10 rows whose key is NOT IN the
            // first 20 keys under the same where and order. The key must be unique, and the where
            // text is wrapped in parentheses so that an OR inside it stays grouped.
            return "SELECT TOP " + pageSize + " " + fields + " FROM [" + table + "] WHERE " + (where.Trim() == "" ? "" : "(" + where + ") AND ")
                + "[" + key + "] NOT IN (SELECT TOP " + (pageSize * (page - 1)) + " [" + key + "] FROM [" + table + "]" + whereSql + " ORDER BY " + orderBy + ") ORDER BY " + orderBy;
        }
        /// <summary>
        /// 分页条，url中的&lt;#page#&gt;换成页码；stepNum为当前页两侧显示的页数，0为全部
        /// </summary>
        public static string getPageBar(int style, string stype, int stepNum, int totalCount, int pageSize, int currentPage, string url)
        {
            // This is a ceiling division: 25 rows at 10 per page give 3 pages, and zero rows still
            // give 1 page.
            int pageCount = totalCount == 0 ? 1 : (totalCount + pageSize - 1) / pageSize;
            StringBuilder sb = new StringBuilder();
            sb.Append("<span>共" + totalCount + "条 " + currentPage + "/" + pageCount + "页</span> ");
            if (currentPage > 1)
                sb.Append("<a href=\"" + url.Replace("<#page#>", (currentPage - 1).ToString()) + "\">上一页</a> ");
            for (int i = 1; i <= pageCount; i++)
            {
                // With stepNum 2 and current page 5, only pages 3 to 7 are listed.
                if (stepNum > 0 && Math.Abs(i - currentPage) > stepNum)
                    continue;
                if (i == currentPage)
                    sb.Append("<b>" + i + "</b> ");
                else
                    sb.Append("<a href=\"" + url.Replace("<#page#>", i.ToString()) + "\">" + i + "</a> ");
            }
            // The next link appears only before the last page, just as the previous link appears
            // only after page 1.
            if (currentPage < pageCount)
                sb.Append("<a href=\"" + url.Replace("<#page#>", (currentPage + 1).ToString()) + "\">下一页</a>");
            return sb.ToString();
        }
        #endregion
    }
}
