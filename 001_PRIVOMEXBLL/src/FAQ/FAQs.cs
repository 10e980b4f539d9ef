using System;
using System.Collections.Generic;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.FAQ
{
    /// <summary>
    /// Business Logic Layer for the frequently asked questions. A question a visitor asks comes
    /// without an answer and waits in the administrator's "no reply" list until one is written.
    /// </summary>
    [System.ComponentModel.DataObject(true)]
    public class FAQs : BaseFAQs
    {
        public FAQs()
        { }

        public int Id { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }

        public static bool Delete(int id)
        {
            return PurgeAfter(SiteProvider.FAQs.DeleteFAQ(id), "FAQs");
        }

        public static FAQs GetFAQById(int id)
        {
            return GetCachedData("FAQs_GetFAQById_" + id, () => GetFAQFromFAQDAL(SiteProvider.FAQs.GetFAQById(id)));
        }

        /// <summary>
        /// Every question, answered or not.
        /// </summary>
        public static List<FAQs> GetFAQs()
        {
            return GetCachedData("FAQs_GetFAQs", () => SiteProvider.FAQs.GetFAQs().ConvertAll<FAQs>(GetFAQFromFAQDAL));
        }

        /// <summary>
        /// With noReply the questions not answered yet, else the answered ones.
        /// </summary>
        public static List<FAQs> GetFAQs(bool noReply)
        {
            return GetCachedData("FAQs_GetFAQs_" + noReply, () => SiteProvider.FAQs.GetFAQs(noReply).ConvertAll<FAQs>(GetFAQFromFAQDAL));
        }

        /// <summary>
        /// Returns the new id, or -1 when the question is already asked.
        /// </summary>
        public int Insert()
        {
            int id = SiteProvider.FAQs.InsertFAQ(GetFAQDAL());
            PurgeAfter(id > 0, "FAQs");
            return id;
        }

        /// <summary>
        /// Writes Question and Answer under Id.
        /// </summary>
        public bool Update()
        {
            return PurgeAfter(SiteProvider.FAQs.UpdateFAQ(GetFAQDAL()), "FAQs");
        }

        #region Private Methods

        private FAQDetails GetFAQDAL()
        {
            return new FAQDetails { Id = this.Id, Question = this.Question, Answer = this.Answer };
        }

        private static FAQs GetFAQFromFAQDAL(FAQDetails record)
        {
            if (record == null)
                return null;
            return new FAQs { Id = record.Id, Question = record.Question, Answer = record.Answer };
        }

        #endregion
    }
}
