<%@ WebService Language="C#" Class="ClientServices.ReportDownloadWebServiceV2" %>
