<%@ Page Language="C#" AutoEventWireup="true" Inherits="System.Web.UI.Page" %>
<%-- The error page: shows the message that mainform or Global.Application_Error put into Session["_error"] (an HTML fragment). --%>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsTITLE" ) %></title>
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
		<asp:TableRow>
			<asp:TableCell><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsTITLE" ) %></asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<asp:Table id="table_body" runat="server" CssClass="body">
		<asp:TableRow>
			<asp:TableCell>
				<div id="outputDiv" class="error"><%= Session == null ? "" : Session["_error"] %></div>
				<p><a href="Default.aspx"><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsBTNCONNECT2" ) %></a></p>
			</asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<p class="copyright"><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsCOPYRIGHT" ) %></p>
</body>
</html>
