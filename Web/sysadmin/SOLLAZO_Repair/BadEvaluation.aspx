<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Repair_BadEvaluation" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 评价列表</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>评价列表</h1>
<p><a href="BadEvaluation.aspx">全部</a>
| <a href="BadEvaluation.aspx?state=1">好评（<asp:Literal ID="litHp" runat="server" />）</a>
| <a href="BadEvaluation.aspx?state=0">中评（<asp:Literal ID="litZp" runat="server" />）</a>
| <a href="BadEvaluation.aspx?state=-1">差评（<asp:Literal ID="litCp" runat="server" />）</a></p>
<table border="1">
<tr><th>单号</th><th>标题</th><th>负责人</th><th>评价</th><th>速度</th><th>态度</th><th>质量</th><th>评价内容</th><th>操作</th></tr>
<asp:Repeater ID="rptData" runat="server"><ItemTemplate>
<tr><td><%# Eval("r_index") %></td><td><%# Eval("r_title") %></td><td><%# Eval("l_name") %></td><td><%# Repair_BLL.SOLLAZO_Repair_BLL.GetEvaluationHtmlLabel((int)Eval("r_evaluation")) %></td><td><%# Eval("r_speed") %></td><td><%# Eval("r_attitude") %></td><td><%# Eval("r_quality") %></td><td><%# Eval("r_eContent") %></td>
<td><a href="RepairDetails.aspx?id=<%# Eval("r_id") %>">详情</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<div><asp:Literal ID="litPage" runat="server" /></div>
</body>
</html>
