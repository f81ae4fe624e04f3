<%@ Page Language="C#" Inherits="Leader_UpdatePass" %>
<%@ Register Src="~/Leader/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<%@ Register Src="~/Leader/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 修改用户名和密码</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="createNote" runat="server">
<h1>修改用户名和密码</h1>
<p>原用户名：<asp:TextBox ID="txtUser" runat="server" /></p>
<p>原密码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
<p>新用户名：<asp:TextBox ID="txtNewUser" runat="server" /></p>
<p>新密码：<asp:TextBox ID="txtNewPass" runat="server" TextMode="Password" /></p>
<p>确认新密码：<asp:TextBox ID="txtNewPass2" runat="server" TextMode="Password" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter" runat="server" />
</body>
</html>
