/*
 * Settings dialog code-behind that keeps its view model as DataContext and forwards button clicks
 * to it.
 */
using CancelPlugin.App.Wpf.ViewModel;
using System.Windows;

namespace CancelPlugin.App.Wpf.View
{
    public partial class WidgetSettingsView
    {
        public WidgetSettingsView(WidgetSettingsViewModel viewModel)
        {
            InitializeComponent();
            DataContext = _viewModel = viewModel;
        }

        private void OnMinutesClick(object sender, RoutedEventArgs e)
        {
            _viewModel.InsertMinutes();
        }

        private void OnSourceClick(object sender, RoutedEventArgs e)
        {
            // The clicked button's Name is the argument, so renaming a button in XAML changes the
            // value passed.
            _viewModel.InsertDeliverySource(((FrameworkElement)sender).Name);
        }

        private readonly WidgetSettingsViewModel _viewModel;
    }
}
