<%@ Page Language="C#" Inherits="sysadmin_RepairAssigned" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 指派负责人</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="form1" runat="server">
<h1>指派负责人</h1>
<p>标题：<asp:Literal ID="litTitle" runat="server" /></p>
<p>优先级：<asp:Literal ID="litPriority" runat="server" /></p>
<p>联系人：<asp:Literal ID="litName" runat="server" /></p>
<p>联系电话：<asp:Literal ID="litPhone" runat="server" /></p>
<p>地址：<asp:Literal ID="litAddress" runat="server" /></p>
<p>详细描述：<asp:Literal ID="litDetails" runat="server" /></p>
<p>照片：<asp:Repeater ID="rptPhoto" runat="server"><ItemTemplate><img src="/<%# Eval("rp_path") %>" alt="" width="200" /> </ItemTemplate></asp:Repeater></p>
<p>负责人：<asp:Literal ID="litLeader" runat="server" /></p>
<p>指派给：<select onchange="document.getElementById('hfLeader').value=this.value"><option value="">请选择负责人</option>
<% foreach (System.Data.DataRow row in new Repair_BLL.SOLLAZO_Leader_BLL().GetAutoComplete("").Rows) { %><option value="<%= row["l_id"] %>"><%= row["l_number"] %> <%= row["l_name"] %></option><% } %>
</select><asp:HiddenField ID="hfLeader" runat="server" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="指派" OnClick="btnSubmit_Click" /></p>
</form>
</body>
</html>
