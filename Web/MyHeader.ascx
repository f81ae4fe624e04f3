<%@ Control Language="C#" Inherits="MyHeader" %>
<div><asp:Image ID="imgBanner" runat="server" AlternateText="报修系统" /></div>
