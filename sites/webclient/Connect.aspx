<%@ Page Language="C#" AutoEventWireup="true" Inherits="ixvevo.dae.webclient.Connect" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title><%= Server.HtmlEncode( p_WindowTitle ) %></title>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
</head>
<body style="margin: 0px; overflow: hidden;">
	<!-- the remote desktop ActiveX control, its parameters merged from the user's preferences and the server's policy -->
	<object id="MsRdpClient" classid="CLSID:<%= CtrlUUID %>" <%= CodeBase %> width="<%= nResolutionX %>" height="<%= nResolutionY %>">
		<param name="Server" value="<%= Server.HtmlEncode( sServer ) %>">
		<param name="UserName" value="<%= Server.HtmlEncode( sUsername ) %>">
		<param name="Domain" value="<%= Server.HtmlEncode( sDomain ) %>">
		<param name="FullScreenTitle" value="<%= Server.HtmlEncode( p_WindowTitle ) %>">
		<param name="FullScreen" value="<%= nFullScreen %>">
		<param name="DesktopWidth" value="<%= nResolutionX %>">
		<param name="DesktopHeight" value="<%= nResolutionY %>">
		<param name="ColorDepth" value="<%= nDepth %>">
		<param name="SmartSizing" value="<%= nStretch %>">
		<param name="DisplayConnectionBar" value="<%= p_Connectionbar %>">
		<param name="PerformanceFlags" value="<%= p_PerformanceFlags %>">
		<param name="BitmapPersistence" value="<%= p_Caching %>">
		<param name="Compress" value="<%= p_Compression %>">
		<param name="EnableAutoReconnect" value="<%= p_AutoReconnect %>">
		<param name="RedirectDrives" value="<%= p_MapDrives %>">
		<param name="RedirectPrinters" value="<%= p_MapPrinters %>">
		<param name="RedirectPorts" value="<%= p_MapPorts %>">
		<param name="RedirectSmartCards" value="<%= p_MapSmartcards %>">
		<param name="AudioRedirectionMode" value="<%= p_SoundLocation %>">
		<param name="KeyboardHookMode" value="<%= p_KeyLocation %>">
		<param name="LanguageID" value="<%= LanguageID %>">
	</object>
</body>
</html>
