<%@ WebService Language="C#" Class="CustomerReportWebServiceV4.PlanService" %>
