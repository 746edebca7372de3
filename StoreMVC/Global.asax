<%@ Application Codebehind="Global.asax.cs" Inherits="StoreMVC.MvcApplication" Language="C#" %>
