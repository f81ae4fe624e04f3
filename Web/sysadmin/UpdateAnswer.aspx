<%@ Page Language="C#" Inherits="sysadmin_UpdateAnswer" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 修改密码问题答案</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="from1" runat="server">
<h1>修改密码问题答案</h1>
<p>原答案：<asp:TextBox ID="txtPass" runat="server" /></p>
<p>新答案：<asp:TextBox ID="txtNewPass" runat="server" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
</form>
</body>
</html>
