<%@ Page Language="C#" Inherits="RepairPerson_RepairDetails" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 报修详情</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<h1>报修详情</h1>
<p>标题：<asp:Literal ID="litTitle" runat="server" /></p>
<p>紧急程度：<asp:Literal ID="litPriority" runat="server" /></p>
<p>联系人：<asp:Literal ID="litlinkMan" runat="server" /> 电话：<asp:Literal ID="litphone" runat="server" /></p>
<p>地址：<asp:Literal ID="litaddress" runat="server" /></p>
<p>描述：<asp:Literal ID="litDetails" runat="server" /></p>
<p>维修负责人：<asp:Literal ID="litLeader" runat="server" /></p>
<p>评价：<asp:Literal ID="litEvaluation" runat="server" /></p>
<p>速度：<%= speed %> 态度：<%= attitude %> 质量：<%= quality %>（-1 表示未评分）</p>
<h2>照片</h2>
<asp:Repeater ID="rptPhoto" runat="server"><ItemTemplate><img src="<%# ResolveUrl("~/" + Eval("rp_path")) %>" alt="照片" width="300" /> </ItemTemplate></asp:Repeater>
<h2>维修过程</h2>
<table border="1">
<tr><th>步骤</th><th>说明</th><th>时间</th></tr>
<asp:Repeater ID="rptProcess" runat="server"><ItemTemplate><tr><td><%# Eval("p_process") %></td><td><%# Eval("p_discription") %></td><td><%# Eval("p_cdate") %></td></tr></ItemTemplate></asp:Repeater>
</table>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
