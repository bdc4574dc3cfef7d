// Заглушка API плагинов iikoFront: его дает только фронт.
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.UI;
using System;
using System.Collections.Generic;

namespace Resto.Front.Api
{
    public interface IFrontPlugin : IDisposable
    {
    }

    public static class PluginContext
    {
        public static IOperationService Operations { get; set; }
    }

    public interface IOperationService
    {
        IReadOnlyList<IDeliveryOrder> GetDeliveryOrders();

        IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback);
    }
}

namespace Resto.Front.Api.Data.Orders
{
    public interface IDeliveryOrder
    {
        DeliveryStatus Status { get; }

        string Source { get; }

        DateTime CreatedTime { get; }
    }

    /// <summary>
    /// This stub lists only Unconfirmed and New, while the iikoFront enum has more delivery
    /// statuses.
    /// </summary>
    public enum DeliveryStatus
    {
        Unconfirmed,
        New
    }
}

namespace Resto.Front.Api.Data.View
{
    public enum InputDialogTypes
    {
        Number
    }

    public class NumberInputDialogResult
    {
        public int Number { get; set; }
    }
}

namespace Resto.Front.Api.UI
{
    public interface IViewManager
    {
        object ShowInputDialog(string title, InputDialogTypes type, int initialNumber);

        string ShowKeyboard(string title, string initialText, bool isMultiline, int maxLength);
    }
}
