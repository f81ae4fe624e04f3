<%@ Page Language="C#" Inherits="user_Evaluation" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 评价</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<form id="form1" runat="server">
<h1>评价：<asp:Literal ID="litTitle" runat="server" /></h1>
<div><asp:Literal ID="litContent" runat="server" /></div>
<p>总体评价：<asp:RadioButton ID="rbHaoPing" runat="server" GroupName="evaluation" Text="好评" Checked="true" />
<asp:RadioButton ID="rbZhongPing" runat="server" GroupName="evaluation" Text="中评" />
<asp:RadioButton ID="rbChaPing" runat="server" GroupName="evaluation" Text="差评" /></p>
<p>速度（1-5）：<input type="number" name="score" min="1" max="5" value="5" /></p>
<p>态度（1-5）：<input type="number" name="score" min="1" max="5" value="5" /></p>
<p>质量（1-5）：<input type="number" name="score" min="1" max="5" value="5" /></p>
<p>评价内容：<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine" Rows="4" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="提交评价" OnClick="btnSubmit_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
