/*
 * Holds one pronunciation row: its id, its text and an active flag. The base provider's
 * GetPronunciationFromDataReader builds one from each database record through the three-argument
 * constructor.
 */
namespace PRIVOMEX.DAL
{
    public class PronunciationDetails
    {
        public PronunciationDetails(int pronunciationId, string pronunciation, bool isActive)
        {
            PronunciationId = pronunciationId;
            Pronunciation = pronunciation;
            IsActive = isActive;
        }

        public PronunciationDetails()
        {
        }

        /// <summary>
        /// The explicit false matches the default, so an object made with the empty constructor
        /// starts inactive.
        /// </summary>
        private bool _isActive = false;

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }
        private string _pronunciation;

        public string Pronunciation
        {
            get { return _pronunciation; }
            set { _pronunciation = value; }
        }
        private int _pronunciationId;

        public int PronunciationId
        {
            get { return _pronunciationId; }
            set { _pronunciationId = value; }
        }
    }
}
