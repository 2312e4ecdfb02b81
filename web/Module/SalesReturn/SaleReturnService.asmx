<%@ WebService Language="C#" Class="SaleReturnService" %>
