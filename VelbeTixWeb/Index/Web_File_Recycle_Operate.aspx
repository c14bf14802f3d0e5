<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Web_File_Recycle_Operate" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>文件回收站</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:HiddenField ID="HFFileId" runat="server" />
    <h3><asp:Label ID="lblInsert" runat="server" Text="添加文件" /><asp:Label ID="lblUpdate" runat="server" Text="修改文件" /></h3>
    <table>
        <tr><td><asp:Label ID="lblFileName" runat="server" Text="文件名称" /></td><td><asp:TextBox ID="txtFileName" runat="server" MaxLength="50" /></td></tr>
        <tr><td><asp:Label ID="lblFileSize" runat="server" Text="文件大小" /></td><td><asp:TextBox ID="txtFileSize" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFilePath" runat="server" Text="文件" /></td><td><asp:FileUpload ID="FileUpload_FilePath" runat="server" /> <asp:Label ID="lblFilePath_File" runat="server" /></td></tr>
        <tr><td><asp:Label ID="lblFileAddDate" runat="server" Text="回收日期" /></td><td><asp:TextBox ID="txtFileAddDate" runat="server" /></td></tr>
    </table>
    <table id="OperateButton" runat="server">
        <tr><td>
            <asp:Button ID="btnInsert" runat="server" Text="添加" OnClick="btnInsert_Click" />
            <asp:Button ID="btnUpdate" runat="server" Text="修改" OnClick="btnUpdate_Click" />
            <asp:Button ID="btnClose" runat="server" Text="关闭" OnClick="btnClose_Click" />
        </td></tr>
    </table>
    </form>
</body>
</html>
