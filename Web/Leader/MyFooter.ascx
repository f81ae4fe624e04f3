<%@ Control Language="C#" Inherits="leader_MyFooter" %>
<div><asp:Literal ID="litFooter" runat="server" /> <asp:Literal ID="litCompany" runat="server" /></div>
