/*
 * Holds one online payment record, linking a payment id to an order id, along with the creation
 * time, a status byte, the bank gateway name and the user name. It only stores values and does no
 * validation.
 */
using System;

namespace PRIVOMEX.DAL
{
    public class PayOnlineDetails
    {
        /// <summary>
        /// Assigns each argument to the property of the same meaning, with no checks.
        /// </summary>
        public PayOnlineDetails(int payOnlineId, int orderId, DateTime createdDate, byte status, string bankGateway, string userName)
        {
            PayOnlineId = payOnlineId;
            OrderId = orderId;
            CreatedDate = createdDate;
            Status = status;
            BankGateway = bankGateway;
            UserName = userName;
        }

        /// <summary>
        /// Leaves ids at 0, Status at 0, the strings null and CreatedDate at DateTime.MinValue.
        /// </summary>
        public PayOnlineDetails()
        {

        }

        private string _bankGateway;

        public string BankGateway
        {
            get { return _bankGateway; }
            set { _bankGateway = value; }
        }
        private DateTime _createdDate;

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set { _createdDate = value; }
        }
        private int _orderId;

        public int OrderId
        {
            get { return _orderId; }
            set { _orderId = value; }
        }
        private int _payOnlineId;

        public int PayOnlineId
        {
            get { return _payOnlineId; }
            set { _payOnlineId = value; }
        }
        /// <summary>
        /// Stored as a raw byte, so any value from 0 to 255 is accepted.
        /// </summary>
        private byte _status;

        public byte Status
        {
            get { return _status; }
            set { _status = value; }
        }
        private string _userName;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
    }
}
