<%@ Application Codebehind="Global.asax.cs" Inherits="Talbera.Web.MvcApplication" Language="C#" %>
