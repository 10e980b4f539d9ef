/*
 * Base of the FAQ data provider: it takes its connection string and caching settings from the FAQs
 * configuration, and Instance creates, on first use, the concrete class that configuration names,
 * reused afterwards. Subclasses implement the question operations, building FAQDetails from rows
 * with GetFAQFromReader, whose Id column must hold a non-null int.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
    public abstract class FAQsProvider : DataAccess
    {
        public FAQsProvider()
        {
            ConnectionString = Globals.Settings.FAQs.ConnectionString;
            EnableCaching = Globals.Settings.FAQs.EnableCaching;
            CacheDuration = Globals.Settings.FAQs.CacheDuration;
        }
        private static FAQsProvider _instance = null;
        public static FAQsProvider Instance
        {
            get
            {
                if (_instance == null)
                    _instance = (FAQsProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.FAQs.ProviderType));
                return _instance;
            }
        }
        protected virtual FAQDetails GetFAQFromReader(IDataReader reader)
        {
            FAQDetails faq = new FAQDetails();
            faq.Id = (int)reader["Id"];
            faq.Question = reader["Question"].ToString();
            // A NULL Answer becomes an empty string here, the form that marks an unanswered
            // question.
            faq.Answer = reader["Answer"].ToString();
            return faq;
        }
        public abstract bool DeleteFAQ(int id);
        public abstract FAQDetails GetFAQById(int id);
        public abstract List<FAQDetails> GetFAQs();
        public abstract List<FAQDetails> GetFAQs(bool noReply);
        public abstract int InsertFAQ(FAQDetails faq);
        public abstract bool UpdateFAQ(FAQDetails faq);
    }
}
