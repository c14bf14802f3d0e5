<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Index_Download" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>下载文件</title></head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
