<%@ Application Inherits="ixvevo.dae.service.resource.Global" Language="C#" %>
