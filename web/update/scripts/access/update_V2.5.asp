<%@ Language="VBScript" CodePage="65001" %>
<%
Option Explicit
'ACCESS数据库升级：内容表加排序字段，同update/scripts/sqlserver/V2.4.sql
Dim root, xml, dbPath, conn, t, f, message
root = Request.ServerVariables("APPL_PHYSICAL_PATH")
Set xml = Server.CreateObject("Msxml2.DOMDocument.3.0")
xml.async = False
xml.Load root & "web.config"
dbPath = xml.selectSingleNode("/configuration/appSettings/add[@key='dbPath']").getAttribute("value")
dbPath = root & Replace(Replace(dbPath, "~/", ""), "/", "\")
Set conn = Server.CreateObject("ADODB.Connection")
On Error Resume Next
conn.Open "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" & dbPath
For Each t In Array("Jbsite_Article", "Jbsite_Soft", "Jbsite_Photo")
    For Each f In Array("Order_View", "Order_Comment", "Order_Digg")
        If Err.Number = 0 Then conn.Execute "ALTER TABLE [" & t & "] ADD COLUMN [" & f & "] int DEFAULT 0"
        If Err.Number = 0 Then conn.Execute "UPDATE [" & t & "] SET [" & f & "]=0"
    Next
Next
If Err.Number = 0 Then
    message = "脚本 update/scripts/access/update_V2.5.asp 执行成功。"
Else
    message = "脚本 update/scripts/access/update_V2.5.asp 执行出错：" & Server.HTMLEncode(Err.Description)
End If
conn.Close
On Error GoTo 0
Response.Charset = "utf-8"
%>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>升级向导</title>
</head>
<body>
    <div><%= message %><br /><br />ACCESS数据库升级完成，请删除update目录。:::::::::::::&lt;&lt;&lt;<a href="../../../manage/index.aspx">后台管理</a>&gt;&gt;&gt;</div>
</body>
</html>
