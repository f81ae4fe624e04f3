<%@ Control Language="C#" Inherits="RepairPerson_MyHeader" %>
<div><asp:Image ID="imgBanner" runat="server" AlternateText="报修系统" /></div>
<p><a href="/user/Default.aspx">我的报修</a> | <a href="/user/Repair.aspx">我要报修</a> | <a href="/user/Leave.aspx">请假</a> | <a href="/user/MyLeave.aspx">我的请假</a> | <a href="/user/UpdatePass.aspx">修改密码</a></p>
