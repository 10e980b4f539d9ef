/*
 * Holds one notice record: an id, title, body, creation time, archive flag and view count.
 * NoticProvider builds instances from data reader rows, and SqlNoticProvider reads their fields
 * back out to fill stored procedure parameters. The class only stores values and does no
 * validation, so null strings or any integer counts pass through unchanged.
 */
using System;

namespace PRIVOMEX.DAL
{
    public class NoticDetails
    {
        /// <summary>
        /// Copies each argument into its property. The argument order matches the column order that
        /// NoticProvider.GetNoticFromReader passes in.
        /// </summary>
        public NoticDetails(int noticId, string title, string body, DateTime createdDate, bool isArchived, int viewCount)
        {
            NoticId = noticId;
            Title = title;
            Body = body;
            CreatedDate = createdDate;
            IsArchived = isArchived;
            ViewCount = viewCount;
        }

        /// <summary>
        /// Leaves every field at its default: ids and counts are 0, strings are null, the date is
        /// DateTime.MinValue and the flag is false.
        /// </summary>
        public NoticDetails()
        {

        }


        private string _body;

        public string Body
        {
            get { return _body; }
            set { _body = value; }
        }
        private DateTime _createdDate;

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }
        private bool _isArchived;

        public bool IsArchived
        {
            get { return _isArchived; }
            set { _isArchived = value; }
        }
        private int _noticId;

        public int NoticId
        {
            get { return _noticId; }
            set { _noticId = value; }
        }
        private string _title;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _viewCount;

        public int ViewCount
        {
            get { return _viewCount; }
            set { _viewCount = value; }
        }
    }
}
