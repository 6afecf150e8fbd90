<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._rssmap" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
