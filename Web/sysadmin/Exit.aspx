<%@ Page Language="C#" Inherits="sysadmin_Exit" %>
