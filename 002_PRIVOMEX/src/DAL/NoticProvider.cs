/*
 * Abstract base for notice storage. Its constructor reads the connection string and caching
 * settings from the Notics section of Globals.Settings. The static Instance property picks the
 * concrete subclass by its configured type name. The shared reader helpers turn data reader rows
 * into NoticDetails objects, and subclasses such as SqlNoticProvider use them after running their
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
    public abstract class NoticProvider : DataAccess
    {


        public NoticProvider()
        {
            ConnectionString = Globals.Settings.Notics.ConnectionString;
            EnableCaching = Globals.Settings.Notics.EnableCaching;
            CacheDuration = Globals.Settings.Notics.CacheDuration;
        }
        /// <summary>
        /// Holds the single shared provider, created on first access to Instance and reused
        /// afterwards.
        /// </summary>
        private static NoticProvider _instance = null;
        /// <summary>
        /// Resolves the type name held in Notics.ProviderType and creates it through its
        /// parameterless constructor. If the name cannot be resolved, Type.GetType returns null and
        /// CreateInstance throws.
        /// </summary>
        public static NoticProvider Instance
        {
            get
            {
                if (_instance == null)
                    _instance = (NoticProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.Notics.ProviderType));
                return _instance;
            }
        }
        /// <summary>
        /// Reads rows until the reader is exhausted, so it returns an empty list when there are no
        /// rows. The caller must keep the connection open until this method returns.
        /// </summary>
        protected virtual List<NoticDetails> GetNoticsCollectionFromReader(IDataReader reader)
        {
            List<NoticDetails> result = new List<NoticDetails>();
            while (reader.Read())
                result.Add(GetNoticFromReader(reader));
            return result;
        }
        /// <summary>
        /// Columns are looked up by name. Unboxing casts on NoticId, CreatedDate, IsArchived and
        /// ViewCount throw if the column holds DBNull or a different type.
        /// </summary>
        protected virtual NoticDetails GetNoticFromReader(IDataReader reader)
        {
            return new NoticDetails((int)reader["NoticId"],
                reader["Title"].ToString(),
                reader["Body"].ToString(),
                (DateTime)reader["CreatedDate"],
                (bool)reader["IsArchived"],
                (int)reader["ViewCount"]);
        }
        public abstract bool DeleteNotic(int noticId);
        public abstract List<NoticDetails> GetActiveNotics();
        public abstract NoticDetails GetNoticById(int noticId);
        public abstract List<NoticDetails> GetNotics();
        public abstract int GetNoticsCount();
        public abstract int InsertNotics(NoticDetails notic);
        public abstract bool SetArchiveNotic(int noticId);
        public abstract bool SetViewCount(int noticId);
        public abstract bool UpdateNotic(NoticDetails notic);
    }
}
