<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._vote" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
