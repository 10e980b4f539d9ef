/*
 * Exposes product categories from the shop data provider as ProductCategories objects, with reads
 * fronted by an optional cache whose keys all begin with Shop_ProductCategories. The count, list
 * and single reads return the cached value when caching is on and the entry is present. Otherwise
 * they load from SiteProvider.Shop, map the records and store the result. The two image reads
 * always go straight to the provider. Insert, Update and Delete write through the provider and
 * purge the category entries after success when caching is on. Mapped objects never carry image
 * bytes, and each instance loads its product list on first access.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using PRIVOMEX.DAL;

namespace PRIVOMEX.BLL.Shops
{
    /// <summary>
    /// Summary description for ProductCategories
    /// </summary>
    [DataObject(true)]
    public class ProductCategories: BaseShops
    {
        /// <summary>
        /// Holds image bytes only when set by a caller. Objects returned by the Get methods have
        /// null here, because the mapper passes null, so images are read through GetImageStream or
        /// GetImageToByteArray.
        /// </summary>
        private byte[] categoryImage;
        private string categoryName;
        private int priority;
        /// <summary>
        /// Filled by the first read of ProductList and kept for the life of this instance.
        /// </summary>
        private List<Products> productList;
        /// <summary>
        /// Comes from the provider record on reads. Insert and Update put 0 in its place.
        /// </summary>
        private int productCount;

        #region Constructor

        public ProductCategories(
            int categoryId,
            string categoryName,
            int priority,
            byte[] categoryImage,
            int productCount
            )
        {
            Id = categoryId;
            CategoryName = categoryName;
            Priority = priority;
            CategoryImage = categoryImage;
            ProductCount = productCount;
        }

        public ProductCategories()
        { }
        #endregion

        #region Properties

        public byte[] CategoryImage
        {
            get { return categoryImage; }
            set { categoryImage = value; }

        }
        public string CategoryName
        {
            get { return categoryName; }
            set { categoryName = value; }
        }
        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }
        public int ProductCount
        {
            get { return productCount; }
            set { productCount = value; }
        }
        public List<Products> ProductList
        {
            // On the first read this loads through Products.GetProducts with this Id and false,
            // then keeps returning the same list. Changing Id later does not reload it, and there
            // is no setter to clear it.
            get { return productList ?? (productList = Products.GetProducts(Id, false)); }

        }

        #endregion

        #region Methods

        #region Static Methods

        #region GetCount

        /// <summary>
        /// Get Count of ProductCategories
        /// </summary>
        public static int Count()
        {
            int count;


            if (Settings.EnableCaching)
            {
                // A missing or non-int entry becomes -1, which marks a miss and leads to a
                // GetCategoriesCount call whose result is cached.
                count = Cache["Shop_ProductCategories_Count"] as int? ?? -1;
                if (count == -1)
                {
                    count = SiteProvider.Shop.GetCategoriesCount();
                    CacheData("Shop_ProductCategories_Count", count);
                }
            }
            else
            {
                count = SiteProvider.Shop.GetCategoriesCount();
            }

            return count;
        }
        #endregion
        #region Delete

        public bool Delete()
        {
            // Deletes the row with this Id. On success Id becomes -1 so the object no longer
            // refers to the removed row; on failure Id is kept.
            bool result = Delete(this.Id);
            if (result)
                Id = -1;

            return result;
        }
        public static bool Delete(int categoryId)
        {
            bool result = SiteProvider.Shop.DeleteCategory(categoryId);
            // The purge runs only after a successful delete with caching on, and its string begins
            // every category key built here.
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_ProductCategories");
            return result;
        }

        #endregion
        #region Get Product Categories
        public static List<ProductCategories> GetCategories()
        {
            List<ProductCategories> productCategories;
            if (Settings.EnableCaching)
            {
                // One fixed key holds the whole list. An entry that is missing or of another type
                // reads as null and triggers a load.
                productCategories = Cache["Shop_ProductCategories_GetCategories"] as List<ProductCategories>;
                if (productCategories == null)
                {
                    List<ProductCategoryDetails> records =
                        SiteProvider.Shop.GetCategories();
                    productCategories = GetProductCategoriesCollectionFromProductCategoriesDAL(records);
                    CacheData("Shop_ProductCategories_GetCategories", productCategories);
                }
            }
            else
            {
                List<ProductCategoryDetails> records =
                    SiteProvider.Shop.GetCategories();
                productCategories = GetProductCategoriesCollectionFromProductCategoriesDAL(records);
            }
            return productCategories;
        }

        #endregion
        #region GetProductCategoryById
        public static ProductCategories GetCategoryById(int categoryId)
        {
            ProductCategories productCategories;
            // One entry per id: id 4 uses Shop_ProductCategories_GetCategoryById_4.
            string categoryIdKey = "Shop_ProductCategories_GetCategoryById_" + categoryId;
            if (Settings.EnableCaching)
            {
                productCategories = Cache[categoryIdKey] as ProductCategories;
                if (productCategories == null)
                {
                    ProductCategoryDetails record =
                        SiteProvider.Shop.GetCategoryById(categoryId);
                    // The result is null when the provider returns no record for the id.
                    productCategories = GetProductCategoriesFromProductCategoriesDAL(record);
                    CacheData(categoryIdKey, productCategories);
                }
            }
            else
            {
                ProductCategoryDetails record =
                    SiteProvider.Shop.GetCategoryById(categoryId);
                productCategories = GetProductCategoriesFromProductCategoriesDAL(record);
            }
            return productCategories;
        }

        #endregion

        #region GetCategoryImage
        public static Stream GetImageStream(int categoryId)
        {
            // Not cached: each call asks the provider for the image of the given category.
            return SiteProvider.Shop.GetImageStream(categoryId);
        }

        public static byte[] GetImageToByteArray(int categoryId)
        {
            return SiteProvider.Shop.GetCategoryImageToArray(categoryId);
        }

        #endregion
        #region Insert
        public int Insert()
        {
            // Sends CategoryImage as the object holds it. Id and ProductCount are not sent, and Id
            // is not set from the result.
            return Insert(CategoryName, Priority, CategoryImage);
        }
        public static int Insert(string categoryName, int priority, byte[] categoryImage)
        {
            // Id 0 and product count 0 are placed in the record for the new row.
            ProductCategoryDetails record = new ProductCategoryDetails(
                0, categoryName, priority, categoryImage, 0
                );

            int result = SiteProvider.Shop.InsertCategory(record);
            // Only a result above zero leads to a purge.
            if (Settings.EnableCaching && result > 0)
                PurgeCacheItems("Shop_ProductCategories");
            return result;
        }

        #endregion
        #region update
        public bool Update()
        {
            // A category obtained from GetCategoryById or GetCategories has a null CategoryImage.
            // Unless it is set first, this update sends null for the image.
            return Update(Id,  CategoryName,  Priority,  CategoryImage);
        }
        public static bool Update(int categoryId, string categoryName, int priority, byte[] categoryImage)
        {
            // ProductCount is sent as 0 whatever the object holds.
            ProductCategoryDetails record = new ProductCategoryDetails(
                categoryId, categoryName, priority, categoryImage, 0
                );
            bool result = SiteProvider.Shop.UpdateCategory(record);
            if (Settings.EnableCaching && result)
                PurgeCacheItems("Shop_ProductCategories");
            return result;
        }
        #endregion
        #region Helper methods
        private static List<ProductCategories> GetProductCategoriesCollectionFromProductCategoriesDAL
            (List<ProductCategoryDetails> records)
        {
            List<ProductCategories> productCategories = new List<ProductCategories>();
            // One category per record, in provider order. A null list makes the foreach throw
            // NullReferenceException.
            foreach (ProductCategoryDetails record in records)
                productCategories.Add(GetProductCategoriesFromProductCategoriesDAL(record));

            return productCategories;
        }
        private static ProductCategories GetProductCategoriesFromProductCategoriesDAL(ProductCategoryDetails record)
        {
            // The image argument here is always null, so no image bytes enter mapped objects or
            // the lists kept in the cache.
            if (record != null)
                return new ProductCategories(
                    record.CategoryId,
                    record.CategoryName,
                    record.Priority,
                    null,
                    record.ProductCount

                    );
            else
                return null;
        }
        #endregion

        #endregion
        #endregion
    }
} 
