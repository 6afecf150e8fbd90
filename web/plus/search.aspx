<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._search" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
