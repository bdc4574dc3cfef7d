/*
 * Edits the plugin settings in a window. A settings model is resolved from the Autofac container,
 * and its Settings are copied into six editable reactive properties. On accept, a new
 * PluginSettingsDto is built from those properties, and the window closes only when the model's
 * Save returns true. Touch input goes through the front's view manager: the window is minimized, a
 * number dialog or on-screen keyboard is shown, its result is written back, and the window is
 * maximized again. The Settings subscription lives in a CompositeDisposable that Dispose releases.
 */
using Autofac;
using CancelPlugin.App.Wpf.Model;
using Plugin.Extension;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.UI;
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;

namespace CancelPlugin.App.Wpf.ViewModel
{
    public class WidgetSettingsViewModel : ReactiveObject, IDisposable
    {
        public WidgetSettingsViewModel(IViewManager viewManager)
        {
            WindowState = WindowState.Maximized;

            _viewManager = viewManager;
            _model = ServiceProvider.Container.Resolve<IWidgetSettingsModel>();

            // Null values, including the initial null emitted when the subscription starts, are
            // skipped. Each later non-null Settings overwrites all six edit properties, which
            // discards any unsaved edits.
            this
                .WhenAnyValue(x => x.Settings)
                .Where(x => x != null)
                .Subscribe(
                    (model) =>
                    {
                        this.MinutesToChangeStatus = model.MinutesToChangeStatus;
                        this.YandexEatSource = model.YandexEatSource;
                        this.DeliveryClubSource = model.DeliveryClubSource;
                        this.OwnDeliverySource = model.OwnDeliverySource;
                        this.OtherSource = model.OtherSource;
                        this.IsEnableSoundNotification = model.IsEnableSoundNotification;
                    })
                .DisposeWith(_disposable);

            // Assigning Settings fires the subscription above, which fills the edit properties
            // from the model's current settings.
            Settings = _model.Settings;

            // The command parameter is the window to close. If Save returns false, the window
            // stays open and the user's edits are kept.
            _acceptSettingsCommand = ReactiveCommand.Create<Window>(
                w =>
                {
                    if (_model.Save(new PluginSettingsDto
                    {
                        OtherSource = OtherSource,
                        DeliveryClubSource = DeliveryClubSource,
                        OwnDeliverySource = OwnDeliverySource,
                        YandexEatSource = YandexEatSource,
                        IsEnableSoundNotification = IsEnableSoundNotification,
                        MinutesToChangeStatus = MinutesToChangeStatus
                    })) w.Close();
                });

            // Closes without calling Save, so edited values are not written to the model.
            _cancelSettingsCommand = ReactiveCommand.Create<Window>(w =>
            {
                w.Close();
            });
        }

        /// <summary>
        /// Passes the current minutes to the number dialog as its starting value. Any result that
        /// is not a NumberInputDialogResult leaves MinutesToChangeStatus unchanged, but the window
        /// is still restored to maximized.
        /// </summary>
        public void InsertMinutes()
        {
            WindowState = WindowState.Minimized;

            if (_viewManager.ShowInputDialog("", InputDialogTypes.Number, MinutesToChangeStatus) is NumberInputDialogResult result)
            {
                MinutesToChangeStatus = result.Number;
            }

            WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// Matches source against the four text box names by case-insensitive substring, so
        /// "yandexsourcetextbox" opens the Yandex keyboard. The checks are independent ifs: a
        /// string containing several names opens each keyboard in turn, and one matching none only
        /// minimizes and restores the window.
        /// </summary>
        public void InsertDeliverySource(string source)
        {
            WindowState = WindowState.Minimized;

            if(source.ToLower().Contains(YandexSourceTextBoxName.ToLower()))
            {
                // The keyboard starts with the current value and is limited to MaxInputString
                // characters. Its return value replaces the property.
                YandexEatSource = _viewManager.ShowKeyboard("Источники для Yandex.Eda", YandexEatSource, true, MaxInputString);
            }

            if (source.ToLower().Contains(DeliveryClubSourceTextBoxName.ToLower()))
            {
                DeliveryClubSource = _viewManager.ShowKeyboard("Источники для DeliveryClub", DeliveryClubSource, true, MaxInputString);
            }

            if (source.ToLower().Contains(OwnDeliverySourceTextBoxName.ToLower()))
            {
                OwnDeliverySource = _viewManager.ShowKeyboard("Источники для своей доставки", OwnDeliverySource, true, MaxInputString);
            }

            if (source.ToLower().Contains(OtherSourceTextBoxName.ToLower()))
            {
                OtherSource = _viewManager.ShowKeyboard("Источники для прочих доставок", OtherSource, true, MaxInputString);
            }

            WindowState = WindowState.Maximized;
        }

        /// <summary>
        /// Setting this refreshes every edit property through the constructor's subscription.
        /// </summary>
        [Reactive]
        public PluginSettingsDto Settings { get; set; }

        [Reactive]
        public int MinutesToChangeStatus { get; set; }

        [Reactive]
        public string YandexEatSource { get; set; }

        [Reactive]
        public string DeliveryClubSource { get; set; }

        [Reactive]
        public string OwnDeliverySource { get; set; }

        [Reactive]
        public string OtherSource { get; set; }

        [Reactive]
        public bool IsEnableSoundNotification { get; set; }

        /// <summary>
        /// Starts Maximized and is switched to Minimized only while an input dialog or keyboard is
        /// open.
        /// </summary>
        [Reactive]
        public WindowState WindowState { get; set; }

        private readonly ReactiveCommand<Window, Unit> _acceptSettingsCommand;
        private readonly ReactiveCommand<Window, Unit> _cancelSettingsCommand;
        public ICommand AcceptSettingsCommand => _acceptSettingsCommand;

        public ICommand CancelSettingsCommand => _cancelSettingsCommand;

        /// <summary>
        /// These names are what callers of InsertDeliverySource must pass, or contain, to select a
        /// field.
        /// </summary>
        private const string YandexSourceTextBoxName = "YandexSourceTextBox";
        private const string DeliveryClubSourceTextBoxName = "DeliveryClubSourceTextBox";
        private const string OwnDeliverySourceTextBoxName = "OwnDeliverySourceTextBox";
        private const string OtherSourceTextBoxName = "OtherSourceTextBox";
        //Фронт режет строку по 256 символов...
        private const int MaxInputString = 256;

        #region IDisposable Support
        /// <summary>
        /// Releases the Settings subscription.
        /// </summary>
        public void Dispose()
        {
            _disposable?.Dispose();
        }

        private readonly CompositeDisposable _disposable = new CompositeDisposable();
        private readonly IWidgetSettingsModel _model;
        private readonly IViewManager _viewManager;
        #endregion
    }
}
