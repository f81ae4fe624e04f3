<%@ Page Language="C#" Inherits="user_MyLeave" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 我的请假</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<h1>我的请假</h1>
<p><a href="Leave.aspx">新的请假</a></p>
<table border="1">
<tr><th>标题</th><th>联系人</th><th>联系电话</th><th>开始时间</th><th>结束时间</th><th>请假理由</th><th>提交时间</th><th>操作</th></tr>
<asp:Repeater ID="rptLeave" runat="server"><ItemTemplate><tr><td><%# Eval("le_title") %></td><td><%# Eval("le_name") %></td><td><%# Eval("le_phone") %></td>
<td><%# Eval("le_time1") %></td><td><%# Eval("le_time2") %></td><td><%# Eval("le_remark") %></td><td><%# Eval("le_cdate") %></td>
<td><a href="MyLeave.aspx?deleteid=<%# Eval("le_id") %>" onclick="fetch(this.href,{credentials:'same-origin'}).then(function(){location.reload();});return false;">撤销</a></td></tr></ItemTemplate></asp:Repeater>
</table>
<div><asp:Literal ID="litPage" runat="server" /></div>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
