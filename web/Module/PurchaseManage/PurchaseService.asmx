<%@ WebService Language="C#" Class="PurchaseService" %>
