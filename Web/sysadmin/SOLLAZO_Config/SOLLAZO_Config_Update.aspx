<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Config_SOLLAZO_Config_Update" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 设置</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="from1" runat="server">
<h1><asp:Literal ID="litTitle" runat="server" /></h1>
<p><asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="15" Columns="80" /></p>
<p><asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" /></p>
</form>
</body>
</html>
