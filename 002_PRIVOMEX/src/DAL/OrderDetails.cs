/*
 * Holds one order as it is read from or written to the store: dates, payment and shipping codes,
 * delivery address and phones, prices, status, owner and how many lines it has.
 * ShopProvider.GetOrderFromDataReader fills it positionally, and the provider's insert and update
 * methods take it back.
 */
using System;

namespace PRIVOMEX.DAL
{
	/// <summary>
	/// Summary description for class OrderDetails.
	/// </summary>	
	public class OrderDetails
	{
		#region Constractors

		/// <summary>
		/// Arguments are positional, and several strings come in a row (address, city, postal code,
		/// mobile, telphone, description), so a swapped pair still compiles; keep call sites in
		/// this exact order.
		/// </summary>
		public OrderDetails(int orderId, DateTime orderDate, DateTime sendDate, byte payType, string address, 
            string city, string postalCode, string mobile, string telphone, string description, decimal totalPrice, 
            byte sendType, decimal sendPrice, byte status, string userName, int orderLineCount)
		{
			this.OrderId = orderId;
			this.OrderDate = orderDate;
            // When ShopProvider reads a database null send date, it arrives here as
            // DateTime.MinValue, so that value means no send date.
            this.SendDate = sendDate;
			this.PayType = payType;
			this.Address = address;
			this.City = city;
			this.PostalCode = postalCode;
			this.Mobile = mobile;
			this.Telphone = telphone;
			this.Description = description;
			this.TotalPrice = totalPrice;
			this.SendType = sendType;
			this.SendPrice = sendPrice;
			this.Status = status;
			this.UserName = userName;
            this.OrderLineCount = orderLineCount;
		}

        public OrderDetails() { }

		#endregion

		#region Properties

		private string _Address;
		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}

		private string _City;
		public string City
		{
			get { return _City; }
			set { _City = value; }
		}

		private string _Description;
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		private string _Mobile;
		public string Mobile
		{
			get { return _Mobile; }
			set { _Mobile = value; }
		}
		
		private DateTime _OrderDate;
		public DateTime OrderDate
		{
			get { return _OrderDate; }
			set { _OrderDate = value; }
		}

		private int _OrderId;
		public int OrderId
		{
			get { return _OrderId; }
			set { _OrderId = value; }
		}

        /// <summary>
        /// Comes straight from the OrderLineCount column; this class does not keep it in step with
        /// any list of lines.
        /// </summary>
        private int _OrderLineCount;
		public int OrderLineCount
		{
			get { return _OrderLineCount; }
			set { _OrderLineCount = value; }
		}

		/// <summary>
		/// PayType, SendType and Status are stored as raw bytes, even though the provider's query
		/// methods take PayType, SendType and OrderStatus values.
		/// </summary>
		private byte _PayType;
		public byte PayType
		{
			get { return _PayType; }
			set { _PayType = value; }
		}

		private string _PostalCode;
		public string PostalCode
		{
			get { return _PostalCode; }
			set { _PostalCode = value; }
		}

		private DateTime _SendDate;
		public DateTime SendDate
		{
			get { return _SendDate; }
			set { _SendDate = value; }
		}

		private decimal _SendPrice;
		public decimal SendPrice
		{
			get { return _SendPrice; }
			set { _SendPrice = value; }
		}

		private byte _SendType;
		public byte SendType
		{
			get { return _SendType; }
			set { _SendType = value; }
		}

		private byte _Status;
		public byte Status
		{
			get { return _Status; }
			set { _Status = value; }
		}

		private string _Telphone;
		public string Telphone
		{
			get { return _Telphone; }
			set { _Telphone = value; }
		}

		private decimal _TotalPrice;
		public decimal TotalPrice
		{
			get { return _TotalPrice; }
			set { _TotalPrice = value; }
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
