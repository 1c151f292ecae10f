<%@ WebService Language="C#" Class="ClientServices.AsyncJobWebServiceV2" %>
