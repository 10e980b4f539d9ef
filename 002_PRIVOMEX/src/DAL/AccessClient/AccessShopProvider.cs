/*
 * Declares an abstract Access-side subclass of ShopProvider that adds no members of its own.
 */
using System.Data.OleDb;
using System.Web;

namespace PRIVOMEX.DAL.AccessClient
{
    public abstract class AccessShopProvider : ShopProvider
    {
    }
}
