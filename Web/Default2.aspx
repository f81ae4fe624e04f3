<%@ Page Language="C#" Inherits="Default2" %>
