<%@ WebService Language="C#" Class="ClientServices.Task" %>
