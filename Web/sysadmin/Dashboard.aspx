<%@ Page Language="C#" Inherits="sysadmin_Dashboard" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 系统管理员首页</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="from1" runat="server">
<h1>首页</h1>
<h2>未指派报修</h2>
<table border="1">
<tr><th>立刻</th><th>优先</th><th>普通</th><th>允许暂缓</th></tr>
<tr><td><asp:Literal ID="litLiKE" runat="server" Text="0" /></td><td><asp:Literal ID="litYouXian" runat="server" Text="0" /></td><td><asp:Literal ID="litPuTong" runat="server" Text="0" /></td><td><asp:Literal ID="litZhanHuan" runat="server" Text="0" /></td></tr>
</table>
<h2>报修须知</h2>
<div><asp:Literal ID="litRepairNotice" runat="server" /></div>
<h2>近30天状态统计（按优先级）</h2>
<pre><%= RepairChart() %></pre>
<h2>近7天报修数量</h2>
<table border="1">
<tr><th>日期</th><td><%= dayString %></td></tr>
<tr><th>数量</th><td><%= dayValueString %></td></tr>
</table>
<h2>最新差评</h2>
<table border="1">
<tr><th>报修</th><th>评价内容</th><th>评价时间</th></tr>
<asp:Repeater ID="rptBadEvaluation" runat="server"><ItemTemplate>
<tr><td><a href="/sysadmin/SOLLAZO_Repair/RepairDetails.aspx?id=<%# Eval("r_id") %>"><%# Eval("r_title") %></a></td><td><%# Eval("r_eContent") %></td><td><%# Eval("r_edate") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<h2>负责人好评率</h2>
<table border="1">
<tr><th>负责人</th><th>已评价</th><th>好评</th><th>好评率(%)</th></tr>
<asp:Repeater ID="rptPraisePercent" runat="server"><ItemTemplate>
<tr><td><%# Eval("l_name") %></td><td><%# Eval("zp") %></td><td><%# Eval("hp") %></td><td><%# Eval("hpl", "{0:0.00}") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</form>
</body>
</html>
