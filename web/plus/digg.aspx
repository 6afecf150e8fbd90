<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._digg" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
