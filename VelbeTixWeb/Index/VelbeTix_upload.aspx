<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.VelbeTix_upload" %>
