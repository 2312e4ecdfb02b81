<%@ WebService Language="C#" Class="PurchaseReturnService" %>
