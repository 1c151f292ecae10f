<%@ WebService Language="C#" Class="UserCenter.UserWebService" %>
