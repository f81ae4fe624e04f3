<%@ Page Language="C#" Inherits="sysadmin_LeaveList" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 请假列表</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>请假列表</h1>
<form method="get" action="LeaveList.aspx">
标题：<input type="text" name="title" value="<%= Server.HtmlEncode(Request["title"]) %>" />
姓名：<input type="text" name="name" value="<%= Server.HtmlEncode(Request["name"]) %>" />
<input type="submit" value="查询" />
</form>
<table border="1">
<tr><th>标题</th><th>用户</th><th>请假人</th><th>电话</th><th>开始时间</th><th>结束时间</th><th>备注</th><th>提交时间</th></tr>
<asp:Repeater ID="rptData" runat="server"><ItemTemplate>
<tr><td><%# Eval("le_title") %></td><td><%# Eval("u_name") %></td><td><%# Eval("le_name") %></td><td><%# Eval("le_phone") %></td><td><%# Eval("le_time1") %></td><td><%# Eval("le_time2") %></td><td><%# Eval("le_remark") %></td><td><%# Eval("le_cdate") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<div><asp:Literal ID="litPage" runat="server" /></div>
</body>
</html>
