<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Update._index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>升级向导</title>
</head>
<body>
    <form id="form1" runat="server">
    <div id="DivForm" runat="server">
        <p>原版本：
            <asp:DropDownList ID="ddlBeginVesion" runat="server">
                <asp:ListItem Value="V2.4">V2.4</asp:ListItem>
            </asp:DropDownList></p>
        <p>数据库类型：
            <asp:DropDownList ID="ddldbType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddldbType_SelectedIndexChanged">
                <asp:ListItem Value="1">SQL Server</asp:ListItem>
                <asp:ListItem Value="0">Access</asp:ListItem>
            </asp:DropDownList></p>
        <asp:Panel ID="Panel1" runat="server">
            <p>Access数据库请使用升级程序。</p>
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server">
            <p>服务器：<asp:TextBox ID="txtServerName" runat="server" Text="(local)" /></p>
            <p>数据库：<asp:TextBox ID="txtDatabaseName" runat="server" Text="IxraRen" /></p>
            <p>用户名：<asp:TextBox ID="txtUserName" runat="server" Text="sa" /></p>
            <p>密　码：<asp:TextBox ID="txtUserPass" runat="server" TextMode="Password" /></p>
        </asp:Panel>
        <asp:Button ID="btnSave" runat="server" Text="开始升级" OnClick="btnSave_Click" />
    </div>
    <div id="DivMessage" runat="server" visible="false"></div>
    </form>
</body>
</html>
