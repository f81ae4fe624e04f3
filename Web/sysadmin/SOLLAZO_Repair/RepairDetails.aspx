<%@ Page Language="C#" Inherits="sysadmin_RepairDetails" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 报修详情</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>报修详情</h1>
<p><asp:HyperLink ID="hlrepairAssigned" runat="server" Visible="false" Text="指派负责人" />
<asp:HyperLink ID="hlsetState" runat="server" Visible="false" Text="设置状态" />
<asp:HyperLink ID="hlcostCreate" runat="server" Visible="false" Text="录入维修费用" /></p>
<p>标题：<asp:Literal ID="litTitle" runat="server" /></p>
<p>优先级：<asp:Literal ID="litPriority" runat="server" /></p>
<p>联系人：<asp:Literal ID="litlinkMan" runat="server" /></p>
<p>联系电话：<asp:Literal ID="litphone" runat="server" /></p>
<p>地址：<asp:Literal ID="litaddress" runat="server" /></p>
<p>详细描述：<asp:Literal ID="litDetails" runat="server" /></p>
<p>照片：<asp:Repeater ID="rptPhoto" runat="server"><ItemTemplate><img src="/<%# Eval("rp_path") %>" alt="" width="200" /> </ItemTemplate></asp:Repeater></p>
<p>负责人：<asp:Literal ID="litLeader" runat="server" /></p>
<h2>报修进度</h2>
<table border="1">
<tr><th>进度</th><th>说明</th><th>时间</th></tr>
<asp:Repeater ID="rptProcess" runat="server"><ItemTemplate>
<tr><td><%# Eval("p_process") %></td><td><%# Eval("p_discription") %></td><td><%# Eval("p_cdate") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<h2>维修费用</h2>
<table border="1">
<tr><th>类别</th><th>金额</th><th>明细</th><th>说明</th><th>时间</th></tr>
<asp:Repeater ID="rptCost" runat="server"><ItemTemplate>
<tr><td><%# Repair_BLL.SOLLAZO_Cost_BLL.GetCostClassName((int)Eval("c_class")) %></td><td><%# Eval("c_amounts") %></td><td><%# Eval("c_details") %></td><td><%# Eval("c_info") %></td><td><%# Eval("c_cdate") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>合计：<%= sumAmount %></p>
<h2>改派记录</h2>
<table border="1">
<tr><th>负责人</th><th>状态</th><th>原因</th><th>时间</th></tr>
<asp:Repeater ID="rptReassigned" runat="server"><ItemTemplate>
<tr><td><%# Eval("l_name") %></td><td><%# Repair_BLL.SOLLAZO_Reassigned_BLL.GetStateHtmlLabel((int)Eval("rd_state")) %></td><td><%# Eval("rd_why") %></td><td><%# Eval("rd_cdate") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<h2>用户评价</h2>
<p><asp:Literal ID="litEvaluation" runat="server" /></p>
<p>速度：<asp:HiddenField ID="hfSpeed" runat="server" /><%= hfSpeed.Value %>
态度：<asp:HiddenField ID="hfAttitude" runat="server" /><%= hfAttitude.Value %>
质量：<asp:HiddenField ID="hfQuality" runat="server" /><%= hfQuality.Value %></p>
</body>
</html>
