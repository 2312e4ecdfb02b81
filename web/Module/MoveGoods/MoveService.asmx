<%@ WebService Language="C#" Class="MoveService" %>
