<%@ Control Language="C#" Inherits="sysadmin_MainHeader" %>
<div>
<p>报修系统 - 系统管理员 | <a href="/sysadmin/Exit.aspx">退出</a></p>
<p>未指派报修：<asp:Literal ID="litstate_1" runat="server" /> | 改派申请（未查看）：<asp:Literal ID="litReassignedNumber" runat="server" /> | 待审核用户：<asp:Literal ID="litNotValid" runat="server" /></p>
<p><a href="/sysadmin/Dashboard.aspx">首页</a>
| <a href="/sysadmin/SOLLAZO_Repair/RepairList.aspx">报修管理（未指派 <asp:Literal ID="litstate" runat="server" />）</a>
| <a href="/sysadmin/SOLLAZO_Reassigned/ReassignedList.aspx">改派申请</a>
| <a href="/sysadmin/SOLLAZO_User/RepairUserList.aspx">用户管理（待审核 <asp:Literal ID="litNotValid_2" runat="server" />）</a>
| <a href="/sysadmin/SOLLAZO_Leader/LeaderList.aspx">负责人管理</a>
| <a href="/sysadmin/LeaveList.aspx">请假列表</a></p>
<p>设置：<a href="/sysadmin/SOLLAZO_Config/SOLLAZO_Config_Update.aspx?id=zcxz">注册须知</a>
| <a href="/sysadmin/SOLLAZO_Config/SOLLAZO_Config_Update.aspx?id=fzrxz">负责人须知</a>
| <a href="/sysadmin/SOLLAZO_Config/SOLLAZO_Config_Update.aspx?id=bxxz">报修须知</a>
| <a href="/sysadmin/SOLLAZO_Config/SOLLAZO_Config_Update.aspx?id=pjxz">评价须知</a>
| <a href="/sysadmin/SOLLAZO_Config/SOLLAZO_Config_Update.aspx?id=footer">页脚</a>
| <a href="/sysadmin/SOLLAZO_Config/SOLLAZO_Config_SetImg.aspx">横幅图片</a>
| <a href="/sysadmin/SOLLAZO_Config/SOLLAZO_Config_SetRCode.aspx">二维码图片</a>
| <a href="/sysadmin/UpdatePass.aspx">修改用户名和密码</a>
| <a href="/sysadmin/UpdateAnswer.aspx">修改密码问题答案</a></p>
</div>
