<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web._p_server" %>
