<%@ Page Language="C#" AutoEventWireup="true" Inherits="ixvevo.dae.webclient.disabled" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%= GetLocalizedString( "wcsTITLE" ) %></title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<link rel="stylesheet" type="text/css" href="webclient.css">
</head>
<body>
	<asp:Table id="table_banner" runat="server" Width="100%" CssClass="banner">
		<asp:TableRow>
			<asp:TableCell><asp:Image id="imgaspect" runat="server" Visible="false" />ixvevo</asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<asp:Table id="title_table" runat="server" Width="100%" CssClass="title">
		<asp:TableRow id="Tablerow2" runat="server">
			<asp:TableCell id="Tablecell3" runat="server"><%= GetLocalizedString( "wcsTITLE" ) %></asp:TableCell>
			<asp:TableCell id="Tablecell6" runat="server" />
		</asp:TableRow>
	</asp:Table>
	<asp:Table id="table_body" runat="server" CssClass="body">
		<asp:TableRow id="Tablerow3" runat="server">
			<asp:TableCell id="Tablecell5" runat="server">
				<div id="outputDiv" runat="server" class="error"><%= GetLocalizedString( "wcsERRDISABLED2" ) %></div>
			</asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<p class="copyright"><%= GetLocalizedString( "wcsCOPYRIGHT" ) %></p>
</body>
</html>
