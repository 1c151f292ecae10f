<%@ WebService Language="C#" Class="UserCenter.UserCenterService" %>
