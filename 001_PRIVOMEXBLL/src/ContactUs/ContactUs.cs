using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.ContactUs
{
    /// <summary>
    /// Business Logic Layer for the messages visitors send through the contact-us form.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class ContactUs : BaseContactUs
    {
        public ContactUs()
        { }

        public int Id { get; set; }
        /// <summary>
        /// The sender's name as typed in the form, not a login.
        /// </summary>
        public string UserName { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool IsRead { get; set; }

        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.ContactUs.DeleteMessage(id), "ContactUs");
        }

        public static ContactUs GetMessageById(int id)
        {
            return GetCachedData("ContactUs_GetMessageById_" + id, () => GetMessageFromContactUsDAL(SiteProvider.ContactUs.GetMessageById(id)));
        }

        /// <summary>
        /// Every message, newest first.
        /// </summary>
        public static List<ContactUs> GetMessages()
        {
            return GetCachedData("ContactUs_GetMessages",
                () => SiteProvider.ContactUs.GetMessages().ConvertAll<ContactUs>(GetMessageFromContactUsDAL));
        }

        /// <summary>
        /// Stores the message unread, dated now at the site's UTC+3:30 (as notices are); returns
        /// the new id.
        /// </summary>
        public int Insert()
        {
            ContactUsDetails record = new ContactUsDetails
            {
                UserName = this.UserName, Email = this.Email, Subject = this.Subject, Body = this.Body,
                CreatedDate = DateTime.UtcNow.AddHours(3.5)
            };

            int id = SiteProvider.ContactUs.InsertMessage(record);
            PurgeAfter(id > 0, "ContactUs");
            return id;
        }

        public static bool SetReadMessage(int id)
        {
            return PurgeAfter(SiteProvider.ContactUs.SetReadMessage(id), "ContactUs");
        }

        private static ContactUs GetMessageFromContactUsDAL(ContactUsDetails record)
        {
            if (record == null)
                return null;
            return new ContactUs
            {
                Id = record.Id, UserName = record.UserName, Email = record.Email, Subject = record.Subject,
                Body = record.Body, CreatedDate = record.CreatedDate, IsRead = record.IsRead
            };
        }
    }
}
