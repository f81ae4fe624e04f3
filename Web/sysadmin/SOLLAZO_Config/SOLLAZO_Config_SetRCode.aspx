<%@ Page Language="C#" Inherits="sysadmin_SOLLAZO_Config_SOLLAZO_Config_SetRCode" %>
<%@ Register Src="~/sysadmin/MainHeader.ascx" TagPrefix="uc" TagName="MainHeader" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>报修系统 - 二维码图片</title></head>
<body>
<uc:MainHeader ID="MainHeader1" runat="server" />
<form id="from1" runat="server" enctype="multipart/form-data">
<h1>二维码图片</h1>
<p><asp:Image ID="imgRCODE" runat="server" AlternateText="二维码" /></p>
<p><asp:FileUpload ID="fuImg" runat="server" /> <asp:Button ID="btnUpdate" runat="server" Text="上传" OnClick="btnUpdate_Click" /></p>
</form>
</body>
</html>
