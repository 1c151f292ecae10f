<%@ WebService Language="C#" Class="MakerServices.TaskSchedWebService" %>
