/*
 * Text block for the orders route that keeps its view model as DataContext and shows the order
 * count from it.
 */
using CancelPlugin.App.Wpf.ViewModel;
using ReactiveUI;
using System.Windows.Controls;
using System.Windows.Data;

namespace CancelPlugin.App.Wpf.View
{
    public class DeliveryOrdersView : TextBlock, IViewFor<DeliveryOrdersViewModel>
    {
        public DeliveryOrdersView()
        {
            // The path runs through the view model's HostScreen, so the count comes from the
            // routing screen, not from DeliveryOrdersViewModel itself.
            SetBinding(TextProperty, new Binding("HostScreen.DeliveryOrderCount") { StringFormat = "Доставок к отмене: {0}" });
        }

        public DeliveryOrdersViewModel ViewModel
        {
            get => (DeliveryOrdersViewModel)DataContext;
            set => DataContext = value;
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => ViewModel = (DeliveryOrdersViewModel)value;
        }
    }
}
