<%@ Control Language="C#" Inherits="leader_MainHeader" %>
<div><asp:Image ID="imgBanner" runat="server" AlternateText="报修系统" /></div>
<div>
<a href="/Leader/SOLLAZO_Repair/RepairList.aspx">我的报修单</a>
| <a href="/Leader/SOLLAZO_Repair/RepairList.aspx?state=0">待处理 (<asp:Literal ID="litState" runat="server" />)</a>
| <a href="/Leader/SOLLAZO_Reassigned/ReassignedList.aspx">改派申请</a>
| <a href="/Leader/UpdatePass.aspx">修改密码</a>
<asp:Literal ID="litState_1" runat="server" Visible="false" />
</div>
