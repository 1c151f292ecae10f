<%@ WebService Language="C#" CodeBehind="WordsegmentationWebservice.asmx.cs" Class="MongoDBWebService.WordsegmentationWebservice" %>
