<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_ReassignedRejected_ReassignedRejected" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 驳回改派申请</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="form1" runat="server">
<h1>驳回改派申请</h1>
<p>标题：<asp:Literal ID="litTitle" runat="server" /></p>
<p>优先级：<asp:Literal ID="litPriority" runat="server" /></p>
<p>状态：<asp:Literal ID="litSate" runat="server" /></p>
<p>联系人：<asp:Literal ID="litName" runat="server" /></p>
<p>联系电话：<asp:Literal ID="litPhone" runat="server" /></p>
<p>地址：<asp:Literal ID="litAddress" runat="server" /></p>
<p>详细描述：<asp:Literal ID="litDetails" runat="server" /></p>
<p>照片：<asp:Repeater ID="rptPhoto" runat="server"><ItemTemplate><img src="/<%# Eval("rp_path") %>" alt="" width="200" /> </ItemTemplate></asp:Repeater></p>
<p>负责人：<asp:TextBox ID="txtName" runat="server" ReadOnly="true" /></p>
<p>改派原因：<asp:Literal ID="litWhy" runat="server" /></p>
<p>驳回理由：<asp:TextBox ID="txtWhy" runat="server" TextMode="MultiLine" />
<asp:RequiredFieldValidator ID="rfvLeader" runat="server" ControlToValidate="txtWhy" ErrorMessage="请填写驳回理由" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="驳回" OnClick="btnSubmit_Click" /></p>
</form>
</body>
</html>
