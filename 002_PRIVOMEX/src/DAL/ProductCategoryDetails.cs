/*
 * Holds one product category: an id, a name, a priority number, raw image bytes and a product
 * count. It only stores values and does no validation.
 */
namespace PRIVOMEX.DAL
{
    public class ProductCategoryDetails
    {
        /// <summary>
        /// Keeps a reference to the categoryImage array rather than a copy, so later changes the
        /// caller makes to that array show through CategoryImage.
        /// </summary>
        public ProductCategoryDetails(int categoryId, string categoryName, int priority, byte[] categoryImage, int productCount)
        {
            CategoryId = categoryId;
            CategoryName = categoryName;
            Priority = priority;
            CategoryImage = categoryImage;
            ProductCount = productCount;
        }

        /// <summary>
        /// Leaves numbers at 0 and the name and image null.
        /// </summary>
        public ProductCategoryDetails()
        {

        }
        private int _categoryId;

        public int CategoryId
        {
            get { return _categoryId; }
            set { _categoryId = value; }
        }
        /// <summary>
        /// May be null; nothing here checks its length or content.
        /// </summary>
        private byte[] _categoryImage;

        public byte[] CategoryImage
        {
            get { return _categoryImage; }
            set { _categoryImage = value; }
        }
        private string _categoryName;

        public string CategoryName
        {
            get { return _categoryName; }
            set { _categoryName = value; }
        }
        private int _priority;

        public int Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
        private int _productCount;

        public int ProductCount
        {
            get { return _productCount; }
            set { _productCount = value; }
        }
    }
}
