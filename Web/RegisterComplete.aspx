<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>报修系统 - 注册完成</title></head>
<body>
<h1>注册成功</h1>
<p>您的账号已提交，请等待系统管理员审核，审核通过后即可登录。</p>
<p><a href="/Default.aspx">返回登录</a></p>
</body>
</html>
