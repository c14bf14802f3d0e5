<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Manage.Ralnevik_ShortMessage" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>短消息</title></head>
<body>
    <form id="form1" runat="server">
    <h3>短消息</h3>
    </form>
</body>
</html>
