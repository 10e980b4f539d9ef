/*
 * HTTP handler that streams a member's stored image as a JPEG, chosen by the numeric Id query
 * value. A missing, non-numeric or unknown Id ends the request with no body.
 */
using System;
using System.Web;
using System.IO;
using PRIVOMEX.BLL.Members;

public class ImageHandler : IHttpHandler
{
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        context.Response.ContentType = "image/jpeg";
        context.Response.Cache.SetCacheability(HttpCacheability.Public);
        // With output unbuffered, each chunk written below goes to the client as soon as it is
        // read.
        context.Response.BufferOutput = false;

        Stream myStream = null;

        if (!String.IsNullOrEmpty(context.Request.QueryString["Id"]))
        {
            int id;
            if (Int32.TryParse(context.Request.QueryString["Id"], out id))
            {
                Members mem = Members.GetMemberById(id);
                if (mem == null) return;

                context.Response.AddHeader("content-disposition", string.Format("attachement;filename=\"{0}\"", mem.MemberName));
                myStream = mem.GetImageStream();
            }
            else myStream = null;
        }

        if (myStream == null) return;
        // Copies in 16 KB chunks until Read returns 0, so the handler's own buffer never holds
        // more than 16 KB.
        byte[] buffer = new byte[16384];
        int bytesRead = myStream.Read(buffer, 0, 16384);
        while (bytesRead > 0)
        {
            context.Response.OutputStream.Write(buffer, 0, bytesRead);
            bytesRead = myStream.Read(buffer, 0, 16384);
        }
    }
}
