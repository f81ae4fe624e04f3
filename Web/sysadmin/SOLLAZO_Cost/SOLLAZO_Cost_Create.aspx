<%@ Page Language="C#" Inherits="Leader_SOLLAZO_Cost_SOLLAZO_Cost_Create" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 录入维修费用</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>录入维修费用</h1>
<p>标题：<asp:Literal ID="litTitle" runat="server" /></p>
<p>优先级：<asp:Literal ID="litPriority" runat="server" /></p>
<p>联系人：<asp:Literal ID="litlinkMan" runat="server" /></p>
<p>联系电话：<asp:Literal ID="litphone" runat="server" /></p>
<p>地址：<asp:Literal ID="litaddress" runat="server" /></p>
<p>详细描述：<asp:Literal ID="litDetails" runat="server" /></p>
<p>照片：<asp:Repeater ID="rptPhoto" runat="server"><ItemTemplate><img src="/<%# Eval("rp_path") %>" alt="" width="200" /> </ItemTemplate></asp:Repeater></p>
<p>负责人：<asp:Literal ID="litLeader" runat="server" /></p>
<h2>已录入费用</h2>
<table border="1">
<tr><th>类别</th><th>金额</th><th>明细</th><th>说明</th><th>时间</th></tr>
<asp:Repeater ID="rptCost" runat="server"><ItemTemplate>
<tr><td><%# Repair_BLL.SOLLAZO_Cost_BLL.GetCostClassName((int)Eval("c_class")) %></td><td><%# Eval("c_amounts") %></td><td><%# Eval("c_details") %></td><td><%# Eval("c_info") %></td><td><%# Eval("c_cdate") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>合计：<%= sumAmount %></p>
<h2>录入费用</h2>
<form method="post" action="SOLLAZO_Cost_Create.aspx">
<input type="hidden" name="key" value="<%= key %>" />
<table border="1">
<tr><th>行</th><th>类别</th><th>金额</th><th>明细</th><th>说明</th></tr>
<tr><td>1</td><td><select name="class1"><option value="1">人工费用</option><option value="0">材料费用</option><option value="-1">其他费用</option></select></td><td><input type="text" name="amounts1" /></td><td><input type="text" name="details1" /></td><td><input type="text" name="info1" /></td></tr>
<tr><td>2</td><td><select name="class2"><option value="1">人工费用</option><option value="0">材料费用</option><option value="-1">其他费用</option></select></td><td><input type="text" name="amounts2" /></td><td><input type="text" name="details2" /></td><td><input type="text" name="info2" /></td></tr>
</table>
<p>保存：<select name="itemIndex"><option value="1">第1行</option><option value="1,2">第1、2行</option></select> <input type="submit" value="保存" /></p>
</form>
<p><a href="/sysadmin/SOLLAZO_Repair/RepairDetails.aspx?id=<%= key %>">返回报修详情</a></p>
</body>
</html>
