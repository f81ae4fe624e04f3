<%@ Page Language="C#" Inherits="Order_admin_index_ValidCode" %>
