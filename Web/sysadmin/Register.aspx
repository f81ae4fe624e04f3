<%@ Page Language="C#" Inherits="Project25175.Register" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 申请授权</title>
<script>function ChangeMsgClass(c) { document.getElementById("LabMsg").className = c; }</script></head>
<body>
<form id="Form1" runat="server">
<h1>申请授权</h1>
<p><asp:Label ID="LabMsg" runat="server" /></p>
<asp:Panel ID="Panel1" runat="server">
<p>管理员账号：<asp:TextBox ID="TxtUser" runat="server" /></p>
<p>管理员密码：<asp:TextBox ID="TxtPassword" runat="server" TextMode="Password" /></p>
<p>单位名称：<asp:TextBox ID="TxtCustName" runat="server" /></p>
<p>系统域名：<asp:TextBox ID="TxtDomainName" runat="server" /></p>
<p>联系人：<asp:TextBox ID="TxtContacts" runat="server" /></p>
<p>QQ：<asp:TextBox ID="TxtQQ" runat="server" /></p>
<p>电话：<asp:TextBox ID="TxtTelePhone" runat="server" /></p>
<p>邮箱：<asp:TextBox ID="TxtEmail" runat="server" /></p>
<p>IP：<asp:TextBox ID="TxtIPName" runat="server" /></p>
<p>MAC：<asp:TextBox ID="TxtMAC" runat="server" /></p>
<p><asp:Button ID="btnAdd" runat="server" Text="申请授权" OnClick="btnAdd_Click" /></p>
</asp:Panel>
<asp:Panel ID="Panel2" runat="server"><asp:Label ID="LabInfo" runat="server" /></asp:Panel>
<asp:Panel ID="Panel3" runat="server"><asp:Label ID="LabError" runat="server" /></asp:Panel>
<p><a href="/sysadmin/Login.aspx">返回登录</a></p>
</form>
</body>
</html>
