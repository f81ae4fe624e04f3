<%@ Page Language="C#" Inherits="sysadmin_Reset" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 重置管理员密码</title></head>
<body>
<form id="from1" runat="server">
<h1>重置管理员密码</h1>
<p>管理员帐号：<asp:TextBox ID="txtUsername" runat="server" /></p>
<p>问题答案：<asp:TextBox ID="txtPassword2" runat="server" /></p>
<p>验证码：<asp:TextBox ID="txtValid" runat="server" /> <img src="/sysadmin/ValidCode.aspx" alt="验证码" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="重置密码" OnClick="btnSubmit_Click" /></p>
<p><a href="/sysadmin/Login.aspx">返回登录</a></p>
</form>
</body>
</html>
