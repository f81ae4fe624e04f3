<%@ Page Language="C#" Inherits="user_UpdatePass" %>
<%@ Register Src="~/user/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 修改密码</title></head>
<body>
<uc:MyHeader ID="MainHeader1" runat="server" />
<form id="createNote" runat="server">
<h1>修改用户名和密码</h1>
<p>原用户名：<asp:TextBox ID="txtUser" runat="server" />
<asp:RequiredFieldValidator ID="rfvr_title" runat="server" ControlToValidate="txtUser" ErrorMessage="请填写原用户名" EnableClientScript="false" /></p>
<p>原密码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvPass" runat="server" ControlToValidate="txtPass" ErrorMessage="请填写原密码" EnableClientScript="false" /></p>
<p>新用户名：<asp:TextBox ID="txtNewUser" runat="server" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtNewUser" ErrorMessage="请填写新用户名" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="revu_user" runat="server" ControlToValidate="txtNewUser" ValidationExpression="\w+" ErrorMessage="用户名只能是字母、数字或下划线" EnableClientScript="false" /></p>
<p>新密码：<asp:TextBox ID="txtNewPass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfvr_linkMan" runat="server" ControlToValidate="txtNewPass" ErrorMessage="请填写新密码" EnableClientScript="false" /></p>
<p>确认新密码：<asp:TextBox ID="txtNewPass2" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="rfNewPass2" runat="server" ControlToValidate="txtNewPass2" ErrorMessage="请再次填写新密码" EnableClientScript="false" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="修改" OnClick="btnSubmit_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter" runat="server" />
</body>
</html>
