<%@ Page Language="C#" Inherits="sysadmin_LeaderList" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 负责人管理</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>负责人管理</h1>
<p><a href="LeaderCreate.aspx">添加负责人</a></p>
<form method="get" action="LeaderList.aspx">
姓名：<input type="text" name="l_name" value="<%= Server.HtmlEncode(Request["l_name"]) %>" />
身份证号码：<input type="text" name="l_idNumber" value="<%= Server.HtmlEncode(Request["l_idNumber"]) %>" />
专长：<input type="text" name="l_specialty" value="<%= Server.HtmlEncode(Request["l_specialty"]) %>" />
<input type="submit" value="查询" />
</form>
<form method="get" action="LeaderList.aspx">
<table border="1">
<tr><th></th><th>编号</th><th>姓名</th><th>用户名</th><th>性别</th><th>手机号码</th><th>身份证号码</th><th>专长</th><th>操作</th></tr>
<asp:Repeater ID="rptData" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="dlist" value="<%# Eval("id") %>" /></td><td><%# Eval("l_number") %></td><td><%# Eval("l_name") %></td><td><%# Eval("l_user") %></td><td><%# Eval("l_sex") %></td><td><%# Eval("l_phone") %></td><td><%# Eval("l_idNumber") %></td><td><%# Eval("l_specialty") %></td>
<td><a href="LeaderEdit.aspx?id=<%# Eval("id") %>">编辑</a> <a href="LeaderList.aspx?did=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="submit" value="删除所选" />
</form>
<div><asp:Literal ID="litPage" runat="server" /></div>
</body>
</html>
