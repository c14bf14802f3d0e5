<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._Web_File_Recycle_View" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>文件回收站</title>
</head>
<body>
    <form id="form1" runat="server">
    <h3><asp:Label ID="lblView" runat="server" Text="查看文件" /></h3>
    <table>
        <tr><td><asp:Label ID="lblA_FileName" runat="server" Text="文件名称" /></td><td><asp:Label ID="txtA_FileName" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblA_FileSize" runat="server" Text="文件大小" /></td><td><asp:Label ID="txtA_FileSize" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblA_FilePath" runat="server" Text="文件" /></td><td><asp:Label ID="txtA_FilePath" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblA_FileAddDate" runat="server" Text="回收日期" /></td><td><asp:Label ID="txtA_FileAddDate" runat="server" /></td></tr>
    </table>
    <table id="OperateButton" runat="server">
        <tr><td><asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" /></td></tr>
    </table>
    </form>
</body>
</html>
