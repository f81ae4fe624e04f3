<%@ Control Language="C#" Inherits="RepairPerson_MyFooter" %>
<div><asp:Literal ID="litFooter" runat="server" /> <asp:Literal ID="litCompany" runat="server" /></div>
