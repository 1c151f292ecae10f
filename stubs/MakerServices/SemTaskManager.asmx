<%@ WebService Language="C#" Class="MakerServices.SemTaskManager" %>
