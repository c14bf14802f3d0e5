<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Custom_FileNotFound" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>页面不存在</title></head>
<body>
    <form id="form1" runat="server">
    <h3>很抱歉！您访问的页面不存在。</h3>
    <p><a href="Index/Login.aspx">返回首页</a></p>
    </form>
</body>
</html>
