<%@ WebService Language="C#" Class="ClientServices.QuotaService" %>
