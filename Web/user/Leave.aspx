<%@ Page Language="C#" Inherits="user_Leave" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 请假</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<form id="form1" runat="server">
<h1>请假</h1>
<p>标题：<asp:TextBox ID="txtle_title" runat="server" /></p>
<p>联系人：<asp:TextBox ID="txtle_name" runat="server" /></p>
<p>联系电话：<asp:TextBox ID="txtle_phone" runat="server" /></p>
<p>开始时间：<asp:TextBox ID="txtle_time1" runat="server" /> 结束时间：<asp:TextBox ID="txtle_time2" runat="server" />（格式 2024-05-01 08:00）</p>
<p>请假理由：<asp:TextBox ID="txtle_remark" runat="server" TextMode="MultiLine" Rows="4" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
