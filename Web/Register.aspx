<%@ Page Language="C#" Inherits="Register" %>
<%@ Register Src="~/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 用户注册</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<form id="from1" runat="server">
<h1>用户注册</h1>
<div><asp:Literal ID="litRegister" runat="server" /></div>
<p>姓名：<asp:TextBox ID="txtu_name" runat="server" />
<asp:RequiredFieldValidator ID="rfvu_name" runat="server" ControlToValidate="txtu_name" ErrorMessage="请填写姓名" EnableClientScript="false" /></p>
<p>用户名：<asp:TextBox ID="txtu_user" runat="server" />
<asp:RequiredFieldValidator ID="rfvu_user" runat="server" ControlToValidate="txtu_user" ErrorMessage="请填写用户名" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="revu_user" runat="server" ControlToValidate="txtu_user" ValidationExpression="\w+" ErrorMessage="用户名只能是字母、数字或下划线" EnableClientScript="false" /></p>
<p>密码：<asp:TextBox ID="txtu_pass" runat="server" TextMode="Password" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtu_pass" ErrorMessage="请填写密码" EnableClientScript="false" /></p>
<p>确认密码：<asp:TextBox ID="txtu_pass2" runat="server" TextMode="Password" />
<asp:CompareValidator ID="rfvu_pass2" runat="server" ControlToValidate="txtu_pass2" ControlToCompare="txtu_pass" ErrorMessage="两次密码不一致" EnableClientScript="false" /></p>
<p>性别：<asp:RadioButton ID="txtu_nan" runat="server" GroupName="sex" Text="男" Checked="true" /> <asp:RadioButton ID="txtu_nv" runat="server" GroupName="sex" Text="女" /></p>
<p>入职日期：<asp:TextBox ID="txtu_beiginDate" runat="server" />
<asp:RequiredFieldValidator ID="rfvu_beiginDate" runat="server" ControlToValidate="txtu_beiginDate" ErrorMessage="请填写日期" EnableClientScript="false" /></p>
<p>手机号码：<asp:TextBox ID="txtu_phone" runat="server" />
<asp:RequiredFieldValidator ID="rfvu_phone" runat="server" ControlToValidate="txtu_phone" ErrorMessage="请填写手机号码" EnableClientScript="false" /></p>
<p>电子邮箱：<asp:TextBox ID="txtu_email" runat="server" />
<asp:RequiredFieldValidator ID="rfvu_email" runat="server" ControlToValidate="txtu_email" ErrorMessage="请填写电子邮箱" EnableClientScript="false" />
<asp:RegularExpressionValidator ID="revu_email" runat="server" ControlToValidate="txtu_email" ValidationExpression="\S+@\S+" ErrorMessage="邮箱格式不正确" EnableClientScript="false" /></p>
<p>身份证号码：<asp:TextBox ID="txtu_idNumber" runat="server" /></p>
<p>所在地址：<asp:TextBox ID="txtu_address" runat="server" /></p>
<p><asp:Button ID="btn_Submit" runat="server" Text="注册" OnClick="btnSubmit_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
