using System;
using System.Collections.Generic;
using System.Data;

namespace PRIVOMEX.DAL
{
	/// <summary>
    /// DAL Director
    /// </summary>
    public abstract class PronunciationsProvider : DataAccess
    {
        #region FIELDS
        /// <summary>
        /// Holds the one provider built on first use of Instance; every caller then shares it and
        /// its settings.
        /// </summary>
        private static PronunciationsProvider _instance = null;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Constructor for the PronunciationsProvider class
        /// </summary>
        protected PronunciationsProvider()
        {
            // Connection string and cache settings come from configuration once, when the single
            // instance is built, so later changes to those settings are not picked up.
            this.ConnectionString = Globals.Settings.Pronunciations.ConnectionString;
            this.EnableCaching = Globals.Settings.Pronunciations.EnableCaching;
            this.CacheDuration = Globals.Settings.Pronunciations.CacheDuration;
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Gets the current PronunciationsProvider
        /// </summary>
        /// <remarks>
        /// This will return the current PronunciationsProvider as configured in the
        /// application settings.
        /// </remarks>
        /// <value>The current PronunciationsProvider</value>
        public static PronunciationsProvider Instance
        {
            get
            {
                // The check and assignment are not locked, so two threads arriving first together
                // can each build a provider; the last one stored wins.
                if (_instance == null)
                    _instance = (PronunciationsProvider)Activator.CreateInstance(Type.GetType(Globals.Settings.Pronunciations.ProviderType));
                return _instance;
            }
        }
        #endregion

        #region METHODS

        #region HELPER METHODS
        /// <summary>
        /// Creates a collection of Pronunciation objects from a IDataReader
        /// </summary>
        /// <param name="reader">The IDataReader</param>
        /// <returns>A collection of Pronunciation objects</returns>
        protected virtual List<PronunciationDetails> GetPronunciationCollectionFromDataReader(IDataReader reader)
        {
            // An empty result gives an empty list rather than null.
            List<PronunciationDetails> Pronunciations = new List<PronunciationDetails>();
            while (reader.Read())
                Pronunciations.Add(GetPronunciationFromDataReader(reader));
            return Pronunciations;
        }

        /// <summary>
        /// Creates a Pronunciation object from an IDataReader's current record
        /// </summary>
        /// <param name="reader">An IDataReader with an active record</param>
        /// <returns>A PronunciationDetails object</returns>
        protected virtual PronunciationDetails GetPronunciationFromDataReader(IDataReader reader)
        {
            // The casts need the PronunciationId column to be a non-null int and IsActive a
            // non-null bit; a null Pronunciation becomes an empty string through ToString on
            // DBNull.
            return new PronunciationDetails((int)reader["PronunciationId"], reader["Pronunciation"].ToString(), (bool)reader["IsActive"]);
        }
        #endregion
        #region ABSTRACT METHODS
        
        public abstract bool DeletePronunciation(int pronunciationId);

        /// <summary>
        /// Sets the active flag on every entry at once.
        /// </summary>
        public abstract bool EnableOrDisabledAllPronunciation(bool isActive);

        public abstract bool EnableOrDisabledPronunciation(int pronunciationId, bool isActive);

        public abstract PronunciationDetails GetPronunciationById(int PronunciationId);
        
        /// <summary>
        /// The stored procedure decides whether pageIndex starts at zero or one and how pages are
        /// cut.
        /// </summary>
        public abstract List<PronunciationDetails> GetPronunciations(int pageIndex, int pageSize, bool activeOnly);

        public abstract int GetPronunciationsCount();

        public abstract PronunciationDetails GetRandomPronunciation();
		
		public abstract int InsertPronunciation(PronunciationDetails pronunciation);

        public abstract bool UpdatePronunciation(PronunciationDetails pronunciation);

        #endregion

        #endregion
    }
}
