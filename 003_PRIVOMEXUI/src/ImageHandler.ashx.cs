/*
 * HTTP handler that streams a member's stored picture. It reads a numeric Id from the query
 * string, looks up that member and copies the member's image stream to the response in 16 KB
 * chunks, sent as image/jpeg with public caching and unbuffered output. A missing, non-numeric or
 * unknown id ends the request with headers only and no body.
 */
using System;
using System.Web;
using System.IO;
using PRIVOMEX.BLL.Members;

public class ImageHandler : IHttpHandler {

    #region IHttpHandler Members

    public bool IsReusable
    {
        // Returning false makes ASP.NET create a new handler instance for each request.
        get { return false; }
    }

    #endregion

    #region IHttpHandler Members

    public void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "image/jpeg";
        context.Response.Cache.SetCacheability(HttpCacheability.Public);
        // With buffering off, each chunk is sent to the client as it is written rather than after
        // the handler finishes.
        context.Response.BufferOutput = false;

        Stream outBitmapStream = null;
        if (!string.IsNullOrEmpty(context.Request.QueryString["Id"]))
        {
            int id;
            if (int.TryParse(context.Request.QueryString["Id"],out id))
            {
                var m = Members.GetMemberById(id);
                if (m == null)
                    return;
                context.Response.AddHeader("content-disposition", string.Format("attachement;filename=\"{0}\"", m.MemberName));
                outBitmapStream = m.GetImageStream();
            }
            else
            {
                outBitmapStream = null;
            }
        }

        if (outBitmapStream == null)
            return;
        Byte[] buffer = new Byte[16384];
        // Read returns 0 at the end of the stream, which ends the loop; a 40,000-byte image is
        // sent as 16384, 16384 and 7232 bytes.
        int bytesRead = outBitmapStream.Read(buffer, 0, 16384);
        while (bytesRead > 0)
        {
            context.Response.OutputStream.Write(buffer, 0, bytesRead);
            bytesRead = outBitmapStream.Read(buffer, 0, 16384);
        }

    }

    #endregion
}
