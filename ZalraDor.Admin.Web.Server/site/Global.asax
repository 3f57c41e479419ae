<%@ Application Inherits="ZalraDor.Admin.Web.Server.MvcApplication" Language="C#" %>
