<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Index1" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>VelbeTix 酒店管理系统</title>
    <style type="text/css">
        html, body, form { margin:0; height:100%; font-size:12px; }
        #top { height:50px; background:#dde8f4; padding:4px 10px; box-sizing:border-box; }
        #left { position:absolute; top:50px; bottom:0; left:0; width:200px; height:calc(100% - 50px); border:0; border-right:1px solid #9ab; }
        #navigation { position:absolute; top:50px; left:201px; right:0; height:24px; line-height:24px; padding-left:6px; background:#f2f6fa; }
        #main { position:absolute; top:74px; bottom:0; left:201px; width:calc(100% - 201px); height:calc(100% - 74px); border:0; }
    </style>
    <script type="text/javascript">
        // 打开菜单页并更新导航栏
        function navigationcall(id) {
            Tree.GetCategoryById(id, function (rows) {
                if (rows && rows.length > 0 && rows[0].PerPage) {
                    document.getElementById('main').src = (rows[0].PerPageSite || '') + rows[0].PerPage;
                }
            });
            Tree.GetNavigation(id, function (html) {
                document.getElementById('navigation').innerHTML = html;
            });
        }
        function refreshTime() {
            var xhr = new XMLHttpRequest();
            xhr.onload = function () { if (xhr.status == 200) document.getElementById('HHmm').innerHTML = xhr.responseText; };
            xhr.open('GET', 'time.aspx', true);
            xhr.send();
        }
        setInterval(refreshTime, 60000);
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <div id="top">
        <b style="font-size:16px">VelbeTix 酒店管理系统</b>　
        <span id="date"><%= yyyyMMdd %><%= Week %><%= CDate %></span> <span id="HHmm"><%= HHmm %></span>　
        用户：<span id="user"><%= lblUserNo %></span>　<a href="Exit.aspx" target="_top">安全退出</a>
    </div>
    <iframe id="left" name="left" src="LeftFrame.aspx"></iframe>
    <div id="navigation">当前您所在位置 &gt; </div>
    <iframe id="main" name="main" src="RightFrame.aspx"></iframe>
    </form>
</body>
</html>
