/*
 * Runs RxOrderHelper.Update on one fixed set of orders with three settings: it expects a count of
 * 2 and Pending, then Overdue at zero minutes, then 0 and None with empty settings.
 */
using CancelPlugin.App.Helpers;
using Plugin.Extension;
using Resto.Front.Api.Data.Orders;
using System;
using Xunit;

namespace CancelPlugin.Tests
{
    public class RxOrderHelperTests
    {
        [Fact]
        public void UnconfirmedOrdersOfListedSourcesGiveCountAndStatus()
        {
            // Counted: the unconfirmed Yandex and Own orders. Not counted: the New order (wrong
            // status), "Other" (OtherSource is null) and "" (empty lines are dropped).
            var orders = new[] { new Order(DeliveryStatus.Unconfirmed, "Yandex"), new Order(DeliveryStatus.New, "Yandex"), new Order(DeliveryStatus.Unconfirmed, "Other"), new Order(DeliveryStatus.Unconfirmed, "Own"), new Order(DeliveryStatus.Unconfirmed, "") };
            var settings = new PluginSettingsDto { YandexEatSource = " Yandex \r\n\r\nOwn", MinutesToChangeStatus = 10 };

            RxOrderHelper.Update(orders, settings);
            Assert.Equal(2, RxOrderHelper.CountDeliveryOrders.Value);
            // The orders are seconds old, well under 10 minutes, so the status is Pending.
            Assert.Equal(DeliveryOrderStatus.Pending, RxOrderHelper.OrdersStatus.Value);

            settings.MinutesToChangeStatus = 0;
            RxOrderHelper.Update(orders, settings);
            // With a zero threshold, every age meets it, so the status is Overdue.
            Assert.Equal(DeliveryOrderStatus.Overdue, RxOrderHelper.OrdersStatus.Value);

            // With all fields null, only separators are joined, which leaves no sources.
            RxOrderHelper.Update(orders, new PluginSettingsDto());
            Assert.Equal(0, RxOrderHelper.CountDeliveryOrders.Value);
            Assert.Equal(DeliveryOrderStatus.None, RxOrderHelper.OrdersStatus.Value);
        }

        private record Order(DeliveryStatus Status, string Source) : IDeliveryOrder
        {
            /// <summary>
            /// Set at construction, so each order is created at test time.
            /// </summary>
            public DateTime CreatedTime { get; } = DateTime.Now;
        }
    }
}
