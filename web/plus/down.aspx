<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._down" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
