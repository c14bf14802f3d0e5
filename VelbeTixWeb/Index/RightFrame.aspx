<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Index_RightFrame" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>欢迎</title>
    <style type="text/css">body { font-size:12px; } td { padding:2px 8px; }</style>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="Label1" runat="server" Text="欢迎使用 VelbeTix 酒店管理系统" /></h3>
    <p>用户：<asp:Label ID="lbUserNo" runat="server" />　<asp:Label ID="lbUserStatus" runat="server" /><asp:Label ID="lblManage" runat="server" /></p>
    <table>
        <tr><td>操作系统</td><td><asp:Label ID="lbOperat" runat="server" /></td><td>CPU 数</td><td><asp:Label ID="lbCpuNum" runat="server" /></td></tr>
        <tr><td>CPU 类型</td><td><asp:Label ID="lbCpuType" runat="server" /></td><td>内存</td><td><asp:Label ID="lbMemory" runat="server" /></td></tr>
        <tr><td>Web 服务器</td><td><asp:Label ID="lbIISVer" runat="server" /></td><td>服务器名</td><td><asp:Label ID="lbServerName" runat="server" /></td></tr>
        <tr><td>服务器 IP</td><td><asp:Label ID="lbIp" runat="server" /></td><td>.NET 版本</td><td><asp:Label ID="lbAspnetVer" runat="server" /></td></tr>
        <tr><td>当前时间</td><td><asp:Label ID="lbCurrentTime" runat="server" /></td><td>脚本超时</td><td><asp:Label ID="lbTimeOut" runat="server" /></td></tr>
        <tr><td>开机运行</td><td><asp:Label ID="lbServerLastStartToNow" runat="server" /></td><td>最大工作线程</td><td><asp:Label ID="lbMaxWorkerThreads" runat="server" /></td></tr>
        <tr><td>可用工作线程</td><td><asp:Label ID="lbAvailableWorkerThreads" runat="server" /></td><td>.NET 占用内存</td><td><asp:Label ID="lbMemoryNet" runat="server" /></td></tr>
        <tr><td>.NET 占用 CPU</td><td><asp:Label ID="lbCpuNet" runat="server" /></td><td></td><td></td></tr>
    </table>
    </form>
</body>
</html>
