<%@ Application Inherits="JFApi.WebApiApplication" Language="C#" %>
