<%@ Page Language="C#" Inherits="Order_admin_index_Login" %>
<%@ Register Src="~/Leader/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 维修负责人登录</title></head>
<body>
<form id="Form1" runat="server">
<h1>维修负责人登录</h1>
<p>用户名：<asp:TextBox ID="txtUsername" runat="server" /></p>
<p>密码：<asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></p>
<p>验证码：<asp:TextBox ID="txtValid" runat="server" /> <img src="/ValidCode.aspx" alt="验证码" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnLogin_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter" runat="server" />
</body>
</html>
