<%@ Page Language="C#" Inherits="sysadmin_LeaderCreate" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 添加负责人</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="form1" runat="server">
<h1>添加负责人</h1>
<p>编号：<asp:TextBox ID="txtl_number" runat="server" /></p>
<p>姓名：<asp:TextBox ID="txtl_name" runat="server" /></p>
<p>性别：<asp:RadioButton ID="rbNan" runat="server" GroupName="sex" Text="男" Checked="true" /> <asp:RadioButton ID="rbNv" runat="server" GroupName="sex" Text="女" /></p>
<p>出生日期：<asp:TextBox ID="txtl_beginDate" runat="server" /></p>
<p>用户名：<asp:TextBox ID="txtl_user" runat="server" /></p>
<p>密码：<asp:TextBox ID="txtl_pass" runat="server" /></p>
<p>手机号码：<asp:TextBox ID="txtl_phone" runat="server" /></p>
<p>身份证号码：<asp:TextBox ID="txtl_idNumber" runat="server" /></p>
<p>所在地址：<asp:TextBox ID="txtl_address" runat="server" /></p>
<p>电子邮箱：<asp:TextBox ID="txtl_email" runat="server" /></p>
<p>专长：<asp:TextBox ID="txtl_specialty" runat="server" /></p>
<p>备注：<asp:TextBox ID="txtl_note" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
</form>
</body>
</html>
