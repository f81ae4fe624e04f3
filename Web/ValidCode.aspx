<%@ Page Language="C#" Inherits="ValidCode" %>
