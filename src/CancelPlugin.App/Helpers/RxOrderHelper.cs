using Plugin.Extension;
using System.Reactive.Subjects;

namespace CancelPlugin.App.Helpers
{
    public static class RxOrderHelper
    {
        public static BehaviorSubject<DeliveryOrderStatus> OrdersStatus { get; } = new BehaviorSubject<DeliveryOrderStatus>(DeliveryOrderStatus.None);

        public static BehaviorSubject<int> CountDeliveryOrders { get; } = new BehaviorSubject<int>(0);
    }
}
