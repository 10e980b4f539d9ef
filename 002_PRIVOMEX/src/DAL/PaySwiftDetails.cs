/*
 * Carries one transfer payment row: the order it pays, the user, the account id, the amount, the
 * swift number and the creation time. ShopProvider.GetPaySwiftFromDataReader builds it, and the
 * insert and update methods take it back.
 */
using System;

namespace PRIVOMEX.DAL
{
	/// <summary>
	/// Summary description for class PaySwiftDetails.
	/// </summary>	
	public class PaySwiftDetails
	{
		/// <summary>
		/// AccountId and SwiftNumber stay strings, so leading zeros or letters survive; Price is
		/// decimal, which keeps money values from picking up binary rounding errors.
		/// </summary>
		public PaySwiftDetails(int swiftId, DateTime createdDate, string userName, string accountId, decimal price, string swiftNumber, int orderId)
		{
			this.SwiftId = swiftId;
			this.CreatedDate = createdDate;
			this.UserName = userName;
			this.AccountId = accountId;
			this.Price = price;
			this.SwiftNumber = swiftNumber;
			this.OrderId = orderId;
		}

        public PaySwiftDetails() { }

		#region Properties

		private string _AccountId;
		public string AccountId
		{
			get { return _AccountId; }
			set { _AccountId = value; }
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

		private decimal _Price;
		public decimal Price
		{
			get { return _Price; }
			set { _Price = value; }
		}

		private int _SwiftId;
		public int SwiftId
		{
			get { return _SwiftId; }
			set { _SwiftId = value; }
		}

		private string _SwiftNumber;
		public string SwiftNumber
		{
			get { return _SwiftNumber; }
			set { _SwiftNumber = value; }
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
