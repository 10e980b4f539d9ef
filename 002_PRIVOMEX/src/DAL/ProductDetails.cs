/*
 * Holds one catalogue product with its category name, price, discount, two image byte arrays,
 * description, active flag and sales count. ShopProvider.GetProductFromDataReader fills every
 * field except the images, which it leaves null; image bytes come through the separate
 * GetProductImageToArray and GetProductImageStream calls.
 */
using System;

namespace PRIVOMEX.DAL
{
	/// <summary>
	/// Summary description for class ProductDetails.
	/// </summary>	
	public class ProductDetails
	{
		#region Constractors

		/// <summary>
		/// Both image arrays are stored by reference, not copied, so a caller that changes its
		/// array afterwards changes this product too.
		/// </summary>
		public ProductDetails(int productId, string productName, int categoryId, string categoryName, decimal price, byte discount,
			byte[] productImageTumb, byte[] productImage, DateTime createdDate, string description, bool isActive, int salesCount)
		{
			this.ProductId = productId;
			this.ProductName = productName;
			this.CategoryId = categoryId;
			this.CategoryName = categoryName;
			this.Price = price;
			this.Discount = discount;
			this.ProductImageTumb = productImageTumb;
			this.ProductImage = productImage;
			this.CreatedDate = createdDate;
			this.Description = description;
			this.IsActive = isActive;
			this.SalesCount = salesCount;
		}

		public ProductDetails() { }

		#endregion

		#region Properties

		private int _CategoryId;
		public int CategoryId
		{
			get { return _CategoryId; }
			set { _CategoryId = value; }
		}

		private string _CategoryName;
		public string CategoryName
		{
			get { return _CategoryName; }
			set { _CategoryName = value; }
		}

		private DateTime _CreatedDate;
		public DateTime CreatedDate
		{
			get { return _CreatedDate; }
			set { _CreatedDate = value; }
		}

		private string _Description;
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}

		/// <summary>
		/// A byte, so the range is 0 to 255; this class does not fix the unit of the discount.
		/// </summary>
		private byte _Discount;
		public byte Discount
		{
			get { return _Discount; }
			set { _Discount = value; }
		}

		private bool _IsActive;
		public bool IsActive
		{
			get { return _IsActive; }
			set { _IsActive = value; }
		}

		private decimal _Price;
		public decimal Price
		{
			get { return _Price; }
			set { _Price = value; }
		}

		private int _ProductId;
		public int ProductId
		{
			get { return _ProductId; }
			set { _ProductId = value; }
		}

		private byte[] _ProductImage;
		public byte[] ProductImage
		{
			get { return _ProductImage; }
			set { _ProductImage = value; }
		}

		private byte[] _ProductImageTumb;
		public byte[] ProductImageTumb
		{
			get { return _ProductImageTumb; }
			set { _ProductImageTumb = value; }
		}

		private string _ProductName;
		public string ProductName
		{
			get { return _ProductName; }
			set { _ProductName = value; }
		}

		/// <summary>
		/// ShopProvider reads a database null sales count as 0, so 0 here can mean either no sales
		/// or no stored value.
		/// </summary>
		private int _SalesCount;
		public int SalesCount
		{
			get { return _SalesCount; }
			set { _SalesCount = value; }
		}

		#endregion
	}
}
