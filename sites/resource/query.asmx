<%@ WebService Language="C#" Class="ixvevo.dae.service.resource.DaeServiceResource" %>
