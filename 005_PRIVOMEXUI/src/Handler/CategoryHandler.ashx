<%@ WebHandler Language="C#" CodeBehind="CategoryHandler.ashx.cs" Class="CategoryHandler" %>
