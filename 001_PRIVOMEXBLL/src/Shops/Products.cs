using System;
using System.Collections.Generic;
using System.IO;

namespace PRIVOMEX.BLL.Shops
{
    [System.ComponentModel.DataObject(true)]
    public class Products : BaseShops
    {
        private int _categoryId;
        private string _categoryName;
        private DateTime _createdDate;
        private string _description;
        private byte _discount;
        private bool _isActive;
        private decimal _price;
        private byte[] _productImage;
        private string _productName;
        private int _salesCount;

        public int CategoryId { get { return _categoryId; } set { _categoryId = value; } }
        public string CategoryName { get { return _categoryName; } set { _categoryName = value; } }
        public DateTime CreatedDate { get { return _createdDate; } set { _createdDate = value; } }
        public string Description { get { return _description; } set { _description = value; } }
        public byte Discount { get { return _discount; } set { _discount = value; } }
        public bool IsActive { get { return _isActive; } set { _isActive = value; } }
        public decimal Price { get { return _price; } set { _price = value; } }
        public byte[] ProductImage { get { return _productImage; } set { _productImage = value; } }
        public string ProductName { get { return _productName; } set { _productName = value; } }
        public int SalesCount { get { return _salesCount; } set { _salesCount = value; } }

        public Products(int productId, string productName, int categoryId, string categoryName, decimal price, byte discount, byte[] productImage, DateTime createdDate, string description, bool isActive, int salesCount)
        {
            Id = productId;
            ProductName = productName;
            CategoryId = categoryId;
            CategoryName = categoryName;
            Price = price;
            Discount = discount;
            ProductImage = productImage;
            CreatedDate = createdDate;
            Description = description;
            IsActive = isActive;
            SalesCount = salesCount;
        }

        public Products() { }

        /// <summary>
        /// Returns the number of products available in the database.
        /// </summary>
        /// <returns>Number of products.</returns>
        public static int Count()
        {
            // Nullable so a cache miss is distinguishable from a stored count of zero, which is
            // cached like any other value.
            int? count;

            if (Settings.EnableCaching)
            {
                // The as int? cast unboxes a cached int, or yields null on a miss.
                count = Cache["Shop_Products_Count"] as int?;
                if (!count.HasValue)
                {
                    count = DAL.SiteProvider.Shop.GetProductsCount();
                    CacheData("Shop_Products_Count", count);
                }
            }
            else
                count = DAL.SiteProvider.Shop.GetProductsCount();

            return count.Value;
        }

        /// <summary>
        /// This method deletes a product, and if succeeded then object identifer 
        /// property is sets to -1; 
        /// </summary>
        /// <returns>True if product deleted, else false</returns>
        public bool Delete()
        {
            bool result = Delete(Id);

            // On success the instance's Id is set to -1 so it no longer refers to a stored row; on
            // failure Id is kept.
            if (result)
                Id = -1; // mark the identifier property

            return result;
        }

        /// <summary>
        /// This method deletes a product
        /// </summary>
        /// <param name="productId">A valid product identifer</param>
        /// <returns>True if product deleted, else false</returns>
        public static bool Delete(int productId)
        {
            bool result = DAL.SiteProvider.Shop.DeleteProduct(productId);
            // Delete and DisableProduct purge by "Shop_Product", which every products cache key in
            // this class begins with.
            if (Settings.EnableCaching & result) PurgeCacheItems("Shop_Product");
            return result;
        }

        public static bool DisableProduct(int productId)
        {
            bool result = DAL.SiteProvider.Shop.SetDactiveProduct(productId);
            // Purges the same cache entries as Delete, and only when the provider reports success.
            if (Settings.EnableCaching & result) PurgeCacheItems("Shop_Product");
            return result;
        }
        /// <summary>
        /// This method returns the product image as a Stream.
        /// The caller is reponsible for closing the stream.
        /// </summary>
        /// <param name="productId">Product identifier.</param>
        /// <param name="size">Image size.</param>
        /// <returns>Steam class.</returns>
        public static Stream GetImageStream(int productId, ImageSize size)
        {
            // The provider receives only a flag: true for any size other than the enum's default
            // value, false for the default.
            return DAL.SiteProvider.Shop.GetProductImageStream(productId, size != ImageSize.Small);
        }

        /// <summary>
        /// Returns an image as an array.
        /// </summary>
        /// <param name="productId">Product identifier.</param>
        /// <param name="size">Image size.</param>
        /// <returns>Byte array.</returns>
        public static byte[] GetImageToByteArray(int productId, ImageSize size)
        {
            // Same size-to-flag mapping as GetImageStream.
            return DAL.SiteProvider.Shop.GetProductImageToArray(productId, size != ImageSize.Small);
        }

        public static List<Products> GetNewProducts()
        {
            List<Products> products;

            if (Settings.EnableCaching)
            {
                // The cached list is shared by all callers until it expires or is purged; do not
                // modify it.
                products = Cache["Shop_Products_GetNewProducts"] as List<Products>;

                if (products == null)
                {
                    List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetNewProducts();
                    products = GetProductsCollectionFromProductsDAL(records);
                    CacheData("Shop_Products_GetNewProducts", products);
                }
            }
            else
            {
                List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetNewProducts();
                products = GetProductsCollectionFromProductsDAL(records);
            }

            return products;
        }
        public static Products GetProductById(int productId)
        {
            Products product;
            // A missing record gives null, which is not cached, so an unknown id reaches the
            // provider on every call.
            string cacheKey = "Shop_Products_GetProductById_" + productId;

            if (Settings.EnableCaching)
            {
                product = Cache[cacheKey] as Products;
                if (product == null)
                {
                    DAL.ProductDetails record = DAL.SiteProvider.Shop.GetProductById(productId);
                    product = GetProductFromProductDAL(record);
                    CacheData(cacheKey, product);
                }
            }
            else
            {
                DAL.ProductDetails record = DAL.SiteProvider.Shop.GetProductById(productId);
                product = GetProductFromProductDAL(record);
            }

            return product;
        }

        /// <summary>
        /// Returns the list of top-selling products.
        /// </summary>
        /// <returns>List of product objects.</returns>
        public static List<Products> GetProducts()
        {
            List<Products> products;

            if (Settings.EnableCaching)
            {
                // Despite the plain key, this entry holds the top-selling list from
                // GetProductsTopSales.
                products = Cache["Shop_Products_GetProducts"] as List<Products>;

                if (products == null)
                {
                    List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetProductsTopSales();
                    products = GetProductsCollectionFromProductsDAL(records);
                    CacheData("Shop_Products_GetProducts", products);
                }
            }
            else
            {
                List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetProductsTopSales();
                products = GetProductsCollectionFromProductsDAL(records);
            }

            return products;
        }

        /// <summary>
        /// Returns a complete list of products
        /// </summary>
        /// <param name="showAll">Show all products or just activated products</param>
        /// <returns>List of products</returns>
        public static List<Products> GetProducts(bool showAll)
        {
            List<Products> products;
            // showAll.ToString() gives "True" or "False", so each setting has its own entry, e.g.
            // "Shop_Products_GetProducts_True".
            string cacheKey = "Shop_Products_GetProducts_" + showAll.ToString();

            if (Settings.EnableCaching)
            {
                products = Cache[cacheKey] as List<Products>;

                if (products == null)
                {
                    List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetProducts(showAll);
                    products = GetProductsCollectionFromProductsDAL(records);
                    CacheData(cacheKey, products);
                }
            }
            else
            {
                List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetProducts(showAll);
                products = GetProductsCollectionFromProductsDAL(records);
            }

            return products;
        }

        /// <summary>
        /// Returns a complete list of products by any category.
        /// </summary>
        /// <param name="categoryId">Category identifier.</param>
        /// <param name="showAll">Show all products or just activated products</param>
        /// <returns>List of product objects.</returns>
        public static List<Products> GetProducts(int categoryId, bool showAll)
        {
            List<Products> products;

            // One entry per category and flag, e.g. category 5 with showAll false is
            // "Shop_Products_GetProducts_5_False".
            string cacheKey = "Shop_Products_GetProducts_" + categoryId + "_" + showAll.ToString();

            if (Settings.EnableCaching)
            {
                products = Cache[cacheKey] as List<Products>;

                if (products == null)
                {
                    List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetProductByCategoryId(categoryId, showAll);
                    products = GetProductsCollectionFromProductsDAL(records);
                    CacheData(cacheKey, products);
                }
            }
            else
            {
                List<DAL.ProductDetails> records = DAL.SiteProvider.Shop.GetProductByCategoryId(categoryId, showAll);
                products = GetProductsCollectionFromProductsDAL(records);
            }

            return products;
        }

        /// <summary>
        /// Helper method to help performing "Insert" operation by object data source control
        /// </summary>
        /// <returns>An integer contains of number of effected records and if &lt; 0 to indicat that insert not succeeded.</returns>
        public int Insert()
        {
            // Id, CategoryName, CreatedDate and SalesCount of this instance are not passed; the
            // static Insert supplies its own.
            return Insert(ProductName, CategoryId, Price, Discount, ProductImage, Description, IsActive);
        }

        /// <summary>
        /// This method inserts new product in Products table.
        /// </summary>
        /// <param name="productName">Product name.</param>
        /// <param name="categoryId">A valid category identifier.</param>
        /// <param name="price">Current product price.</param>
        /// <param name="discount">Discount percentage on product.</param>
        /// <param name="productImage">Product image.</param>
        /// <param name="description">Short description about product.</param>
        /// <param name="isActive">Specifies the product is in store or not.</param>
        /// <returns>An integer contains of number of effected records and if &lt; 0 to indicat that insert not succeeded.</returns>
        public static int Insert(string productName, int categoryId, decimal price, byte discount,
            byte[] productImage, string description, bool isActive)
        {
            // Product id 0, an empty category name, a null seventh argument and sales count 0 are
            // passed; CreatedDate is UtcNow plus 3.5 hours, not server local time.
            DAL.ProductDetails record = new DAL.ProductDetails(0, productName, categoryId, "", price, discount, null, productImage, DateTime.UtcNow.AddHours(3.5), description, isActive, 0);
            int result = DAL.SiteProvider.Shop.InsertProduct(record);
            // Purges only when the provider reports at least one affected row.
            if (Settings.EnableCaching & result > 0) PurgeCacheItems("Shop_Products");
            return result;
        }

        /// <summary>
        /// Helper method to help performing "Update" operation by object data source control
        /// </summary>
        /// <returns>True is product updated; else, false.</returns>
        public bool Update()
        {
            // Passes the instance's current values; CreatedDate and SalesCount on the instance are
            // not used.
            return Update(Id, ProductName, CategoryId, Price,
                Discount, ProductImage, Description, IsActive);
        }

        /// <summary>
        /// This method updates product information.
        /// </summary>
        /// <param name="productId">A valid data product identifier.</param>
        /// <param name="productName">Product name.</param>
        /// <param name="categoryId">A valid category identifier.</param>
        /// <param name="price">Current product price.</param>
        /// <param name="discount">Discount percentage on product.</param>
        /// <param name="productImage">Product image.</param>
        /// <param name="description">Short description about product.</param>
        /// <param name="isActive">Specifies the product is in store or not.</param>
        /// <returns>True is product updated; else, false.</returns>
        public static bool Update(int productId, string productName, int categoryId,
            decimal price, byte discount, byte[] productImage, string description, bool isActive)
        {
            // CreatedDate is set to UtcNow plus 3.5 hours on every update, and sales count 0 is
            // passed, as in Insert.
            DAL.ProductDetails record = new DAL.ProductDetails(productId, productName, categoryId, "", price, discount, null, productImage, DateTime.UtcNow.AddHours(3.5), description, isActive, 0);

            bool result = DAL.SiteProvider.Shop.UpdateProduct(record);
            // Update purges by "Shop_Products"; every key this class reads begins with it.
            if (Settings.EnableCaching & result) PurgeCacheItems("Shop_Products");
            return result;
        }

        private static Products GetProductFromProductDAL(DAL.ProductDetails record)
        {
            // Image bytes are never loaded here (null is passed); use GetImageStream or
            // GetImageToByteArray for the picture.
            if (record != null)
                return new Products(record.ProductId, record.ProductName, record.CategoryId, record.CategoryName,
                record.Price, record.Discount, null, record.CreatedDate, record.Description, record.IsActive, record.SalesCount);
            else
                return null;
        }

        private static List<Products> GetProductsCollectionFromProductsDAL(List<DAL.ProductDetails> records)
        {
            List<Products> products = new List<Products>();
            // Records must not be null; an empty list gives an empty result, and a null record
            // becomes a null entry.
            foreach (DAL.ProductDetails record in records)
            {
                products.Add(GetProductFromProductDAL(record));
            }
            return products;
        }
    }
}
