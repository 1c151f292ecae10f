<%@ WebService Language="C#" Class="AGTaskWebService.AGRuleService" %>
