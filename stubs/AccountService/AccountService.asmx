<%@ WebService Language="C#" Class="AccountServiceStub.AccountService" %>
