<%@ Application Codebehind="src\Global.asax.cs" Inherits="CloudFaxToolkit.WebApi.WebApiApplication" Language="C#" %>
