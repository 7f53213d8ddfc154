<%@ WebService Language="C#" CodeBehind="IntegracaoCertificadora.asmx.cs" Class="ValsaVo.UI.API.Soap.IntegracaoCertificadora" %>
