<%@ WebService Language="C#" Class="MakerServices.CustomerAttrMgrWebservice" %>
