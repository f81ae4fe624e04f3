<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_User_RepairUserList" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 用户管理</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>用户管理</h1>
<p><a href="RepairUserList.aspx">全部</a>
| <a href="RepairUserList.aspx?u_verify=-1">未审核（<asp:Literal ID="litNotValid" runat="server" />）</a>
| <a href="RepairUserList.aspx?u_verify=0">未通过（<asp:Literal ID="litNo" runat="server" />）</a>
| <a href="RepairUserList.aspx?u_verify=1">已通过（<asp:Literal ID="litYes" runat="server" />）</a></p>
<form method="get" action="RepairUserList.aspx">
<input type="hidden" name="u_verify" value="<%= verify %>" />
姓名：<input type="text" name="u_name" value="<%= Server.HtmlEncode(Request["u_name"]) %>" />
身份证号码：<input type="text" name="u_idNumber" value="<%= Server.HtmlEncode(Request["u_idNumber"]) %>" />
手机号码：<input type="text" name="u_phone" value="<%= Server.HtmlEncode(Request["u_phone"]) %>" />
<input type="submit" value="查询" />
</form>
<form method="get" action="RepairUserList.aspx">
<table border="1">
<tr><th></th><th>编号</th><th>姓名</th><th>用户名</th><th>性别</th><th>手机号码</th><th>身份证号码</th><th>审核</th><th>注册时间</th><th>操作</th></tr>
<asp:Repeater ID="rptData" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="dlist" value="<%# Eval("id") %>" /></td><td><%# Eval("u_index") %></td><td><%# Eval("u_name") %></td><td><%# Eval("u_user") %></td><td><%# Eval("u_sex") %></td><td><%# Eval("u_phone") %></td><td><%# Eval("u_idNumber") %></td><td><%# Repair_BLL.SOLLAZO_User_BLL.GetValidHtmlLabel((int)Eval("u_verify")) %></td><td><%# Eval("u_cdate") %></td>
<td><a href="RepairUserVerify.aspx?id=<%# Eval("id") %>">审核</a> <a href="RepairUserEdit.aspx?id=<%# Eval("id") %>">编辑</a> <a href="RepairUserList.aspx?did=<%# Eval("id") %>">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<input type="submit" value="删除所选" />
</form>
<div><asp:Literal ID="litPage" runat="server" /></div>
</body>
</html>
