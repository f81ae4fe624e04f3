<%@ Page Language="C#" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 用户登录</title></head>
<body>
<form id="form1" runat="server">
<h1>报修用户登录</h1>
<p>用户名：<asp:TextBox ID="txtUser" runat="server" /></p>
<p>密码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
<p>验证码：<asp:TextBox ID="txtValid" runat="server" /> <img src="/ValidCode.aspx" alt="验证码" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /></p>
<p><a href="/Register.aspx">注册新用户</a> | <a href="/LeaderLogin.aspx">维修负责人登录</a></p>
</form>
</body>
</html>
