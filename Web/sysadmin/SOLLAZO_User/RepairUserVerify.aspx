<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_User_RepairUserVerify" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 用户审核</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="verify" runat="server">
<h1>用户审核</h1>
<p>姓名：<asp:Literal ID="litName" runat="server" /></p>
<p>性别：<asp:Literal ID="litSex" runat="server" /></p>
<p>出生日期：<asp:Literal ID="litDate" runat="server" /></p>
<p>手机号码：<asp:Literal ID="litPhone" runat="server" /></p>
<p>电子邮箱：<asp:Literal ID="litEmail" runat="server" /></p>
<p>身份证号码：<asp:Literal ID="litIDNumber" runat="server" /></p>
<p>所在地址：<asp:Literal ID="litAddress" runat="server" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="审核通过" OnClick="btnSubmit_Click" />
<asp:Button ID="btnNotSubmit" runat="server" Text="审核不通过" OnClick="btnNotSubmit_Click" /></p>
</form>
</body>
</html>
