/*
 * Runs the plugin inside the front: the constructor loads settings from an XML file next to the
 * plugin assembly, puts that one model into the static Autofac container, and polls delivery
 * orders into RxOrderHelper every 30 seconds. It also adds a menu button that opens the settings
 * dialog, and shows the widget on a separate STA thread. Dispose stops the poll, removes the
 * button and ends that thread's dispatcher loop.
 */
using Autofac;
using CancelPlugin.App.Helpers;
using CancelPlugin.App.Wpf.View;
using CancelPlugin.App.Wpf.ViewModel;
using Plugin.Extension;
using ReactiveUI;
using Resto.Front.Api;
using System;
using System.IO;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Threading;
using System.Windows.Threading;

namespace CancelPlugin.App.Wpf
{
    public sealed class CancelPluginApp : IFrontPlugin
    {
        public CancelPluginApp()
        {
            //Нет ReactiveUI.WPF: команды отвечают в потоке окна
            RxApp.MainThreadScheduler = CurrentThreadScheduler.Instance;

            // The timer below reads this same model object, so settings saved through the
            // container reach the next poll without a restart.
            var model = new WidgetSettingsModel(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), "CancelPlugin.settings.xml"));
            var builder = new ContainerBuilder();
            builder.RegisterInstance(model).As<IWidgetSettingsModel>();
            ServiceProvider.Container = builder.Build();

            // A zero due time runs the first update at once, then every 30 seconds.
            _timer = Observable.Timer(TimeSpan.Zero, TimeSpan.FromSeconds(30))
                .Subscribe(_ => RxOrderHelper.Update(PluginContext.Operations.GetDeliveryOrders(), model.Settings));

            _button = PluginContext.Operations.AddButtonToPluginsMenu("Отмена доставок: настройки",
                viewManager => new WidgetSettingsView(new WidgetSettingsViewModel(viewManager)).ShowDialog());

            var thread = new Thread(() =>
            {
                // Set on the widget thread, so Dispose can run while it is still null.
                _dispatcher = Dispatcher.CurrentDispatcher;
                new WidgetView(new WidgetViewModel()).Show();
                Dispatcher.Run();
            });
            // WPF windows need an STA thread, and Dispatcher.Run keeps this thread alive until
            // InvokeShutdown.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public void Dispose()
        {
            _timer.Dispose();
            _button.Dispose();
            _dispatcher?.InvokeShutdown();
        }

        private readonly IDisposable _timer;
        private readonly IDisposable _button;
        private Dispatcher _dispatcher;
    }
}
