/*
 * Overall state of counted orders: none, pending, or at least one overdue.
 */
namespace Plugin.Extension
{
    public enum DeliveryOrderStatus
    {
        None,
        Pending,
        Overdue
    }
}
