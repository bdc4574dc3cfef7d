/*
 * Routable view model for the orders page; it holds only its host screen, which its view binds
 * through.
 */
using ReactiveUI;

namespace CancelPlugin.App.Wpf.ViewModel
{
    public class DeliveryOrdersViewModel : ReactiveObject, IRoutableViewModel
    {
        public DeliveryOrdersViewModel(IScreen hostScreen)
        {
            HostScreen = hostScreen;
        }

        public string UrlPathSegment => "orders";

        public IScreen HostScreen { get; }
    }
}
