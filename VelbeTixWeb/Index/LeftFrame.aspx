<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.LeftFrame" %>
<%@ Register TagPrefix="velbetix" Namespace="VelbeTix.Web.Controls" Assembly="VelbeTix.Web.Controls" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>菜单</title>
    <style type="text/css">
        body { margin:4px; font-size:12px; }
        .TreeView ul { list-style:none; padding-left:14px; margin:2px 0; }
        .TreeView a { text-decoration:none; color:#123; line-height:20px; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <velbetix:TreeViewLvUpper ID="TreeViewLvUpper1" runat="server" />
    </form>
</body>
</html>
