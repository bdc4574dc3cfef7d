/*
 * Drives a toggleable delivery widget. It registers itself in Splat as the ReactiveUI IScreen,
 * along with a view for DeliveryOrdersViewModel, and then navigates its Router to that view model.
 * It mirrors shared streams: the window open status sets visibility, and the order status is
 * stored, with a sound on a change to Overdue or Pending when enabled. The order count switches
 * between the order list and the no-orders text. Settings are read once, at construction.
 */
using Autofac;
using CancelPlugin.App.Helpers;
using CancelPlugin.App.Wpf.Helpers;
using CancelPlugin.App.Wpf.Model;
using CancelPlugin.App.Wpf.View;
using Plugin.Extension;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Splat;
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Input;
namespace CancelPlugin.App.Wpf.ViewModel
{
    public class WidgetViewModel : ReactiveObject, IScreen
    {
        public ICommand WidgetButtonCommand
        {
            get
            {
                return _widgetButtonCommand;
            }
        }

        [Reactive]
        public DeliveryOrderStatus OrdersStatus { get; set; }

        [Reactive]
        public Visibility OrderVisibility { get; set; }
        
        [Reactive]
        public Visibility NotOrderTextVisibility { get; set; }

        /// <summary>
        /// Set both by the WidgetOpenStatus stream and by the button command's flip, so whichever
        /// acts last decides the value.
        /// </summary>
        [Reactive]
        public bool WidgetIsVisibility { get; set; }

        [Reactive]
        public int DeliveryOrderCount { get; set;}

        public RoutingState Router { get; }

        /// <summary>
        /// Both parameters are optional: null falls back to the global Locator.CurrentMutable and a
        /// new RoutingState. Both visibilities start Collapsed, so neither the list nor the
        /// no-orders text shows until the first count arrives.
        /// </summary>
        public WidgetViewModel(IMutableDependencyResolver dependencyResolver = null, RoutingState routingState = null)
        {
            OrderVisibility = Visibility.Collapsed;
            NotOrderTextVisibility = Visibility.Collapsed;
            Router = routingState ?? new RoutingState();

            if (dependencyResolver == null)
            {
                dependencyResolver = Locator.CurrentMutable;
            }
            // Registration runs before the navigation at the end of the constructor, so the
            // DeliveryOrdersView factory exists by the time DeliveryOrdersViewModel is navigated
            // to.
            RegisterParts(dependencyResolver);

            _settingsModel = ServiceProvider.Container.Resolve<IWidgetSettingsModel>();
            // The same settings object is consulted on every status change. A later change to it
            // is seen, but a settings object replaced in the model is not.
            _settings = _settingsModel.Settings;

            RxWindowHelper.WidgetOpenStatus.Subscribe(s =>
            {
                WidgetIsVisibility = s;
            });

            _widgetButtonCommand = ReactiveCommand.Create(() =>
            {
                WidgetIsVisibility = !WidgetIsVisibility;
            });

            RxOrderHelper.OrdersStatus.Subscribe(s =>
            {
                // Only a change of status is acted on, so repeats of the same status never replay
                // a sound. For example, Pending to Overdue plays the overdue sound once. Any other
                // new status is stored silently.
                if (s != OrdersStatus)
                {
                    if (_settings.IsEnableSoundNotification)
                    {
                        if (s == DeliveryOrderStatus.Overdue)
                        {
                            SoundNotificationHelper.Overdue();
                        }

                        if (s == DeliveryOrderStatus.Pending)
                        {
                            SoundNotificationHelper.Pending();
                        }
                    }

                    OrdersStatus = s;
                }                
            });

            RxOrderHelper.CountDeliveryOrders.Subscribe(c =>
            {
                DeliveryOrderCount = c;

                // A count of zero shows the no-orders text and hides the list. Any other count
                // shows the list and hides the text.
                if (c == 0)
                {
                    //Сообщение, что нет доставок
                    NotOrderTextVisibility = Visibility.Visible;
                    OrderVisibility = Visibility.Collapsed;
                }
                else
                {
                    //Окно с отменяемыми доставками
                    NotOrderTextVisibility = Visibility.Collapsed;
                    OrderVisibility = Visibility.Visible;
                }
            }).DisposeWith(_disposable);

            //Создание ВМ для виджета
            Router.Navigate.Execute(new DeliveryOrdersViewModel(this));
        }

        private readonly ReactiveCommand<Unit, Unit> _widgetButtonCommand;
        private readonly CompositeDisposable _disposable = new CompositeDisposable();
        /// <summary>
        /// Captured once in the constructor and read only for the sound flag.
        /// </summary>
        private readonly PluginSettingsDto _settings;
        private readonly IWidgetSettingsModel _settingsModel;

        private void RegisterParts(IMutableDependencyResolver dependencyResolver)
        {
            // RegisterConstant makes this instance the IScreen for every later resolution.
            // Register adds a factory, so each resolution of the view creates a new
            // DeliveryOrdersView.
            dependencyResolver.RegisterConstant(this, typeof(IScreen));
            dependencyResolver.Register(() => new DeliveryOrdersView(), typeof(IViewFor<DeliveryOrdersViewModel>));
        }
    }
}
