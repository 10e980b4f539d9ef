/*
 * Base of the contact-us data provider: it takes its connection string and caching settings from
 * the ContactUs configuration, and Instance creates, on first use, the concrete class named there,
 * reused for every later call. Subclasses implement the message operations, turning rows into
 * ContactUsDetails with GetMessageFromReader.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
    public abstract class ContactUsProvider : DataAccess
    {
        public ContactUsProvider()
        {
            ConnectionString = Globals.Settings.ContactUs.ConnectionString;
            EnableCaching = Globals.Settings.ContactUs.EnableCaching;
            CacheDuration = Globals.Settings.ContactUs.CacheDuration;
        }
        private static ContactUsProvider _instance = null;
        public static ContactUsProvider Instance
        {
            get
            {
                // An unknown type name gives null and CreateInstance throws; a class not deriving
                // from ContactUsProvider fails the cast.
                if (_instance == null)
                    _instance = (ContactUsProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.ContactUs.ProviderType));
                return _instance;
            }
        }
        protected virtual ContactUsDetails GetMessageFromReader(IDataReader reader)
        {
            ContactUsDetails message = new ContactUsDetails();
            // Direct casts need non-null int, datetime and boolean values; the text columns below
            // read NULL as an empty string.
            message.Id = (int)reader["Id"];
            message.UserName = reader["UserName"].ToString();
            message.Email = reader["Email"].ToString();
            message.Subject = reader["Subject"].ToString();
            message.Body = reader["Body"].ToString();
            message.CreatedDate = (DateTime)reader["CreatedDate"];
            message.IsRead = (bool)reader["IsRead"];
            return message;
        }
        public abstract bool DeleteMessage(int id);
        public abstract ContactUsDetails GetMessageById(int id);
        public abstract List<ContactUsDetails> GetMessages();
        public abstract int InsertMessage(ContactUsDetails message);
        public abstract bool SetReadMessage(int id);
    }
}
