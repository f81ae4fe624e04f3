<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Leader_LeaderComplete" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 保存成功</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>保存成功</h1>
<p>负责人信息已保存。<a href="LeaderList.aspx">返回负责人列表</a></p>
</body>
</html>
