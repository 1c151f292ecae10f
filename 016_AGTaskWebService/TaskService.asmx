<%@ WebService Language="C#" Class="AGTaskWebService.TaskService" %>
