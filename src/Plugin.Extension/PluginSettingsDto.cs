/*
 * Serialized settings. Each source field holds newline-separated source names, and
 * MinutesToChangeStatus sets the age at which an order becomes overdue.
 */
namespace Plugin.Extension
{
    public class PluginSettingsDto
    {
        public int MinutesToChangeStatus { get; set; }

        public string YandexEatSource { get; set; }

        public string DeliveryClubSource { get; set; }

        public string OwnDeliverySource { get; set; }

        public string OtherSource { get; set; }

        public bool IsEnableSoundNotification { get; set; }
    }
}
