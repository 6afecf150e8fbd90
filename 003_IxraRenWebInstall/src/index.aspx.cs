/*
 * Runs the installer page: the user picks a database type (Access for value "0", SQL Server
 * otherwise) and fills in the matching panel. Saving passes the settings to the inherited
 * UpdateConnConfig. For SQL Server it also builds a connection string, runs one setup script per
 * ddlTable entry and shows their results. It then clears the cached site information held in
 * Application state.
 */
using System;
using System.Data.Common;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxraRen.BasicFunction;

namespace IxraRen.Web.Install
{
    public partial class _index : InstallUpdate
    {
        /// <summary>
        /// Runs on every request, postbacks included. When the type list changes,
        /// ddldbType_SelectedIndexChanged runs after this and sets the panels again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            Panel1.Visible = false;
            Panel2.Visible = true;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            DivForm.Visible = false;
            // The chosen type is saved before branching, so it is stored for both Access and SQL
            // Server.
            this.UpdateConnConfig("dbType", ddldbType.SelectedValue);
            string strConnStr = "";
            if (this.ddldbType.SelectedValue == "0")
            {
                //使用ACCESS
                string strdbPath = txtdbPath.Text;
                this.UpdateConnConfig("dbPath", txtdbPath.Text);
                DbConnectionStringBuilder accessBuilder = new DbConnectionStringBuilder();
                accessBuilder["Provider"] = "Microsoft.Jet.OLEDB.4.0";
                accessBuilder["Data Source"] = strdbPath;
                strConnStr = accessBuilder.ConnectionString;

                DivMessage.InnerHtml = "ACCESS数据库配置完成，请删除install目录。:::::::::::::" + "<<<a href=\"../manage/index.aspx\">后台</a>>>";
            }
            else
            {
                //使用SQLSERVER
                DbConnectionStringBuilder sqlBuilder = new DbConnectionStringBuilder();
                sqlBuilder["server"] = txtServerName.Text;
                sqlBuilder["database"] = txtDatabaseName.Text;
                sqlBuilder["uid"] = txtUserName.Text;
                sqlBuilder["pwd"] = txtUserPass.Text;
                // ConnectionString joins the pairs with semicolons but leaves none at the end,
                // hence the added ";", giving e.g. server=s;database=d;uid=u;pwd=p;.
                strConnStr = sqlBuilder.ConnectionString + ";";
                this.UpdateConnConfig("dbConnStr", strConnStr);
                for (int i = 0; i < this.ddlTable.Items.Count; i++)
                {
                    // Each item's Value names a script: value "A" runs
                    // install/scripts/sqlserver/InstallA.sql. Results are appended to the message
                    // in list order.
                    DivMessage.InnerHtml += this.ExecuteSqlInFile("1", strConnStr, "install/scripts/sqlserver/Install" + this.ddlTable.Items[i].Value + ".sql") + "<br /><br />";
                }

                DivMessage.InnerHtml += "SqlServer数据库配置完成，请删除install目录。:::::::::::::" + "<<<a href=\"../manage/index.aspx\">后台管理</a>>>";
            }
            DivMessage.Visible = true;
            //清空Application里面的网站缓存            
            HttpContext.Current.Application.Lock();
            // Clearing the entry while the lock is held means later requests find no cached site
            // information.
            HttpContext.Current.Application["System:Info"] = null;
            HttpContext.Current.Application.UnLock();
        }

        protected void ddldbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same "0" test as btnSave_Click: Panel1 holds the Access path and Panel2 the
            // SQL Server fields.
            if (this.ddldbType.SelectedValue == "0")
            {
                this.Panel1.Visible = true;
                this.Panel2.Visible = false;
            }
            else
            {
                this.Panel1.Visible = false;
                this.Panel2.Visible = true;
            }
        }
    }
}
