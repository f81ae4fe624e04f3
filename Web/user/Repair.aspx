<%@ Page Language="C#" Inherits="user_Repair" %>
<%@ Register Src="~/RepairPerson/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/RepairPerson/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 我要报修</title></head>
<body>
<uc:MyHeader ID="MyHeader1" runat="server" />
<form id="createNote" runat="server" enctype="multipart/form-data">
<h1>我要报修</h1>
<div><asp:Literal ID="litRepairNote" runat="server" /></div>
<p>标题：<asp:TextBox ID="txtr_title" runat="server" />
<asp:RequiredFieldValidator ID="rfvr_title" runat="server" ControlToValidate="txtr_title" ErrorMessage="请填写标题" EnableClientScript="false" /></p>
<p>紧急程度：<asp:DropDownList ID="ddlPriority" runat="server">
<asp:ListItem Value="0" Text="立刻" /><asp:ListItem Value="1" Text="优先" /><asp:ListItem Value="2" Text="普通" Selected="True" /><asp:ListItem Value="3" Text="允许暂缓" />
</asp:DropDownList></p>
<p>联系人：<asp:TextBox ID="txtr_linkMan" runat="server" />
<asp:RequiredFieldValidator ID="rfvr_linkMan" runat="server" ControlToValidate="txtr_linkMan" ErrorMessage="请填写联系人" EnableClientScript="false" /></p>
<p>联系电话：<asp:TextBox ID="txtr_phone" runat="server" />
<asp:RequiredFieldValidator ID="rfvr_phone" runat="server" ControlToValidate="txtr_phone" ErrorMessage="请填写联系电话" EnableClientScript="false" /></p>
<p>报修地址：<asp:TextBox ID="txtr_address" runat="server" />
<asp:RequiredFieldValidator ID="rfvr_address" runat="server" ControlToValidate="txtr_address" ErrorMessage="请填写报修地址" EnableClientScript="false" /></p>
<p>报修描述：<asp:TextBox ID="txtr_description" runat="server" TextMode="MultiLine" Rows="5" />
<asp:RequiredFieldValidator ID="rfvr_description" runat="server" ControlToValidate="txtr_description" ErrorMessage="请填写报修描述" EnableClientScript="false" /></p>
<p>照片（jpg、jpeg、gif、png、bmp）：<br />
<input type="file" name="file1" onchange="pick(1)" /><br />
<input type="file" name="file2" onchange="pick(2)" /><br />
<input type="file" name="file3" onchange="pick(3)" />
<input type="hidden" id="findex" name="findex" value="" /></p>
<script>function pick(n){var f=document.getElementById('findex');if((','+f.value+',').indexOf(','+n+',')<0)f.value+=(f.value?',':'')+n;}</script>
<p><asp:Button ID="btnSubmit" runat="server" Text="提交报修" OnClick="btnSubmit_Click" /></p>
</form>
<uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
