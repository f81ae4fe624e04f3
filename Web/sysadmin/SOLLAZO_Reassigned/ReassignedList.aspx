<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Reassigned_ReassignedList" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 改派申请</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>改派申请</h1>
<p><a href="ReassignedList.aspx">全部</a>
| <a href="ReassignedList.aspx?state=-1">未查看（<asp:Literal ID="litState_1" runat="server" />）</a>
| <a href="ReassignedList.aspx?state=0">驳回（<asp:Literal ID="litState0" runat="server" />）</a>
| <a href="ReassignedList.aspx?state=1">批准（<asp:Literal ID="litState1" runat="server" />）</a></p>
<table border="1">
<tr><th>编号</th><th>报修标题</th><th>负责人</th><th>状态</th><th>原因</th><th>申请时间</th><th>操作</th></tr>
<asp:Repeater ID="rptData" runat="server"><ItemTemplate>
<tr><td><%# Eval("rd_index") %></td><td><%# Eval("r_title") %></td><td><%# Eval("l_name") %></td><td><%# Repair_BLL.SOLLAZO_Reassigned_BLL.GetStateHtmlLabel((int)Eval("rd_state")) %></td><td><%# Eval("rd_why") %></td><td><%# Eval("rd_cdate") %></td>
<td><%# (int)Eval("rd_state") == -1 ? "<a href=\"ReassignedRejected.aspx?id=" + Eval("rd_id") + "\">驳回</a>" : "" %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<div><asp:Literal ID="litPage" runat="server" /></div>
</body>
</html>
