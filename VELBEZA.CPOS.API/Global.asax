<%@ Application Codebehind="Global.asax.cs" Inherits="VELBEZA.CPOS.API.WebApiApplication" Language="C#" %>
