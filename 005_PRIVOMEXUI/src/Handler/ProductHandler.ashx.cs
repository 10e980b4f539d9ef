using System;
using System.Web;
using PRIVOMEX;
using PRIVOMEX.BLL.Shops;

/// <summary>
/// Writes the image of the product given by Id; Size=S gives the small one, any other the large.
/// </summary>
public class ProductHandler : IHttpHandler
{
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        int id;
        ImageSize size = context.Request.QueryString["Size"] == "S" ? ImageSize.Small : ImageSize.Large;
        byte[] image = Int32.TryParse(context.Request.QueryString["Id"], out id) ? Products.GetImageToByteArray(id, size) : null;
        if (image == null) return;
        context.Response.ContentType = "image/jpeg";
        context.Response.BinaryWrite(image);
    }
}
