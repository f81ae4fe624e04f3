<%@ Page Language="C#" Inherits="sysadmin_Login" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 系统管理员登录</title></head>
<body>
<form id="from1" runat="server">
<h1>系统管理员登录</h1>
<p>用户名：<asp:TextBox ID="txtUsername" runat="server" /></p>
<p>密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
<p>验证码：<asp:TextBox ID="txtValid" runat="server" /> <img src="/sysadmin/ValidCode.aspx" alt="验证码" /></p>
<p><asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" /></p>
<p><a href="/sysadmin/Reset.aspx">忘记密码</a> | <a href="/sysadmin/Register.aspx">申请授权</a></p>
</form>
</body>
</html>
