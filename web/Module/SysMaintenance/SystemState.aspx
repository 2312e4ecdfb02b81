<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="SystemState.aspx.cs" Inherits="Module_SysMaintenance_SystemState" Title="系统状态" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <table class="list">
        <tr><td>服务器已运行：</td><td><%= GetServerRunTime() %></td></tr>
    </table>
</asp:Content>
