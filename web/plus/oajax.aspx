<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._oajax" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
