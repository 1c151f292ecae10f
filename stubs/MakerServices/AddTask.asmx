<%@ WebService Language="C#" Class="MakerServices.AddTask" %>
