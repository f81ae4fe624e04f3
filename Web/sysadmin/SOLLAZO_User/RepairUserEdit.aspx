<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_User_RepairUserEdit" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 编辑用户</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="form1" runat="server">
<h1>编辑用户</h1>
<p>姓名：<asp:TextBox ID="txtu_name" runat="server" /></p>
<p>性别：<asp:RadioButton ID="txtu_nan" runat="server" GroupName="sex" Text="男" /> <asp:RadioButton ID="txtu_nv" runat="server" GroupName="sex" Text="女" /></p>
<p>出生日期：<asp:TextBox ID="txtu_beiginDate" runat="server" /></p>
<p>用户名：<asp:TextBox ID="txtu_user" runat="server" /></p>
<p>密码（不修改请留空）：<asp:TextBox ID="txtu_pass" runat="server" TextMode="Password" /></p>
<p>手机号码：<asp:TextBox ID="txtu_phone" runat="server" /></p>
<p>电子邮箱：<asp:TextBox ID="txtu_email" runat="server" /></p>
<p>身份证号码：<asp:TextBox ID="txtu_idNumber" runat="server" /></p>
<p>所在地址：<asp:TextBox ID="txtu_address" runat="server" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
</form>
</body>
</html>
