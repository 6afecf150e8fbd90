/*
 * Base page for install and upgrade pages. It runs SQL script files against a chosen database in
 * batches split on GO lines, and it queues appSettings changes. The queued changes are written
 * into web.config once, in OnUnload after the base handler, so a page may call UpdateConnConfig at
 * any point while it runs.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace IxraRen.BasicFunction
{
    /// <summary>
    /// 安装、升级页面基类
    /// </summary>
    public class InstallUpdate : System.Web.UI.Page
    {
        #region 修改web.config
        /// <summary>
        /// Entries are keyed by setting name, so a later call for the same key replaces the queued
        /// value.
        /// </summary>
        private System.Collections.Specialized.NameValueCollection configItems = new System.Collections.Specialized.NameValueCollection();
        /// <summary>
        /// 修改web.config中appSettings的一项；页面输出完成后才写入文件，因为web.config一改网站就会重启
        /// </summary>
        protected void UpdateConnConfig(string key, string value)
        {
            configItems[key] = value;
        }
        protected override void OnUnload(EventArgs e)
        {
            base.OnUnload(e);
            // With nothing queued, web.config is not opened or rewritten.
            if (configItems.Count == 0)
                return;
            string path = Server.MapPath("~/web.config");
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            // web.config must contain a /configuration/appSettings element; without it this is
            // null and the loop below throws.
            XmlElement appSettings = (XmlElement)doc.SelectSingleNode("/configuration/appSettings");
            foreach (string key in configItems)
            {
                XmlElement item = (XmlElement)appSettings.SelectSingleNode("add[@key='" + key + "']");
                // A key with no add element yet gets a new one appended; otherwise its value
                // attribute is overwritten.
                if (item == null)
                {
                    item = doc.CreateElement("add");
                    item.SetAttribute("key", key);
                    appSettings.AppendChild(item);
                }
                item.SetAttribute("value", configItems[key]);
            }
            doc.Save(path);
        }
        #endregion

        #region 执行脚本
        /// <summary>
        /// 执行网站目录下的SQL脚本，按GO行分批
        /// </summary>
        protected string ExecuteSqlInFile(string dbType, string connStr, string path)
        {
            // This read sits outside the try, so a missing file throws to the caller instead of
            // returning a message.
            string sql = File.ReadAllText(Server.MapPath("~/" + path), Encoding.UTF8);
            try
            {
                using (DbConnection conn = staticFunction.GetDbFactory(dbType).CreateConnection())
                {
                    conn.ConnectionString = connStr;
                    conn.Open();
                    // Multiline makes ^ and $ match at each line, so only a line holding GO alone,
                    // in any case and with optional spaces, splits batches; GO inside other text
                    // does not.
                    foreach (string batch in Regex.Split(sql, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    {
                        // Empty pieces, such as the one after a final GO, are skipped.
                        if (batch.Trim().Length == 0)
                            continue;
                        using (DbCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandText = batch;
                            // Batches run in file order on one connection with no transaction. An
                            // error stops at that batch, and the batches before it stay applied.
                            cmd.ExecuteNonQuery();
                        }
                    }
                }
                return "脚本 " + path + " 执行成功。";
            }
            catch (Exception ex)
            {
                // The message is HTML-encoded so it can be written into the page.
                return "脚本 " + path + " 执行出错：" + Server.HtmlEncode(ex.Message);
            }
        }
        #endregion
    }
}
