<%@ WebService Language="C#" Class="CashSalesReturnService" %>
