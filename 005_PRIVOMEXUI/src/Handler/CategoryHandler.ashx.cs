using System;
using System.Web;
using PRIVOMEX.BLL.Shops;

/// <summary>
/// Writes the image of the category given by catId.
/// </summary>
public class CategoryHandler : IHttpHandler
{
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        int id;
        byte[] image = Int32.TryParse(context.Request.QueryString["catId"], out id) ? ProductCategories.GetImageToByteArray(id) : null;
        if (image == null) return;
        context.Response.ContentType = "image/jpeg";
        context.Response.BinaryWrite(image);
    }
}
