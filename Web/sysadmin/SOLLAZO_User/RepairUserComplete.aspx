<%@ Page Language="C#" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 保存成功</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>保存成功</h1>
<p>用户信息已保存。<a href="RepairUserList.aspx">返回用户列表</a></p>
</body>
</html>
