<%@ Page Language="C#" Inherits="sysadmin_UpdatePassComplete" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 修改成功</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>用户名和密码已修改</h1>
<p><a href="/sysadmin/Dashboard.aspx">返回首页</a></p>
</body>
</html>
