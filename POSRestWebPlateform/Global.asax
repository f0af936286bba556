<%@ Application Codebehind="Global.asax.cs" Inherits="POSRestWebPlateform.MvcApplication" Language="C#" %>
