/*
 * Settings store: the current settings and a save that reports success.
 */
namespace Plugin.Extension
{
    public interface IWidgetSettingsModel
    {
        PluginSettingsDto Settings { get; }

        bool Save(PluginSettingsDto settings);
    }
}
