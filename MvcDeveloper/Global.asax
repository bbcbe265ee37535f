<%@ Application Language="C#" Inherits="MvcDeveloper.MvcApplication" %>
