/*
 * Carries one cash payment row: which order it pays, the user name and when it was created.
 * ShopProvider builds it from a data reader with the four-argument constructor, and the empty
 * constructor lets callers fill properties before passing it to insert or update.
 */
using System;

namespace PRIVOMEX.DAL
{
	/// <summary>
	/// Summary description for class CashDetails.
	/// </summary>	
	public class CashDetails
	{
		#region Constractors

		public CashDetails(int cashId, int orderId, string userName, DateTime createdDate)
		{
			this.CashId = cashId;
			this.OrderId = orderId;
			this.UserName = userName;
			this.CreatedDate = createdDate;
		}

        public CashDetails() { }

		#endregion

		#region Properties

		private int _CashId;
		public int CashId
		{
			get { return _CashId; }
			set { _CashId = value; }
		}

		private DateTime _CreatedDate;
		public DateTime CreatedDate
		{
			get { return _CreatedDate; }
			set { _CreatedDate = value; }
		}

		private int _OrderId;
		public int OrderId
		{
			get { return _OrderId; }
			set { _OrderId = value; }
		}

		private string _UserName;
		public string UserName
		{
			get { return _UserName; }
			set { _UserName = value; }
		}

		#endregion
	}
}
