<%@ WebService Language="C#" Class="CashSalesService" %>
