<%@ WebService Language="C#" Class="OverOrdersService" %>
