<%@ Application Language="C#" Inherits="ixvevo.dae.webclient.Global" %>
