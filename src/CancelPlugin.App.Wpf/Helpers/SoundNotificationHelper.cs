/*
 * Plays Windows system sounds: Hand for overdue orders, Asterisk for pending ones.
 */
using System.Media;

namespace CancelPlugin.App.Wpf.Helpers
{
    public static class SoundNotificationHelper
    {
        public static void Overdue()
        {
            SystemSounds.Hand.Play();
        }

        public static void Pending()
        {
            SystemSounds.Asterisk.Play();
        }
    }
}
