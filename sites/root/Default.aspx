<%@ Page Language="C#" AutoEventWireup="true" EnableSessionState="false" Inherits="ixvevo.dae.redirect_page" %>
<!DOCTYPE HTML PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<title>ixvevo</title>
	<meta http-equiv="refresh" content="0; url=<%= GetRedirectToWebclient() %>">
	<script type="text/javascript">window.location.replace( "<%= GetRedirectToWebclient() %>" );</script>
</head>
<body>
	<a href="<%= GetRedirectToWebclient() %>"><%= GetRedirectToWebclient() %></a>
</body>
</html>
