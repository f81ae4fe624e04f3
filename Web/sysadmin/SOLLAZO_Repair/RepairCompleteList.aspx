<%@ Page Language="C#" Inherits="sysadmin_RepairCompleteList" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 已完成报修</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>已完成报修</h1>
<p><a href="RepairList.aspx?state=3">完成未评价</a> | <a href="RepairList.aspx?state=4">已评价</a> | <a href="BadEvaluation.aspx">评价列表</a></p>
</body>
</html>
