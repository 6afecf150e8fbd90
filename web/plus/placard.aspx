<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._placard" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
