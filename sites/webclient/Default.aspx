<%@ Page Language="C#" AutoEventWireup="false" Inherits="ixvevo.dae.webclient.mainform" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsTITLE" ) %></title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<link rel="stylesheet" type="text/css" href="webclient.css">
	<script type="text/javascript">
	<% if( Session["screen_x"] == null ) { %>
		// first visit: report the screen size, the page lists the resolutions below it
		window.location.replace( "Default.aspx?action=size&X=" + screen.width + "&Y=" + screen.height + "&D=" + screen.colorDepth );
	<% } %>
		// every post is a login unless the language links or the role list say otherwise
		function SetPageType( value ) {
			document.getElementById( "page_type" ).value = value;
		}
		function SetLanguage( lcid ) {
			document.getElementById( "CodePageOverride" ).value = lcid;
			SetPageType( "language" );
			document.forms[0].submit();
		}
		// a role was picked in the role list
		function EnableConnect2() {
			document.getElementById( "btnConnect2" ).disabled = false;
		}
		// the role list's Connect button
		function SubmitBtn2() {
			var roles = document.getElementsByName( "role" );
			for( var i = 0; i < roles.length; i++ ) {
				if( roles[i].checked ) {
					document.getElementById( "role_name" ).value = roles[i].title;
				}
			}
			SetPageType( "rolesubmit" );
		}
	</script>
</head>
<body onload="SetPageType( 'login' );">
<form id="InputForm" method="post" runat="server">
	<input type="hidden" id="page_type" runat="server" value="login">
	<input type="hidden" id="CodePageOverride" runat="server" value="0">
	<input type="hidden" id="timezone_ctrl" runat="server">
	<input type="hidden" id="role_name" runat="server">
	<input type="hidden" id="last_role_name" runat="server">
	<input type="hidden" id="connX" runat="server">
	<input type="hidden" id="connY" runat="server">
	<input type="hidden" id="connBody" runat="server">

	<asp:Table id="table_banner" runat="server" Width="100%" CssClass="banner">
		<asp:TableRow>
			<asp:TableCell><asp:Image id="imgaspect" runat="server" Visible="false" />ixvevo</asp:TableCell>
			<asp:TableCell HorizontalAlign="Right">
				<a href="javascript:SetLanguage(1033)">English</a> | <a href="javascript:SetLanguage(1041)">&#26085;&#26412;&#35486;</a>
			</asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<asp:Table id="title_table" runat="server" Width="100%" CssClass="title">
		<asp:TableRow>
			<asp:TableCell><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsTITLE" ) %></asp:TableCell>
		</asp:TableRow>
	</asp:Table>

	<div id="motd" class="motd"><%= ClientMotd %></div>

	<asp:Table id="table_body" runat="server" CssClass="body">
		<asp:TableRow id="row_error" runat="server" Visible="false">
			<asp:TableCell ColumnSpan="2" CssClass="error"><asp:Label id="lbl_error" runat="server" /></asp:TableCell>
		</asp:TableRow>
		<asp:TableRow>
			<asp:TableCell><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsUSERNAME" ) %></asp:TableCell>
			<asp:TableCell>
				<asp:TextBox id="tb_username" runat="server" Width="200px" />
				<asp:RequiredFieldValidator id="rfv_username" runat="server" ControlToValidate="tb_username" Display="Dynamic" />
			</asp:TableCell>
		</asp:TableRow>
		<asp:TableRow>
			<asp:TableCell><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsDOMAIN" ) %></asp:TableCell>
			<asp:TableCell>
				<asp:TextBox id="tb_domain" runat="server" Width="200px" />
				<asp:RequiredFieldValidator id="rfv_domain" runat="server" ControlToValidate="tb_domain" Display="Dynamic" />
			</asp:TableCell>
		</asp:TableRow>
		<asp:TableRow>
			<asp:TableCell><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsRESOLUTION" ) %></asp:TableCell>
			<asp:TableCell><asp:DropDownList id="tb_resolution" runat="server" /></asp:TableCell>
		</asp:TableRow>
		<asp:TableRow>
			<asp:TableCell><asp:Label id="lblDepth" runat="server" /></asp:TableCell>
			<asp:TableCell><asp:DropDownList id="cbDepth" runat="server" /></asp:TableCell>
		</asp:TableRow>
		<asp:TableRow>
			<asp:TableCell ColumnSpan="2"><asp:CheckBox id="cb_remember" runat="server" /></asp:TableCell>
		</asp:TableRow>
		<asp:TableRow>
			<asp:TableCell ColumnSpan="2">
				<input type="submit" id="clickConnect" runat="server">
				<input type="reset" id="clickClear" runat="server">
			</asp:TableCell>
		</asp:TableRow>
		<asp:TableRow id="row_roles" runat="server">
			<asp:TableCell ColumnSpan="2">
				<asp:Label id="lblRoleTitle" runat="server" Visible="false" />
				<div id="outputDiv" runat="server"></div>
			</asp:TableCell>
		</asp:TableRow>
		<asp:TableRow>
			<asp:TableCell ColumnSpan="2">
				<fieldset><legend><asp:Label id="lblSectDisplay" runat="server" /></legend>
					<asp:CheckBox id="cbDisplayCBar" runat="server" Checked="true" /><br>
					<asp:CheckBox id="cbDisplayBG" runat="server" /><br>
					<asp:CheckBox id="cbDisplayDrag" runat="server" /><br>
					<asp:CheckBox id="cbDisplayAnim" runat="server" /><br>
					<asp:CheckBox id="cbDisplayTheme" runat="server" Checked="true" /><br>
					<asp:CheckBox id="cbDisplayCache" runat="server" Checked="true" />
				</fieldset>
				<fieldset><legend><asp:Label id="lblAudio" runat="server" /></legend>
					<asp:Label id="lblAudioSect" runat="server" /><br>
					<asp:RadioButton id="rbAudioLocal" runat="server" GroupName="audio" Checked="true" /><br>
					<asp:RadioButton id="rbAudioNone" runat="server" GroupName="audio" />
				</fieldset>
				<fieldset><legend><asp:Label id="lblMisc" runat="server" /></legend>
					<asp:Label id="lblDevSect" runat="server" /><br>
					<asp:CheckBox id="cbMapDrives" runat="server" /><br>
					<asp:CheckBox id="cbMapPrinters" runat="server" Checked="true" /><br>
					<asp:CheckBox id="cbMapSmartcards" runat="server" Checked="true" /><br>
					<asp:CheckBox id="cbMapPorts" runat="server" /><br>
					<asp:Label id="lblKeySect" runat="server" /><br>
					<asp:RadioButton id="rbKeyRemote" runat="server" GroupName="keys" /><br>
					<asp:RadioButton id="rbKeyLocal" runat="server" GroupName="keys" /><br>
					<asp:RadioButton id="rbKeyFS" runat="server" GroupName="keys" Checked="true" />
				</fieldset>
			</asp:TableCell>
		</asp:TableRow>
	</asp:Table>
	<p class="copyright"><%= ixvevo.dae.webclient.mainform.GetLocalizedString( "wcsCOPYRIGHT" ) %></p>
</form>
</body>
</html>
