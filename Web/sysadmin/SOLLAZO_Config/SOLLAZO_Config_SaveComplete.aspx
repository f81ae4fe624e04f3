<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Config_SOLLAZO_Config_SaveComplete" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 保存成功</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>保存成功</h1>
<p><a href="/sysadmin/Dashboard.aspx">返回首页</a></p>
</body>
</html>
