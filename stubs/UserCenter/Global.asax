<%@ Application Language="C#" Inherits="UserCenter.Global" %>
