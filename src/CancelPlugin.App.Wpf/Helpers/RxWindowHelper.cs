/*
 * Shared widget-open flag: starts false and gives its latest value to each new subscriber.
 */
using System.Reactive.Subjects;

namespace CancelPlugin.App.Wpf.Helpers
{
    public static class RxWindowHelper
    {
        public static BehaviorSubject<bool> WidgetOpenStatus { get; } = new BehaviorSubject<bool>(false);
    }
}
