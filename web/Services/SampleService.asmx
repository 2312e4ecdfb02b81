<%@ WebService Language="C#" Class="SampleService" %>
