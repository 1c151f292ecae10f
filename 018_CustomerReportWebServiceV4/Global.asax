<%@ Application Language="C#" Inherits="CustomerReportWebServiceV4.Global" %>
