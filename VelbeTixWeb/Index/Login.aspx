<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Index_Login" %>
<%@ Register TagPrefix="anthem" Namespace="Anthem" Assembly="Anthem" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>VelbeTix 酒店管理系统 - 登录</title>
    <script type="text/javascript">
        // 登录失败后显示验证码, 之后必须输入
        function errorTip() {
            document.getElementById('auth').value = '1';
            document.getElementById('codeRow').style.display = '';
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <table style="margin:80px auto;">
        <tr><td colspan="2"><h2>VelbeTix 酒店管理系统</h2></td></tr>
        <tr><td>用户名：</td><td><anthem:TextBox ID="txtUserNo" runat="server" /></td></tr>
        <tr><td>密　码：</td><td><anthem:TextBox ID="txtUserPwd" runat="server" TextMode="Password" /></td></tr>
        <tr id="codeRow" style="display:none"><td>验证码：</td><td><anthem:TextBox ID="txtUserCode" runat="server" Width="60" />
            <img src="ImgCode.aspx" alt="验证码" onclick="this.src='ImgCode.aspx?'+new Date().getTime()" style="cursor:pointer;vertical-align:middle" /></td></tr>
        <tr><td></td><td><anthem:HiddenField ID="auth" runat="server" /><anthem:Button ID="btnLogin" runat="server" Text="登 录" OnClick="btnLogin_Click" /></td></tr>
    </table>
    <script type="text/javascript">if (document.getElementById('auth').value != '') errorTip();</script>
    </form>
</body>
</html>
