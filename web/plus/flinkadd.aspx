<%@ Page Language="C#" AutoEventWireup="true" Inherits="IxraRen.Web.Plus._flinkadd" %><asp:Label ID="lblVesion" runat="server" Visible="false" />
