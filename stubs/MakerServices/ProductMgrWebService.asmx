<%@ WebService Language="C#" Class="MakerServices.ProductMgrWebService" %>
