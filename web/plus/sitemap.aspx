<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._sitemap" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
