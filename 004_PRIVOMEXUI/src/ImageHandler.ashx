<%@ WebHandler Language="C#" Class="ImageHandler" %>
