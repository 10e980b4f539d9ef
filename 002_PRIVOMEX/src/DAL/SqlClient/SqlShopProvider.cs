/*
 * Provides the SQL Server side of the shop's data access for cash payments, categories, orders,
 * order lines, products, online payments and bank transfers, with one method per stored procedure.
 * Each method opens its own SqlConnection from ConnectionString, builds a SqlCommand of type
 * StoredProcedure, adds typed parameters and runs it through the ExecuteNonQuery, ExecuteReader or
 * ExecuteScalar helper. Reads hand the reader to a mapper that returns either one details object
 * or a list, and the single-row lookups return null when nothing matches. Inserts return the new
 * id from an output parameter. Deletes and updates report success from the affected-row count:
 * exactly one for single-row operations and more than zero for bulk deletes. Category images and
 * product thumbnails are produced by ResizeImageFile with the argument 100 before they are stored,
 * and no connection or command lives past the call that created it.
 */
using System;
using System.IO;
using System.Data;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace PRIVOMEX.DAL.SqlClient
{
    /// <summary>
    /// The class declares no fields, so the only thing its methods share is ConnectionString. Each
    /// override is self-contained and can be called in any order. Procedure and parameter names are
    /// plain strings bound by name when the command runs, so a rename in the database shows up here
    /// only as an error at execution time, never at compile time.
    /// </summary>
    public class SqlShopProvider : ShopProvider
    {

        /// <summary>
        /// Deletes a row from the 'Shop_Cash' table.
        /// </summary>
        public override bool DeleteCash(int cashId)
        {
            // The two using statements dispose the command and then the connection when the block
            // ends, and that holds even when the helper throws. The connection is therefore closed
            // on every path, including the early return inside the block.
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_Delete", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Parameters.Add with an explicit SqlDbType fixes the SQL type instead of
                // inferring it from the .NET value. The name must match the procedure's parameter
                // exactly, because stored procedure arguments are bound by name.
                command.Parameters.Add("@CashId", SqlDbType.Int).Value = cashId;

                // The connection only has to be open by the time the command executes. Parameters
                // may be added before or after Open, and some count methods below do it the other
                // way round.
                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);

                // Only exactly one affected row counts as success. Zero means no cash row had this
                // id, and any other count is also reported as false, so callers cannot tell "not
                // found" from an unexpected multi-row delete.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_Cash' table.
        /// </summary>
        public override bool DeleteCashByOrderId(int orderId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_DeleteByOrderId", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // An order id can match several cash rows, so unlike DeleteCash the result below
                // is not tied to a count of one.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = orderId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);

                // True when the order had payment rows to delete, however many.
                return (rowsAffected > 0);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_Cash' table.
        /// </summary>
        public override bool DeleteCashByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_DeleteByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // An NVarChar parameter without a size is sized from the string it is given, so
                // the whole name is sent. A null Value, as opposed to DBNull.Value, makes ADO.NET
                // treat the parameter as not supplied, and a procedure that has no default for it
                // then fails.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);

                // True when the user had cash rows to delete, however many.
                return (rowsAffected > 0);

            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Cash' table.
        /// </summary>
        public override List<CashDetails> GetCashBetweenDate(DateTime start, DateTime end)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashByBetweenDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // SqlDbType.DateTime cannot hold dates as early as .NET allows. A default DateTime
                // lies below its lowest value, so passing one raises an error when the command
                // runs rather than simply matching nothing.
                command.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = start;
                // Both bounds are passed exactly as given, with no swapping when start is after
                // end. Whether the end instant is included is decided inside the procedure.
                command.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = end;

                connection.Open();
                // The mapper consumes the reader before the using block disposes the connection.
                // The list has to be fully built by the time this expression returns, because the
                // reader becomes unusable once the connection closes.
                return GetCashsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Cash' table.
        /// </summary>
        public override CashDetails GetCashById(int cashId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashById", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@CashId", SqlDbType.Int).Value = cashId;

                connection.Open();
                // CommandBehavior.SingleRow asks the provider for at most one row. If the
                // procedure yields several rows for one id, only the first is mapped.
                IDataReader reader = ExecuteReader(command, CommandBehavior.SingleRow);

                // Read returns false on an empty result, which is how an unknown cash id becomes a
                // null return instead of an exception.
                if (reader.Read())
                    return GetCashFromDataReader(reader);

                return null;
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Cash' table.
        /// </summary>
        public override List<CashDetails> GetCashByOrderId(int orderId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashByOrderId", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // One order can be paid through several cash rows, so the result is a list rather
                // than a single object.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = orderId;

                connection.Open();
                return GetCashsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Cash' table.
        /// </summary>
        public override List<CashDetails> GetCashByTodayDate(DateTime todayDate)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashByTodayDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The value is sent unchanged, time of day included. No trimming to midnight
                // happens here, so the day-boundary logic lives entirely in the procedure.
                command.Parameters.Add("@TodayDate", SqlDbType.DateTime).Value = todayDate;

                connection.Open();
                return GetCashsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Cash' table.
        /// </summary>
        public override List<CashDetails> GetCashByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // User-name matching follows the SQL Server collation of the compared column, not
                // .NET string comparison. Case and trailing spaces are therefore treated the way
                // the database defines them.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                return GetCashsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Cash' table.
        /// </summary>
        public override int GetCashCount()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashCount", connection))
            {
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                // The int cast requires the scalar to be a boxed int. It throws if no row comes
                // back (null), if the value is DBNull, or if the procedure returns another numeric
                // type such as the bigint produced by COUNT_BIG.
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Cash' table.
        /// </summary>
        public override int GetCashCountBetweenDate(DateTime start, DateTime end)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashCountBetween", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = start;
                // These are the same bounds as GetCashBetweenDate but go through a separate
                // procedure. The count and the list agree only as long as both procedures apply
                // the same date filter.
                command.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = end;

                connection.Open();
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Cash' table.
        /// </summary>
        public override int GetCashCountByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashCountByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // This counts in the database rather than taking GetCashByUserName(...).Count, so
                // no detail objects are built just to be counted.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Cash' table.
        /// </summary>
        public override int GetCashCountToday(DateTime today)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashCountToday", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Pass the same value that was given to GetCashByTodayDate so that the count
                // describes the same set of rows as that list.
                command.Parameters.Add("@TodayDate", SqlDbType.DateTime).Value = today;

                connection.Open();
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Cash' table.
        /// </summary>
        public override List<CashDetails> GetCashes()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_GetCashs", connection))
            {
                // With no parameters, ordering and any filtering come only from the procedure, and
                // every returned row ends up in memory at once.
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                return GetCashsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Inserts a row into the 'Shop_Cash' table.
        /// </summary>
        public override int InsertCash(CashDetails cash)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_Insert", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // @CashId is output-only, so no value is sent for it. The procedure must assign
                // the new identity, which is read back once execution finishes.
                command.Parameters.Add("@CashId", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = cash.OrderId;
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = cash.UserName;
                // CreatedDate comes from the caller; this method does not stamp the current time
                // itself.
                command.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = cash.CreatedDate;

                connection.Open();
                ExecuteNonQuery(command);
                // Output values are filled in only after the command has run, which is why this
                // read follows ExecuteNonQuery. If the procedure leaves @CashId unassigned, Value
                // is DBNull and the int cast throws.
                return (int)command.Parameters["@CashId"].Value;
            }
        }


        /// <summary>
        /// Updates a row in the 'Shop_Cash' table.
        /// </summary>
        public override bool UpdateCash(CashDetails cash)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Cash_Update", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@CashId", SqlDbType.Int).Value = cash.CashId;
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = cash.OrderId;
                // CreatedDate is not among the parameters, so an update through this method cannot
                // change the recorded creation time.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = cash.UserName;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_Category' table.
        /// </summary>
        public override bool DeleteCategory(int categoryId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_Delete", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = categoryId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);

                // Database errors are not caught here; they reach the caller as exceptions rather
                // than as a false result.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Category' table.
        /// </summary>
        public override Stream GetImageStream(Int32 categoryId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_GetImageStream", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = categoryId;

                connection.Open();
                // ExecuteScalar sits outside the try block, so connection and procedure failures
                // still propagate. Only the conversion of the result is guarded.
                object result = ExecuteScalar(command);

                try
                {
                    // Two cases end in the catch. A DBNull result makes the byte[] cast throw
                    // InvalidCastException. A null result, meaning no row, casts to a null array
                    // that the MemoryStream constructor rejects with ArgumentNullException.
                    return new MemoryStream((byte[])result);
                }
                catch
                {
                    // The bare catch swallows any exception raised inside the try, so callers
                    // always see null for a missing or unusable image.
                    return null;
                }
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Category' table.
        /// </summary>
        public override byte[] GetCategoryImageToArray(Int32 categoryId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_GetImageStream", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = categoryId;

                connection.Open();
                // This calls the same procedure as GetImageStream but returns the raw bytes
                // instead of wrapping them in a stream.
                object result = ExecuteScalar(command);

                try
                {
                    // DBNull is mapped to null explicitly. A null result, such as an unknown
                    // category id, casts to a null array without throwing, so it also comes back
                    // as null.
                    return (result != DBNull.Value) ? (byte[])result : null;
                }
                catch
                {
                    // This is reached when the scalar is neither DBNull, null nor a byte array,
                    // for example if the procedure returns a text column.
                    return null;
                }
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Category' table.
        /// </summary>
        public override List<ProductCategoryDetails> GetCategories()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_GetCategories", connection))
            {
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                // Ordering of the categories is left to the procedure. The list is complete before
                // the connection is disposed.
                return GetProductCategoriesCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Category' table.
        /// </summary>
        public override int GetCategoriesCount()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_GetCategoriesCount", connection))
            {
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                // The same unboxing rule as GetCashCount applies: the procedure's first column
                // must be an int.
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Category' table.
        /// </summary>
        public override ProductCategoryDetails GetCategoryById(int categoryId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_GetCategoryById", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = categoryId;

                connection.Open();
                // The lookup works like GetCashById: at most one row is read, and an unknown id
                // returns null.
                IDataReader reader = ExecuteReader(command, CommandBehavior.SingleRow);

                if (reader.Read())
                    return GetProductCategoryFromDataReader(reader);

                return null;
            }
        }


        /// <summary>
        /// Inserts a row into the 'Shop_Category' table.
        /// </summary>
        public override int InsertCategory(ProductCategoryDetails category)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_Insert", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The new category id comes back through this output parameter and is read after
                // execution.
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@CategoryName", SqlDbType.NVarChar).Value = category.CategoryName;
                // Priority is sent as given. Nothing here checks its range or whether another
                // category already uses the same value.
                command.Parameters.Add("@Priority", SqlDbType.Int).Value = category.Priority;
                // A null image is sent as a database null. Otherwise the image passes
                // through ResizeImageFile with the argument 100 before it is stored.
                command.Parameters.Add("@CategoryImage", SqlDbType.Image).Value = (category.CategoryImage == null ? (object)DBNull.Value : ResizeImageFile(category.CategoryImage, 100));

                connection.Open();
                ExecuteNonQuery(command);
                // Only the id is returned. The caller's category object is not updated with it, so
                // the caller has to copy it across if needed.
                return (int)command.Parameters["@CategoryId"].Value;
            }
        }


        /// <summary>
        /// Updates a row in the 'Shop_Category' table.
        /// </summary>
        public override bool UpdateCategory(ProductCategoryDetails category)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Category_Update", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Every editable field is sent on each update. A details object with only some
                // fields filled in sends the others exactly as they stand, so callers usually load
                // the category first and change what they need.
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = category.CategoryId;
                command.Parameters.Add("@CategoryName", SqlDbType.NVarChar).Value = category.CategoryName;
                command.Parameters.Add("@Priority", SqlDbType.Int).Value = category.Priority;
                // The same image rule as on insert applies. A null image is sent as a database null,
                // and the procedure decides whether that clears the stored image.
                command.Parameters.Add("@CategoryImage", SqlDbType.Image).Value = (category.CategoryImage == null ? (object)DBNull.Value : ResizeImageFile(category.CategoryImage, 100));
                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // True only when exactly one category row was affected, so an unknown id yields
                // false.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_Orders' table.
        /// </summary>
        public override bool DeleteOrder(int orderId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_Delete", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = orderId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // The result follows the single-row rule. Cash and transfer rows for the order
                // have their own delete-by-order methods in this class, DeleteCashByOrderId and
                // DeleteSwiftsByOrderId.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_Orders' table.
        /// </summary>
        public override bool DeleteOrdersByStatus(OrderStatus status)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_DeleteByStatus", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // TinyInt holds only 0 to 255, so every OrderStatus value sent here must fall in
                // that range.
                command.Parameters.Add("@Status", SqlDbType.TinyInt).Value = status;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // True when orders with this status were deleted, however many.
                return (rowsAffected > 0);

            }
        }



        /// <summary>
        /// Deletes a row from the 'Shop_Orders' table.
        /// </summary>
        public override bool DeleteOrdersByUsername(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_DeleteByUser", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The whole set of the user's orders is targeted in one call. The helper's
                // affected-row count is the only feedback, and it says nothing about which orders
                // were removed.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // True when the user had orders to delete, however many.
                return (rowsAffected > 0);

            }
        }



        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override OrderDetails GetOrderById(int orderId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrderById", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = orderId;

                connection.Open();
                // Only the order row is mapped here. The order's lines come from
                // GetOrderLinsByOrderId, which reads them by the same order id.
                IDataReader reader = ExecuteReader(command, CommandBehavior.SingleRow);

                if (reader.Read())
                    return GetOrderFromDataReader(reader);

                return null;
            }
        }



        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrderByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrderByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Despite the singular method name, this returns a list with one entry for each
                // order the procedure finds for the user.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }



        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrders()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrders", connection))
            {
                // The full result arrives in one list with no paging. When only a number is
                // needed, GetOrdersCount avoids building the objects.
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }


     
        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrdersWithoutCash()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersExceptPay", connection))
            {
                // Which orders count as unpaid is decided inside the procedure; this method only
                // maps the rows it returns.
                command.CommandType = CommandType.StoredProcedure;
                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }




        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrdersBetweenDate(DateTime start, DateTime end)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersByBetweenDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = start;
                // GetOrdersCountBetweenDate is the counterpart count. Pass identical bounds to
                // both so the total matches the list.
                command.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = end;

                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrdersByPayType(PayType payType)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrderByPayType", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The PayType enum is sent typed as TinyInt, as InsertOrders stores it.
                command.Parameters.Add("@PayType", SqlDbType.TinyInt).Value = payType;

                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrdersBySendType(SendType sendType)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrderBySendType", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The SendType enum is sent typed as TinyInt, as InsertOrders writes it.
                command.Parameters.Add("@SendType", SqlDbType.TinyInt).Value = sendType;

                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }

        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrdersByStatus(OrderStatus orderStatus)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrderByState", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // This filters on the same numeric status that InsertOrders writes and
                // UpdateOrdersStatus changes.
                command.Parameters.Add("@Status", SqlDbType.TinyInt).Value = orderStatus;

                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }

        /// <summary>
        /// Gets a row from the 'Shop_Orders' table.
        /// </summary>
        public override int GetOrdersCount()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersCount", connection))
            {
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                // The cast again requires an int scalar; a bigint or DBNull result throws here.
                return (int)ExecuteScalar(command);
            }
        }

        /// <summary>
        /// Gets a row from the 'Shop_Orders' table.
        /// </summary>
        public override int GetOrdersCountBetweenDate(DateTime start, DateTime end)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersCountByBetweenDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = start;
                command.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = end;

                connection.Open();
                return (int)ExecuteScalar(command);
            }
        }



        /// <summary>
        /// Gets a row from the 'Shop_Orders' table.
        /// </summary>
        public override int GetOrdersCountByPayType(PayType payType)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersCountByPayType", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Here the connection opens before the parameter is added. This makes no
                // difference, because the parameter only has to exist when ExecuteScalar runs.
                connection.Open();
                command.Parameters.Add("@PayType", SqlDbType.TinyInt).Value = payType;

                return (int)ExecuteScalar(command);
            }
        }



        /// <summary>
        /// Gets a row from the 'Shop_Orders' table.
        /// </summary>
        public override int GetOrdersCountBySendType(SendType sendType)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersCountBySendType", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                connection.Open();
                // Pair this with GetOrdersBySendType using the same value to get a count that
                // matches the list.
                command.Parameters.Add("@SendType", SqlDbType.TinyInt).Value = sendType;
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Orders' table.
        /// </summary>
        public override int GetOrdersCountByStatus(OrderStatus status)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersCountByState", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                connection.Open();
                // The status enum is sent typed as TinyInt, as GetOrdersByStatus sends it.
                command.Parameters.Add("@Status", SqlDbType.TinyInt).Value = status;

                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Orders' table.
        /// </summary>
        public override int GetOrdersCountByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetOrdersCountByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                connection.Open();
                // The count is taken in the database, so it reflects the rows at the moment of the
                // call and can differ from a list fetched earlier.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Orders' table.
        /// </summary>
        public override int GetOrdersCountToday(DateTime today)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetTodayOrdersCount", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                connection.Open();
                // The date is passed with its time of day, as in GetOrdersToday. Use the same
                // value for both to get consistent figures.
                command.Parameters.Add("@TodayDate", SqlDbType.DateTime).Value = today;

                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Orders' table.
        /// </summary>
        public override List<OrderDetails> GetOrdersToday(DateTime today)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_GetTodayOrders", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // This is the list counterpart of GetOrdersCountToday.
                command.Parameters.Add("@TodayDate", SqlDbType.DateTime).Value = today;

                connection.Open();
                return GetOrdersCollectionFromDataReader(ExecuteReader(command));
            }
        }



        /// <summary>
        /// Inserts a row into the 'Shop_Orders' table.
        /// </summary>
        public override int InsertOrders(OrderDetails order)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_Insert", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The new order id is returned through this output parameter once the insert has
                // run.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@OrderDate", SqlDbType.DateTime).Value = order.OrderDate;
                command.Parameters.Add("@PayType", SqlDbType.TinyInt).Value = order.PayType;

                // A sized NVarChar parameter limits what is transmitted. ADO.NET cuts a longer
                // input string down to the size rather than failing, so a 12-character mobile
                // number would reach the procedure as its first 11 characters.
                command.Parameters.Add("@City", SqlDbType.NVarChar, 50).Value = order.City;
                command.Parameters.Add("@Address", SqlDbType.NVarChar, 255).Value = order.Address;
                command.Parameters.Add("@PostalCode", SqlDbType.NVarChar, 10).Value = order.PostalCode;
                command.Parameters.Add("@Mobile", SqlDbType.NVarChar, 11).Value = order.Mobile;
                command.Parameters.Add("@Telphone", SqlDbType.NVarChar, 11).Value = order.Telphone;
                // NText has no size limit here, so the description is sent in full.
                command.Parameters.Add("@Description", SqlDbType.NText).Value = order.Description;

                // TotalPrice and SendPrice are stored as supplied. Nothing here derives them from
                // order lines, so the caller keeps them consistent with the lines added through
                // InsertOrderLine.
                command.Parameters.Add("@TotalPrice", SqlDbType.Money).Value = order.TotalPrice;
                command.Parameters.Add("@SendType", SqlDbType.TinyInt).Value = order.SendType;
                command.Parameters.Add("@SendPrice", SqlDbType.Money).Value = order.SendPrice;
                // The initial status is whatever the caller set. Later changes go through
                // UpdateOrdersStatus.
                command.Parameters.Add("@Status", SqlDbType.TinyInt).Value = order.Status;

                // UserName is capped at 256 characters in this method, while the cash, transfer
                // and online-payment methods send it unsized.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar, 256).Value = order.UserName;

                connection.Open();
                ExecuteNonQuery(command);
                // The returned id is what InsertOrderLine needs in each line's OrderId, so the
                // order has to be inserted before its lines.
                return (int)command.Parameters["@OrderId"].Value;
            }
        }


        /// <summary>
        /// Updates a row in the 'Shop_Orders' table.
        /// </summary>
        public override bool UpdateOrders(OrderDetails order)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_Update", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Rows are matched by OrderId, so the id on the details object must refer to an
                // existing order for the update to report success.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = order.OrderId;

                // Only delivery and contact fields are sent. Pay type, prices, status, dates and
                // the user name cannot change through this method.
                command.Parameters.Add("@City", SqlDbType.NVarChar, 50).Value = order.City;
                command.Parameters.Add("@Address", SqlDbType.NVarChar, 255).Value = order.Address;
                command.Parameters.Add("@PostalCode", SqlDbType.NVarChar, 10).Value = order.PostalCode;
                command.Parameters.Add("@Mobile", SqlDbType.NVarChar, 11).Value = order.Mobile;
                command.Parameters.Add("@Telphone", SqlDbType.NVarChar, 11).Value = order.Telphone;
                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // This is false when no order has order.OrderId.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Updates a row in the 'Shop_Orders' table.
        /// </summary>
        public override bool UpdateOrdersSendDate(OrderDetails order)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_UpdateSendDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Only the id and the send date are sent, so every other order field stays as
                // stored.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = order.OrderId;
                command.Parameters.Add("@SendDate", SqlDbType.NVarChar, 256).Value = order.SendDate;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Updates a row in the 'Shop_Orders' table.
        /// </summary>
        public override bool UpdateOrdersStatus(OrderDetails order)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Orders_UpdateStatus", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Only the id and the new status are sent; every other order field is left as
                // stored.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = order.OrderId;
                // Status is sent typed as TinyInt, as it is written elsewhere.
                command.Parameters.Add("@Status", SqlDbType.TinyInt).Value = order.Status;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // Exactly one matched row is reported as success; an unknown order id yields
                // false.
                return (rowsAffected == 1);

            }
        }

        /// <summary>
        /// Inserts a row into the 'Shop_OrderLine' table.
        /// </summary>
        public override int InsertOrderLine(OrderLineDetails item)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_OrderLine_Insert", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@OrderLineId", SqlDbType.Int).Direction = ParameterDirection.Output;
                // item.OrderId ties the line to its order, so InsertOrders must already have
                // returned that id.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = item.OrderId;
                command.Parameters.Add("@ProductId", SqlDbType.Int).Value = item.ProductId;
                command.Parameters.Add("@Quantity", SqlDbType.Int).Value = item.Quantity;
                // Quantity and Price are stored as passed. Nothing here multiplies them or checks
                // them against the product's current price.
                command.Parameters.Add("@Price", SqlDbType.Money).Value = item.Price;

                connection.Open();
                ExecuteNonQuery(command);
                // The new line id is read from the output parameter after execution, under the
                // same DBNull rule as the other inserts.
                return (int)command.Parameters["@OrderLineId"].Value;
            }
        }


        /// <summary>
        /// This returns every line of one order, read by the same OrderId key that InsertOrderLine
        /// writes.
        /// </summary>
        public override List<OrderLineDetails> GetOrderLinsByOrderId(int orderId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_OrderLine_GetOrderLinesByOrderId", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // This is the same order id that GetOrderById takes, so an order and its lines are
                // loaded with one key in two calls.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = orderId;

                connection.Open();
                return GetOrderLinesCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_OrderLine' table.
        /// </summary>
        public override bool DeleteOrderLine(int orderLineId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_OrderLine_Delete", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@OrderLineId", SqlDbType.Int).Value = orderLineId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // Removing a line does not recalculate the order's TotalPrice here.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_Products' table.
        /// </summary>
        public override bool DeleteProduct(int productId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_Delete", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@ProductId", SqlDbType.Int).Value = productId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);

                // The result follows the single-row rule: true only when exactly one product row
                // was removed.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Products' table.
        /// </summary>
        public override List<ProductDetails> GetNewProducts()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetNewProducts", connection))
            {
                // Which products count as new, and how many of them, is set by the procedure; no
                // limit is passed from here.
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                return GetProductsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Products' table.
        /// </summary>
        public override List<ProductDetails> GetProductByCategoryId(int categoryId, bool showAll)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetProductsByCategoryId", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = categoryId;
                // The bool is sent as a bit, 1 or 0. What it filters is defined inside the
                // procedure, and GetProducts passes the same kind of flag.
                command.Parameters.Add("@ShowAll", SqlDbType.Bit).Value = showAll;

                connection.Open();
                // The category id and the flag are the only inputs. Ordering and paging, if any,
                // come from the procedure.
                return GetProductsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Products' table.
        /// </summary>
        public override ProductDetails GetProductById(int productId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetProductById", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@ProductId", SqlDbType.Int).Value = productId;

                connection.Open();
                // Same single-row lookup shape as the other GetById methods, returning null for an
                // unknown product.
                IDataReader reader = ExecuteReader(command, CommandBehavior.SingleRow);

                if (reader.Read())
                    return GetProductFromDataReader(reader);

                return null;
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Products' table.
        /// </summary>
        public override Stream GetProductImageStream(Int32 productId, bool size)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetImageStream", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@ProductId", SqlDbType.Int).Value = productId;
                // The bool arrives as a bit. The procedure decides from it which stored image
                // bytes come back.
                command.Parameters.Add("@Size", SqlDbType.Bit).Value = size;
                connection.Open();
                object result = ExecuteScalar(command);

                try
                {
                    // This uses the same conversion as GetImageStream: a DBNull result or a
                    // missing row both land in the catch and return null.
                    return new MemoryStream((byte[])result);
                }
                catch
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Products' table.
        /// </summary>
        public override byte[] GetProductImageToArray(Int32 productId, bool size)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetImageStream", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@ProductId", SqlDbType.Int).Value = productId;
                command.Parameters.Add("@Size", SqlDbType.Bit).Value = size;

                connection.Open();
                object result = ExecuteScalar(command);

                try
                {
                    // DBNull and a missing row both yield null here, exactly as in
                    // GetCategoryImageToArray.
                    return (result != DBNull.Value) ? (byte[])result : null;
                }
                catch
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Products' table.
        /// </summary>
        public override List<ProductDetails> GetProducts(bool showAll)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetProducts", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // showAll is the only filter and there is no paging parameter, so all the rows the
                // procedure returns arrive in one list.
                command.Parameters.Add("@ShowAll", SqlDbType.Bit).Value = showAll;

                connection.Open();
                return GetProductsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_Products' table.
        /// </summary>
        public override int GetProductsCount()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetProductsCount", connection))
            {
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                // This count takes no showAll flag, so it need not equal GetProducts(false).Count.
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_Products' table.
        /// </summary>
        public override List<ProductDetails> GetProductsTopSales()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_GetTopSalesProducts", connection))
            {
                // The ranking and the number of products returned are determined inside the
                // procedure.
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                return GetProductsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Inserts a row into the 'Shop_Products' table.
        /// </summary>
        public override int InsertProduct(ProductDetails product)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_Insert", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The new product id comes back through this output parameter.
                command.Parameters.Add("@ProductId", SqlDbType.Int).Direction = ParameterDirection.Output;
                // The sized parameter caps ProductName at 50 characters before it reaches the
                // procedure.
                command.Parameters.Add("@ProductName", SqlDbType.NVarChar, 50).Value = product.ProductName;
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = product.CategoryId;
                command.Parameters.Add("@Price", SqlDbType.Money).Value = product.Price;
                // Discount is a TinyInt, so only 0 to 255 can be sent; a larger value makes the
                // command fail when it runs.
                command.Parameters.Add("@Discount", SqlDbType.TinyInt).Value = product.Discount;
                // The thumbnail is derived from the same bytes stored in @ProductImage on the next
                // line, so the two image columns come from one source image.
                command.Parameters.Add("@ProductImageTumb", SqlDbType.Image).Value = ResizeImageFile(product.ProductImage, 100);
                command.Parameters.Add("@ProductImage", SqlDbType.Image).Value = product.ProductImage;
                // The creation date is supplied by the caller rather than taken from the clock
                // here.
                command.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = product.CreatedDate;
                command.Parameters.Add("@Description", SqlDbType.NText).Value = product.Description;
                // The active flag is set at insert time, and UpdateProduct can change it later.
                command.Parameters.Add("@IsActive", SqlDbType.Bit).Value = product.IsActive;

                connection.Open();
                ExecuteNonQuery(command);
                // As with the other inserts, this read depends on the procedure assigning
                // @ProductId.
                return (int)command.Parameters["@ProductId"].Value;
            }
        }

        /// <summary>
        /// This calls the deactivate procedure for one product id rather than the delete procedure
        /// that DeleteProduct uses. Success means exactly one affected row.
        /// </summary>
        public override bool SetDactiveProduct(int productId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_DeActiveProduct", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@ProductId", SqlDbType.Int).Value = productId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Updates a row in the 'Shop_Products' table.
        /// </summary>
        public override bool UpdateProduct(ProductDetails product)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_Product_Update", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The row is matched by ProductId; every other field sent below replaces what the
                // procedure stores for that product.
                command.Parameters.Add("@ProductId", SqlDbType.Int).Value = product.ProductId;
                command.Parameters.Add("@ProductName", SqlDbType.NVarChar, 50).Value = product.ProductName;
                command.Parameters.Add("@CategoryId", SqlDbType.Int).Value = product.CategoryId;
                command.Parameters.Add("@Price", SqlDbType.Money).Value = product.Price;
                command.Parameters.Add("@Discount", SqlDbType.TinyInt).Value = product.Discount;
                // The thumbnail is regenerated from product.ProductImage on every update. The
                // caller must therefore supply the image bytes even when only the name or price
                // changes.
                command.Parameters.Add("@ProductImageTumb", SqlDbType.Image).Value = ResizeImageFile(product.ProductImage, 100);
                command.Parameters.Add("@ProductImage", SqlDbType.Image).Value = product.ProductImage;
                // CreatedDate is not among the parameters, so an update here cannot change it.
                command.Parameters.Add("@Description", SqlDbType.NText).Value = product.Description;
                command.Parameters.Add("@IsActive", SqlDbType.Bit).Value = product.IsActive;
                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // True only for exactly one affected product row.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PayOnline' table.
        /// </summary>
        public override List<PayOnlineDetails> GetPayOnlineByTodayDate(DateTime today)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PayOnline_GetPayOnlineByTodayDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The value is sent with its time of day, following the same convention as the
                // other ByTodayDate methods.
                command.Parameters.Add("@TodayDate", SqlDbType.DateTime).Value = today;

                connection.Open();
                // Online-payment rows are mapped through their own mapper,
                // GetPayOnlinesCollectionFromDataReader.
                return GetPayOnlinesCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PayOnline' table.
        /// </summary>
        public override List<PayOnlineDetails> GetPayOnlines()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PayOnline_GetPayOnlines", connection))
            {
                // No parameters are sent; ordering and any filtering come from the procedure.
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                return GetPayOnlinesCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PayOnline' table.
        /// </summary>
        public override List<PayOnlineDetails> GetPayOnlineByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PayOnline_GetPayOnlineByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                // The rows for one user come back as a list, mapped by the same mapper as the
                // other online-payment reads.
                return GetPayOnlinesCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_PayOnline' table.
        /// </summary>
        public override bool DeletePayOnlineById(int payOnlineId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PayOnline_Delete", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@PayOnlineId", SqlDbType.Int).Value = payOnlineId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);

                // Online payments are removed one id at a time through this method, with the
                // single-row success rule.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Inserts a row into the 'Shop_PayOnline' table.
        /// </summary>
        public override int InsertPayOnline(PayOnlineDetails payOnlineDetails)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PayOnline_Insert", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@PayOnlineId", SqlDbType.Int).Direction = ParameterDirection.Output;
                // OrderId links the online payment to an order created earlier by InsertOrders.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = payOnlineDetails.OrderId;
                command.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = payOnlineDetails.CreatedDate;
                // Status is a TinyInt here as well, so its value must fit 0 to 255.
                command.Parameters.Add("@Status", SqlDbType.TinyInt).Value = payOnlineDetails.Status;
                // BankGateway and UserName are sent unsized, so their length is limited only by
                // the procedure or column.
                command.Parameters.Add("@BankGateway", SqlDbType.NVarChar).Value = payOnlineDetails.BankGateway;
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = payOnlineDetails.UserName;

                connection.Open();
                ExecuteNonQuery(command);
                // The new online-payment id comes back from the output parameter after execution.
                return (int)command.Parameters["@PayOnlineId"].Value;
            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_PaySwift' table.
        /// </summary>
        public override bool DeleteSwift(int swiftId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_Delete", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@SwiftId", SqlDbType.Int).Value = swiftId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // True only when exactly one transfer row was removed.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_PaySwift' table.
        /// </summary>
        public override bool DeleteSwiftsByOrderId(int orderId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_DeleteByOrderId", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = orderId;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // True when the order had transfers to delete, however many.
                return (rowsAffected > 0);

            }
        }


        /// <summary>
        /// Deletes a row from the 'Shop_PaySwift' table.
        /// </summary>
        public override bool DeleteSwiftsByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_DeleteByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // True when the user had transfers to delete, however many.
                return (rowsAffected > 0);

            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PaySwift' table.
        /// </summary>
        public override List<PaySwiftDetails> GetSwiftsBetweenDate(DateTime start, DateTime end)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwifteByBetweenDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = start;
                command.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = end;

                connection.Open();
                // Transfer rows are mapped through GetPaySwiftsCollectionFromDataReader, the same
                // mapper that every transfer list in this class uses.
                return GetPaySwiftsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PaySwift' table.
        /// </summary>
        public override PaySwiftDetails GetSwiftById(int swiftId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftById", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@SwiftId", SqlDbType.Int).Value = swiftId;

                connection.Open();
                // At most one transfer row is read, and an unknown id returns null.
                IDataReader reader = ExecuteReader(command, CommandBehavior.SingleRow);

                if (reader.Read())
                    return GetPaySwiftFromDataReader(reader);

                return null;
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PaySwift' table.
        /// </summary>
        public override List<PaySwiftDetails> GetSwiftsByOrderId(int orderId)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftsByOrderId", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // An order paid in several transfers has several rows, hence the list.
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = orderId;

                connection.Open();
                return GetPaySwiftsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PaySwift' table.
        /// </summary>
        public override List<PaySwiftDetails> GetSwiftsByTodayDate(DateTime todayDate)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftsByTodayDate", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // Time of day is kept in the value; GetSwiftsCountToday takes the same kind of
                // value for the matching count.
                command.Parameters.Add("@TodayDate", SqlDbType.DateTime).Value = todayDate;

                connection.Open();
                return GetPaySwiftsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PaySwift' table.
        /// </summary>
        public override List<PaySwiftDetails> GetSwiftsByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftsByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The user-name match follows the database collation, as with the other user-name
                // lookups.
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                return GetPaySwiftsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_PaySwift' table.
        /// </summary>
        public override int GetSwiftsCount()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftsCount", connection))
            {
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                // The int cast expects the procedure to return an int count, as the other count
                // methods do.
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_PaySwift' table.
        /// </summary>
        public override int GetSwiftsCountBetweenDate(DateTime start, DateTime end)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftsCountBetween", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@StartDate", SqlDbType.DateTime).Value = start;
                // This uses the same bound handling as GetSwiftsBetweenDate but through a
                // different procedure.
                command.Parameters.Add("@EndDate", SqlDbType.DateTime).Value = end;

                connection.Open();
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_PaySwift' table.
        /// </summary>
        public override int GetSwiftsCountByUserName(string userName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftsCountByUserName", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = userName;

                connection.Open();
                // The user's transfers are counted in the database without building any detail
                // objects.
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Gets a row from the 'Shop_PaySwift' table.
        /// </summary>
        public override int GetSwiftsCountToday(DateTime today)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwiftsCountToday", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add("@TodayDate", SqlDbType.DateTime).Value = today;

                connection.Open();
                return (int)ExecuteScalar(command);
            }
        }


        /// <summary>
        /// Selects rows from the 'Shop_PaySwift' table.
        /// </summary>
        public override List<PaySwiftDetails> GetSwifts()
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_GetSwifts", connection))
            {
                command.CommandType = CommandType.StoredProcedure;

                connection.Open();
                // All transfers come back in one list with no parameters to narrow them.
                return GetPaySwiftsCollectionFromDataReader(ExecuteReader(command));
            }
        }


        /// <summary>
        /// Updates a row in the 'Shop_PaySwift' table.
        /// </summary>
        public override bool UpdateSwift(PaySwiftDetails swift)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_Update", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The row is matched by SwiftId; every other field except CreatedDate is sent,
                // including OrderId.
                command.Parameters.Add("@SwiftId", SqlDbType.Int).Value = swift.SwiftId;
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = swift.UserName;
                command.Parameters.Add("@AccountId", SqlDbType.NVarChar).Value = swift.AccountId;
                command.Parameters.Add("@Price", SqlDbType.Money).Value = swift.Price;
                command.Parameters.Add("@SwiftNumber", SqlDbType.NVarChar).Value = swift.SwiftNumber;
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = swift.OrderId;
                connection.Open();
                int rowsAffected = ExecuteNonQuery(command);
                // False when no transfer has swift.SwiftId.
                return (rowsAffected == 1);

            }
        }


        /// <summary>
        /// Inserts a row into the 'Shop_PaySwift' table.
        /// </summary>
        public override int InsertSwift(PaySwiftDetails swift)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            using (SqlCommand command = new SqlCommand("Shop_PaySwift_Insert", connection))
            {
                command.CommandType = CommandType.StoredProcedure;
                // The new transfer id is assigned by the procedure and returned through this
                // parameter.
                command.Parameters.Add("@SwiftId", SqlDbType.Int).Direction = ParameterDirection.Output;
                command.Parameters.Add("@UserName", SqlDbType.NVarChar).Value = swift.UserName;
                // AccountId and SwiftNumber are text parameters, so values with leading zeros keep
                // them.
                command.Parameters.Add("@AccountId", SqlDbType.NVarChar).Value = swift.AccountId;
                command.Parameters.Add("@Price", SqlDbType.Money).Value = swift.Price;
                command.Parameters.Add("@SwiftNumber", SqlDbType.NVarChar).Value = swift.SwiftNumber;
                command.Parameters.Add("@OrderId", SqlDbType.Int).Value = swift.OrderId;
                command.Parameters.Add("@CreatedDate", SqlDbType.DateTime).Value = swift.CreatedDate;
                connection.Open();
                ExecuteNonQuery(command);
                // The id is readable only after ExecuteNonQuery has returned; an unassigned output
                // makes this cast throw.
                return (int)command.Parameters["@SwiftId"].Value;
            }
        }



    }
}
