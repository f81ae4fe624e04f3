<%@ Page Language="C#" Inherits="user_UpdatePassComplete" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 修改完成</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<h1>修改完成</h1>
<p>用户名和密码已修改。</p>
<p><a href="/user/Default.aspx">返回我的报修</a></p>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
