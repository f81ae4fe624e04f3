<%@ Page Language="C#" Inherits="Leader_SOLLAZO_Reassigned_ReassignedCreate" %>
<%@ Register Src="~/Leader/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<%@ Register Src="~/Leader/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 申请改派</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>申请改派</h1>
<p>标题：<asp:Literal ID="litTitle" runat="server" /></p>
<p>优先级：<asp:Literal ID="litPriority" runat="server" /></p>
<p>状态：<asp:Literal ID="litSate" runat="server" /></p>
<p>联系人：<asp:Literal ID="litName" runat="server" /></p>
<p>电话：<asp:Literal ID="litPhone" runat="server" /></p>
<p>地址：<asp:Literal ID="litAddress" runat="server" /></p>
<p>详情：<asp:Literal ID="litDetails" runat="server" /></p>
<asp:Repeater ID="rptPhoto" runat="server"><ItemTemplate><img src="/<%# Eval("rp_path") %>" alt="" /></ItemTemplate></asp:Repeater>
<form runat="server">
<p>改派理由：<asp:TextBox ID="txtWhy" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="提交申请" OnClick="btnSubmit_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter" runat="server" />
</body>
</html>
