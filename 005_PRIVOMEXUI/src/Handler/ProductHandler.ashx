<%@ WebHandler Language="C#" CodeBehind="ProductHandler.ashx.cs" Class="ProductHandler" %>
