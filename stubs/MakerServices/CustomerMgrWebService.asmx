<%@ WebService Language="C#" Class="MakerServices.CustomerMgrWebService" %>
