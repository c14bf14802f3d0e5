<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelbeTix.Web.Index_Exit" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>退出</title></head><body><form id="form1" runat="server"></form></body></html>
