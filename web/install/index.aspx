<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Install._index" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>安装向导</title>
</head>
<body>
    <form id="form1" runat="server">
    <div id="DivForm" runat="server">
        <p>数据库类型：
            <asp:DropDownList ID="ddldbType" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddldbType_SelectedIndexChanged">
                <asp:ListItem Value="1">SQL Server</asp:ListItem>
                <asp:ListItem Value="0">Access</asp:ListItem>
            </asp:DropDownList></p>
        <asp:Panel ID="Panel1" runat="server">
            <p>数据库路径：<asp:TextBox ID="txtdbPath" runat="server" Text="~/App_Data/IxraRen.mdb" /></p>
        </asp:Panel>
        <asp:Panel ID="Panel2" runat="server">
            <p>服务器：<asp:TextBox ID="txtServerName" runat="server" Text="(local)" /></p>
            <p>数据库：<asp:TextBox ID="txtDatabaseName" runat="server" Text="IxraRen" /></p>
            <p>用户名：<asp:TextBox ID="txtUserName" runat="server" Text="sa" /></p>
            <p>密　码：<asp:TextBox ID="txtUserPass" runat="server" TextMode="Password" /></p>
            <p>安装脚本：
                <asp:DropDownList ID="ddlTable" runat="server">
                    <asp:ListItem Value="Table">数据表</asp:ListItem>
                    <asp:ListItem Value="Data">初始数据</asp:ListItem>
                </asp:DropDownList></p>
        </asp:Panel>
        <asp:Button ID="btnSave" runat="server" Text="开始安装" OnClick="btnSave_Click" />
    </div>
    <div id="DivMessage" runat="server" visible="false"></div>
    </form>
</body>
</html>
