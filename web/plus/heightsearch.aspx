<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._heightsearch" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
