/*
 * Drives a database upgrade page: load shows the SQL Server panel, the type dropdown swaps panels,
 * and saving either redirects to an Access script or builds a SQL Server login from the text boxes
 * and runs the start version's .sql file through the inherited ExecuteSqlInFile.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using IxraRen.BasicFunction;

namespace IxraRen.Web.Update
{
    public partial class _index : InstallUpdate
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included; the dropdown's change handler fires after
            // Load and can override this.
            Panel1.Visible = false;
            Panel2.Visible = true;
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            string connstr="";
            DivMessage.InnerHtml = "";
            if (ddldbType.SelectedValue == "0")
            {
                // Redirect ends the response by default, so the Access branch writes no message.
                Response.Redirect("scripts/access/update_V2.5.asp");
            }
            else
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.DataSource = txtServerName.Text;
                builder.InitialCatalog = txtDatabaseName.Text;
                builder.UserID = txtUserName.Text;
                builder.Password = txtUserPass.Text;
                connstr = builder.ConnectionString;
                // A start version of "x" runs update/scripts/sqlserver/x.sql; its returned text
                // precedes the completion note.
                DivMessage.InnerHtml += ExecuteSqlInFile("1", connstr, "update/scripts/sqlserver/" + ddlBeginVesion.SelectedValue  + ".sql") + "<br /><br />";
                DivMessage.InnerHtml += "SqlServer数据库升级完成，请删除update目录。:::::::::::::<<<a href=\"../manage/index.aspx\">后台管理</a>>>";
            }
            DivMessage.Visible = true;
        }
        protected void ddldbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddldbType.SelectedValue == "0")
            {
                Panel1.Visible = true;
                Panel2.Visible = false;
            }
            else
            {
                Panel1.Visible = false;
                Panel2.Visible = true;
            }
        }

    }
}
