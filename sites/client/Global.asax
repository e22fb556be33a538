<%@ Application Inherits="ixvevo.dae.service.client.Global" Language="C#" %>
