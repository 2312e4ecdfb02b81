<%@ WebService Language="C#" Class="CheckGoodsService" %>
