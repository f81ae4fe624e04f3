<%@ Page Language="C#" Inherits="Order_admin_index_LeaderLogin" %>
<%@ Register Src="~/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 维修负责人登录</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<form id="from1" runat="server">
<h1>维修负责人登录</h1>
<p>用户名：<asp:TextBox ID="txtUser" runat="server" />
<asp:RequiredFieldValidator ID="rfvtxtUser" runat="server" ControlToValidate="txtUser" ErrorMessage="请填写用户名" EnableClientScript="false" /></p>
<p>密码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvtxtPass" runat="server" ControlToValidate="txtPass" ErrorMessage="请填写密码" EnableClientScript="false" /></p>
<p>验证码：<asp:TextBox ID="txtValid" runat="server" /> <img src="/ValidCode.aspx" alt="验证码" />
<asp:RequiredFieldValidator ID="rfvPass" runat="server" ControlToValidate="txtValid" ErrorMessage="请填写验证码" EnableClientScript="false" /></p>
<p><asp:CheckBox ID="cbSaveLoginInfo" runat="server" Text="记住用户名" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /></p>
<p><asp:Image ID="imgRcode" runat="server" AlternateText="二维码" /></p>
<p><a href="/Default.aspx">报修用户登录</a></p>
</form>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
