<%@ WebService Language="C#" Class="CustomerReportWebServiceV4.FeedCreativeService" %>
