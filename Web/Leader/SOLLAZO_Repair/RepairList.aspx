<%@ Page Language="C#" Inherits="Leader_SOLLAZO_Repair_RepairList" %>
<%@ Register Src="~/Leader/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<%@ Register Src="~/Leader/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 我的报修单</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>我的报修单</h1>
<p>
<a href="RepairList.aspx">全部</a>
| <a href="RepairList.aspx?state=0">待处理 (<asp:Literal ID="litstate0" runat="server" Text="0" />)</a>
| <a href="RepairList.aspx?state=1">处理中 (<asp:Literal ID="litstate1" runat="server" Text="0" />)</a>
| <a href="RepairList.aspx?state=2">申请驳回 (<asp:Literal ID="litstate2" runat="server" Text="0" />)</a>
| <a href="RepairList.aspx?state=3">维修完成_未评价 (<asp:Literal ID="litstate3" runat="server" Text="0" />)</a>
| <a href="RepairList.aspx?state=4">维修完成_已评价 (<asp:Literal ID="litstate4" runat="server" Text="0" />)</a>
| <a href="RepairList.aspx?state=-2">申请改派 (<asp:Literal ID="litstate_2" runat="server" Text="0" />)</a>
</p>
<form method="get" action="RepairList.aspx">
<input type="hidden" name="state" value="<%= state %>" />
标题：<input type="text" name="title" /> <input type="submit" value="查询" />
</form>
<table border="1">
<tr><th>编号</th><th>标题</th><th>优先级</th><th>联系人</th><th>电话</th><th>地址</th><th>状态</th><th>报修时间</th><th></th></tr>
<asp:Repeater ID="rptData" runat="server"><ItemTemplate>
<tr><td><%# Eval("r_index") %></td><td><%# Eval("r_title") %></td>
<td><%# Repair_BLL.SOLLAZO_Repair_BLL.GetPriorityHtmlLabel((int)Eval("r_priority")) %></td>
<td><%# Eval("r_linkMan") %></td><td><%# Eval("r_phone") %></td><td><%# Eval("r_address") %></td>
<td><%# Repair_BLL.SOLLAZO_Repair_BLL.GetRepairStateHtmlLabel((int)Eval("r_state")) %></td>
<td><%# Eval("r_cdate") %></td>
<td><a href="/Leader/SOLLAZO_Reassigned/ReassignedCreate.aspx?id=<%# Eval("r_id") %>">申请改派</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
<uc:MyFooter ID="MyFooter" runat="server" />
</body>
</html>
