/*
 * Turns a list of delivery orders and the settings into two subjects that keep their latest
 * values. One holds the count of unconfirmed orders from the configured sources, the other an
 * overall status.
 */
using Plugin.Extension;
using Resto.Front.Api.Data.Orders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;

namespace CancelPlugin.App.Helpers
{
    public static class RxOrderHelper
    {
        public static BehaviorSubject<DeliveryOrderStatus> OrdersStatus { get; } = new BehaviorSubject<DeliveryOrderStatus>(DeliveryOrderStatus.None);

        public static BehaviorSubject<int> CountDeliveryOrders { get; } = new BehaviorSubject<int>(0);

        public static void Update(IEnumerable<IDeliveryOrder> orders, PluginSettingsDto settings)
        {
            // Each line of any of the four fields is one source. Nulls join as empty text, and
            // trimming removes the '\r' of CRLF lines, so " Yandex \r\n\r\nOwn" gives Yandex and
            // Own, and the blank line is dropped.
            var sources = string.Join("\n", settings.YandexEatSource, settings.DeliveryClubSource, settings.OwnDeliverySource, settings.OtherSource)
                .Split('\n')
                .Select(s => s.Trim())
                .Where(s => s != "")
                .ToList();
            // Source must match a listed name exactly, including case.
            var counted = orders.Where(o => o.Status == DeliveryStatus.Unconfirmed && sources.Contains(o.Source)).ToList();

            CountDeliveryOrders.OnNext(counted.Count);
            // If no order is counted, the status is None. If any counted order is at least
            // MinutesToChangeStatus old by local time, it is Overdue, so 0 minutes makes every
            // order Overdue. Otherwise it is Pending.
            OrdersStatus.OnNext(
                counted.Count == 0 ? DeliveryOrderStatus.None
                : counted.Any(o => DateTime.Now - o.CreatedTime >= TimeSpan.FromMinutes(settings.MinutesToChangeStatus)) ? DeliveryOrderStatus.Overdue
                : DeliveryOrderStatus.Pending);
        }
    }
}
