<%@ Page Language="C#" MasterPageFile="~/MasterPage.master" AutoEventWireup="true" CodeBehind="SystemBackup.aspx.cs" Inherits="Module_SysMaintenance_SystemBackup" Title="系统备份" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p>系统备份</p>
</asp:Content>
