<%@ Page Language="C#" Inherits="user_RepairDelete" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 取消报修</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<h1><asp:Literal ID="litTitle" runat="server" /></h1>
<p><asp:Literal ID="litContent" runat="server" /></p>
<p><a href="Default.aspx">返回我的报修</a></p>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
