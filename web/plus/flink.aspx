<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._flink" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
