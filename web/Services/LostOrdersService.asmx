<%@ WebService Language="C#" Class="LostOrdersService" %>
