<%@ Page Language="C#" Inherits="RepairPerson_Default" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 我的报修</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<h1>我的报修</h1>
<p><a href="Default.aspx">全部</a>
| <a href="Default.aspx?state=-1">未指派</a> (<asp:Literal ID="litstate_1" runat="server" />)
| <a href="Default.aspx?state=0">待处理</a> (<asp:Literal ID="litstate0" runat="server" />)
| <a href="Default.aspx?state=1">处理中</a> (<asp:Literal ID="litstate1" runat="server" />)
| <a href="Default.aspx?state=2">申请驳回</a> (<asp:Literal ID="litstate2" runat="server" />)
| <a href="Default.aspx?state=3">维修完成(未评价)</a> (<asp:Literal ID="litstate3" runat="server" />)
| <a href="Default.aspx?state=4">维修完成(已评价)</a> (<asp:Literal ID="litstate4" runat="server" />)
| <a href="Default.aspx?state=-2">申请改派</a> (<asp:Literal ID="litstate_2" runat="server" />)<asp:Literal ID="litstate" runat="server" /></p>
<form method="get" action="Default.aspx">标题：<input type="text" name="title" /> <input type="hidden" name="state" value="<%= state %>" /> <input type="submit" value="查询" /></form>
<table border="1">
<tr><th>编号</th><th>标题</th><th>紧急程度</th><th>维修负责人</th><th>状态</th><th>报修时间</th><th>操作</th></tr>
<asp:Repeater ID="rptRepair" runat="server" OnItemDataBound="rptRepair_ItemDataBound">
<ItemTemplate><tr><td><%# Eval("r_index") %></td><td><a href="RepairDetails.aspx?id=<%# Eval("id") %>"><%# Eval("r_title") %></a></td>
<td><%# Repair_BLL.SOLLAZO_Repair_BLL.GetPriorityHtmlLabel((int)Eval("r_priority")) %></td><td><%# Eval("l_name") %></td>
<td><%# Repair_BLL.SOLLAZO_Repair_BLL.GetRepairStateHtmlLabel((int)Eval("r_state")) %></td><td><%# Eval("r_cdate") %></td>
<td><asp:Literal ID="litEvaluation" runat="server" /></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<div><asp:Literal ID="litPage" runat="server" /></div>
<h2>近30天报修（按紧急程度，各状态占比 %）</h2>
<pre><%= RepairChart() %></pre>
<h2>近7天每日报修数</h2>
<table border="1"><tr><th>日期</th><td><%= dayString %></td></tr><tr><th>报修数</th><td><%= dayValueString %></td></tr></table>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
