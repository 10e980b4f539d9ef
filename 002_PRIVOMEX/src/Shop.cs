/*
 * Declares shop-related enums with explicit integer values, so each member keeps its number even
 * if members are reordered.
 */
namespace PRIVOMEX
{
    public enum ImageSize
    {
        Small = 0,
        Large = 1
    }

    public enum OrderStatus
    {
        New = 0,
        Sended = 1,
        Confirmed = 2,
        Lost=3
    }

    public enum PayType
    {
        Cash = 0,
        Swift = 1,
        Naghd = 2
    }

    public enum SendType
    {
        PostSefareshi = 0,
        Normal = 1
    }

    public enum PayOnlineStatus
    {
        Error = 0,
        Confirm = 1
    }
}
