<%@ WebService Language="C#" CodeBehind="OrderService.asmx.cs" Class="OrderService" %>
