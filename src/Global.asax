<%@ Application Codebehind="Global.asax.cs" Inherits="OnlineShoping.MvcApplication" Language="C#" %>
