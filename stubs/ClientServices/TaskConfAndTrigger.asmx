<%@ WebService Language="C#" Class="ClientServices.TaskConfAndTrigger" %>
