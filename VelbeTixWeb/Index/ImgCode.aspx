<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Index_ImgCode" %>
