<%@ Page Language="C#" AutoEventWireup="false" Inherits="ixvevo.dae.service.deny" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html>
<head>
	<meta http-equiv="Content-Type" content="text/html; charset=utf-8">
	<title>Request blocked</title>
</head>
<body>
	<h3 id="id_PageTitle" runat="server"></h3>
	<h1><asp:Label id="id_Title" runat="server" /></h1>
	<h2><asp:Label id="id_SubTitle" runat="server" /></h2>
	<p><asp:Label id="id_Text" runat="server" /></p>
	<p><small><asp:Label id="id_Copyright" runat="server" /></small></p>
</body>
</html>
