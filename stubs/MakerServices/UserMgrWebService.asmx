<%@ WebService Language="C#" Class="MakerServices.UserMgrWebService" %>
