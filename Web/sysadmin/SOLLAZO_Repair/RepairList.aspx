<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Repair_RepairList" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 报修管理</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>报修管理</h1>
<p><a href="RepairList.aspx">全部</a>
| <a href="RepairList.aspx?state=-2">申请改派（<asp:Literal ID="litstate_2" runat="server" />）</a>
| <a href="RepairList.aspx?state=-1">未指派（<asp:Literal ID="litstate_1" runat="server" />）</a>
| <a href="RepairList.aspx?state=0">待处理（<asp:Literal ID="litstate0" runat="server" />）</a>
| <a href="RepairList.aspx?state=1">处理中（<asp:Literal ID="litstate1" runat="server" />）</a>
| <a href="RepairList.aspx?state=2">驳回（<asp:Literal ID="litstate2" runat="server" />）</a>
| <a href="RepairList.aspx?state=3">完成未评价（<asp:Literal ID="litstate3" runat="server" />）</a>
| <a href="RepairList.aspx?state=4">已评价（<asp:Literal ID="litstate4" runat="server" />）</a>
| <a href="BadEvaluation.aspx">评价列表</a></p>
<form method="get" action="RepairList.aspx">
<input type="hidden" name="state" value="<%= state %>" />
单号：<input type="text" name="r_index" value="<%= Server.HtmlEncode(Request["r_index"]) %>" />
标题：<input type="text" name="title" value="<%= Server.HtmlEncode(Request["title"]) %>" />
优先级：<select name="priority"><option value="">全部</option><option value="0">立刻</option><option value="1">优先</option><option value="2">普通</option><option value="3">允许暂缓</option></select>
负责人：<input type="text" name="leader" value="<%= Server.HtmlEncode(Request["leader"]) %>" />
<input type="submit" value="查询" />
</form>
<form method="get" action="RepairList.aspx">
<table border="1">
<tr><th></th><th>单号</th><th>标题</th><th>优先级</th><th>联系人</th><th>负责人</th><th>状态</th><th>评价</th><th>报修时间</th><th>操作</th></tr>
<asp:Repeater ID="rptData" runat="server" OnItemDataBound="rptRepair_ItemDataBound"><ItemTemplate>
<tr><td><input type="checkbox" name="dlist" value="<%# Eval("id") %>" /></td><td><%# Eval("r_index") %></td><td><a href="RepairDetails.aspx?id=<%# Eval("id") %>"><%# Eval("r_title") %></a></td><td><%# Repair_BLL.SOLLAZO_Repair_BLL.GetPriorityHtmlLabel((int)Eval("r_priority")) %></td><td><%# Eval("r_linkMan") %></td><td><%# Eval("l_name") %></td><td><%# Repair_BLL.SOLLAZO_Repair_BLL.GetRepairStateHtmlLabel((int)Eval("r_state")) %></td><td><asp:Literal ID="litEvaluation" runat="server" /></td><td><%# Eval("r_cdate") %></td>
<td><a href="RepairDetails.aspx?id=<%# Eval("id") %>">详情</a> <a href="RepairList.aspx?did=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="submit" value="删除所选" />
</form>
<div><asp:Literal ID="litPage" runat="server" /></div>
</body>
</html>
