<%@ WebService Language="C#" Class="ixvevo.dae.service.client.DaeServiceClient" %>
