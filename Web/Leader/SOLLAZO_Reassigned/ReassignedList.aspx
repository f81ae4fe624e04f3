<%@ Page Language="C#" Inherits="Leader_SOLLAZO_Reassigned_ReassignedList" %>
<%@ Register Src="~/Leader/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<%@ Register Src="~/Leader/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 改派申请</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>改派申请</h1>
<p>
<a href="ReassignedList.aspx">全部</a>
| <a href="ReassignedList.aspx?state=-1">未查看 (<asp:Literal ID="litState_1" runat="server" Text="0" />)</a>
| <a href="ReassignedList.aspx?state=0">驳回 (<asp:Literal ID="litState0" runat="server" Text="0" />)</a>
| <a href="ReassignedList.aspx?state=1">批准 (<asp:Literal ID="litState1" runat="server" Text="0" />)</a>
</p>
<table border="1">
<tr><th>编号</th><th>报修标题</th><th>改派理由</th><th>状态</th><th>申请时间</th><th></th></tr>
<asp:Repeater ID="rptData" runat="server"><ItemTemplate>
<tr><td><%# Eval("rd_index") %></td><td><%# Eval("r_title") %></td><td><%# Eval("rd_why") %></td>
<td><%# Repair_BLL.SOLLAZO_Reassigned_BLL.GetStateHtmlLabel((int)Eval("rd_state")) %></td>
<td><%# Eval("rd_cdate") %></td>
<td><a href="ReassignedList.aspx?did=<%# Eval("rd_id") %>">撤回申请</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal ID="litPage" runat="server" />
<uc:MyFooter ID="MyFooter" runat="server" />
</body>
</html>
