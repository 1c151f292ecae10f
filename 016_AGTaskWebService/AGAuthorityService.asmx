<%@ WebService Language="C#" Class="AGTaskWebService.AGAuthorityService" %>
