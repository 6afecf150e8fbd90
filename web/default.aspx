<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._default" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
