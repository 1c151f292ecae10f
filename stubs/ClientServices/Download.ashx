<%@ WebHandler Language="C#" Class="ClientServices.FileHandler" %>
