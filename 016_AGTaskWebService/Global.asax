<%@ Application Language="C#" Inherits="AGTaskService.Global" %>
