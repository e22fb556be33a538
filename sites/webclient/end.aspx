<%@ Page Language="C#" AutoEventWireup="true" Inherits="ixvevo.dae.webclient.EndPage" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%= GetLocalizedString( "wcsTITLE" ) %></title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<link rel="stylesheet" type="text/css" href="webclient.css">
	<script type="text/javascript">
		var FullScreenFlag = <%= FullScreenFlag %>;
		var HookEvents = <%= HookEvents %>;
		var SCAutoDisconnect = <%= GetSCAutodisconnect() %>;
		var SCAutoConnect = <%= GetSCAutoconnect() %>;
		// opens the remote desktop (Connect.aspx) in its own window, sized as the selected role's policy says
		function OpenConnect() {
			var features = "status=no,toolbar=no,menubar=no,location=no,resizable=yes";
			if( FullScreenFlag == 1 ) {
				features += ",left=0,top=0,width=<%= m_maxX %>,height=<%= m_maxY %>";
			} else {
				features += ",width=<%= ConnectWidth %>,height=<%= ConnectHeight %>";
			}
			var win = window.open( "<%= CurrentBaseURL %>/webclient/Connect.aspx", "dae_connect", features );
			if( win == null ) {
				alert( "<%= m_popupAlert.Replace( "\\", "\\\\" ).Replace( "\"", "\\\"" ).Replace( "\n", "\\n" ) %>" );
			}
		}
	</script>
</head>
<body onload="OpenConnect();">
	<asp:Table id="table_banner" runat="server" Width="100%" CssClass="banner">
		<asp:TableRow id="Tablerow1" runat="server">
			<asp:TableCell id="Tablecell1" runat="server"><asp:Image id="imgaspect" runat="server" Visible="false" />ixvevo</asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<asp:Table id="title_table" runat="server" Width="100%" CssClass="title">
		<asp:TableRow id="TableRow2" runat="server">
			<asp:TableCell id="Tablecell3" runat="server"><%= GetLocalizedString( "wcsTITLE" ) %></asp:TableCell>
			<asp:TableCell id="Tablecell6" runat="server" HorizontalAlign="Right"><asp:Label id="lbl_error" runat="server" CssClass="error" /></asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<asp:Table id="table_body" runat="server" CssClass="body">
		<asp:TableRow id="Tablerow3" runat="server">
			<asp:TableCell id="Tablecell5" runat="server">
				<div id="motd" class="motd"><%= ClientMotd %></div>
				<div id="outputDiv" runat="server"><%= GetEndMessage() %></div>
				<p><a href="javascript:OpenConnect();"><%= GetLocalizedString( "wcsBTNCONNECT2" ) %></a></p>
			</asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<p class="copyright"><%= GetLocalizedString( "wcsCOPYRIGHT" ) %></p>
</body>
</html>
