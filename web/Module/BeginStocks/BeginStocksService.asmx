<%@ WebService Language="C#" Class="BeginStocksService" %>
