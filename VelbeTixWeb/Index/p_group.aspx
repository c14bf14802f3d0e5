<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._p_group" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>用户组权限</title>
    <script type="text/javascript">
        // 请求 p_server.aspx, 回调得到返回的文本
        function req(params, cb) {
            var xhr = new XMLHttpRequest(), s = [];
            for (var k in params) s.push(k + '=' + encodeURIComponent(params[k]));
            xhr.onload = function () { cb(xhr.responseText); };
            xhr.open('POST', 'p_server.aspx', true);
            xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
            xhr.send(s.join('&'));
        }
        // 选中的值, 以逗号结尾
        function values(name) {
            var a = document.getElementsByName(name), s = '';
            for (var i = 0; i < a.length; i++) if (a[i].checked) s += a[i].value + ',';
            return s;
        }
        // 权限树: 选中时连同上级, 下级随之选中或取消
        function chk(el) {
            var box = el;
            if (el.name == 'IsAdmin') {
                if (!el.checked) return;
                box = document.getElementById('P' + el.value);
                box.checked = true;
            }
            down(box.value, box.checked);
            if (box.checked) up(box);
        }
        function down(id, on) {
            var a = document.getElementsByName('P');
            for (var i = 0; i < a.length; i++) if (a[i].getAttribute('parentid') == id) { a[i].checked = on; down(a[i].value, on); }
        }
        function up(box) {
            var p = document.getElementById('P' + box.getAttribute('parentid'));
            if (p) { p.checked = true; up(p); }
        }
        function ktd(el) {
            var k = document.getElementById('K' + el.getAttribute('value'));
            k.style.display = k.style.display == 'none' ? '' : 'none';
        }
        function Field(id) {
            var u = document.getElementById('ul' + id), show = u.style.visibility == 'hidden';
            u.style.visibility = show ? 'visible' : 'hidden';
            u.style.height = show ? 'auto' : '0px';
        }
        function isAdminClick(el) {
            el.parentNode.style.border = el.checked ? '1px red solid' : '1px #CCCCCC solid';
            el.parentNode.style.backgroundColor = el.checked ? '#FFF0F0' : '#DDDDDD';
        }

        var groupId = '';
        function loadGroups() {
            req({ action: 'getgrouplist' }, function (t) {
                var rows = JSON.parse(t), box = document.getElementById('groups');
                box.innerHTML = '';
                for (var i = 0; i < rows.length; i++) {
                    var a = document.createElement('a'), d = document.createElement('div');
                    a.href = 'javascript:void(0)';
                    a.appendChild(document.createTextNode(rows[i].GroupName_S));
                    a.onclick = pick(rows[i]);
                    d.appendChild(a);
                    box.appendChild(d);
                }
            });
        }
        function pick(row) {
            return function () {
                groupId = row.GroupId_S;
                document.getElementById('current').innerHTML = '';
                document.getElementById('current').appendChild(document.createTextNode(row.GroupName_S));
                req({ action: 'getgrouplist', groupid: groupId }, function (t) { document.getElementById('tree').innerHTML = t; });
            };
        }
        function save() {
            if (groupId === '') { alert('请选择用户组!'); return; }
            req({ action: 'savegroup', info: 'modify', groupid: groupId + ',', data: values('P') }, function (t) {
                alert(t == 'success' ? '保存成功!' : '很抱歉!保存失败!');
            });
        }
    </script>
</head>
<body onload="loadGroups()">
    <form id="form1" runat="server">
    <table width="100%">
        <tr>
            <td valign="top" width="160"><b>用户组</b><div id="groups"></div></td>
            <td valign="top">
                <div>当前用户组: <b id="current">(请选择)</b> <input type="button" value="保存" onclick="save()" /></div>
                <div id="tree"></div>
            </td>
        </tr>
    </table>
    </form>
</body>
</html>
