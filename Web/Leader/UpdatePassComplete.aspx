<%@ Page Language="C#" %>
<%@ Register Src="~/Leader/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<%@ Register Src="~/Leader/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 修改完成</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<h1>修改成功</h1>
<p>用户名和密码已修改，下次请用新的用户名和密码登录。</p>
<uc:MyFooter ID="MyFooter" runat="server" />
</body>
</html>
