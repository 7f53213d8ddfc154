<%@ Application Codebehind="Global.asax.cs" Inherits="ValsaVo.UI.API.WebApiApplication" Language="C#" %>
