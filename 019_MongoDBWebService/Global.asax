<%@ Application Language="C#" Inherits="MongoDBWebService.Global" %>
