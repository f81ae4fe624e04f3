<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Repair_RepairState" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 设置状态</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="form1" runat="server">
<h1>设置状态</h1>
<p>标题：<asp:Literal ID="litTitle" runat="server" /></p>
<p>优先级：<asp:Literal ID="litPriority" runat="server" /></p>
<p>联系人：<asp:Literal ID="litName" runat="server" /></p>
<p>联系电话：<asp:Literal ID="litPhone" runat="server" /></p>
<p>地址：<asp:Literal ID="litAddress" runat="server" /></p>
<p>详细描述：<asp:Literal ID="litDetails" runat="server" /></p>
<p>照片：<asp:Repeater ID="rptPhoto" runat="server"><ItemTemplate><img src="/<%# Eval("rp_path") %>" alt="" width="200" /> </ItemTemplate></asp:Repeater></p>
<p>负责人：<asp:Literal ID="litLeader" runat="server" /></p>
<p>当前状态：<asp:Literal ID="litSate" runat="server" /></p>
<asp:Panel ID="msgPanel" runat="server" Visible="false"><p><asp:Literal ID="litMsg" runat="server" /></p></asp:Panel>
<asp:Panel ID="statePanel" runat="server">
<p>新状态：<asp:DropDownList ID="ddlState" runat="server" /></p>
<p>备注：<asp:TextBox ID="txtNote" runat="server" TextMode="MultiLine" /></p>
<p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
</asp:Panel>
</form>
</body>
</html>
