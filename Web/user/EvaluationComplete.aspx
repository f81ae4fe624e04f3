<%@ Page Language="C#" Inherits="user_EvaluationComplete" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 评价完成</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<h1>评价完成</h1>
<p>感谢您的评价！</p>
<p><a href="/user/Default.aspx">返回我的报修</a></p>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
