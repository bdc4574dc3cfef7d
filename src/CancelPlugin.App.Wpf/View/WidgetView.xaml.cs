/*
 * On each router navigation, resolves the view for the new view model through ReactiveUI's
 * ViewLocator and puts it in OrdersContent.
 */
using CancelPlugin.App.Wpf.ViewModel;
using ReactiveUI;
using System;

namespace CancelPlugin.App.Wpf.View
{
    public partial class WidgetView
    {
        public WidgetView(WidgetViewModel viewModel)
        {
            InitializeComponent();
            DataContext = viewModel;

            viewModel.Router.CurrentViewModel.Subscribe(vm =>
            {
                var view = ViewLocator.Current.ResolveView(vm);
                view.ViewModel = vm;
                OrdersContent.Content = view;
            });
        }
    }
}
