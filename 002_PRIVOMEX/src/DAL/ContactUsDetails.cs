using System;

namespace PRIVOMEX.DAL
{
    /// <summary>
    /// Contact-us message; UserName is the name the visitor typed, not a login.
    /// </summary>
    public class ContactUsDetails
    {
        public int Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool IsRead { get; set; }
    }
}
