/*
 * Loads settings from an XML file when created, with defaults if the file is missing, and saves
 * them back. Settings stays the same object for the model's lifetime, and a successful save copies
 * the new values into it.
 */
using Plugin.Extension;
using System;
using System.IO;
using System.Xml.Serialization;

namespace CancelPlugin.App
{
    public class WidgetSettingsModel : IWidgetSettingsModel
    {
        public WidgetSettingsModel(string path)
        {
            _path = path;
            Settings = new PluginSettingsDto();

            // A file that exists but does not deserialize makes the constructor throw, because
            // nothing here catches the error.
            if (File.Exists(path))
            {
                using (var stream = File.OpenRead(path))
                {
                    Settings = (PluginSettingsDto)_serializer.Deserialize(stream);
                }
            }
        }

        public PluginSettingsDto Settings { get; }

        public bool Save(PluginSettingsDto settings)
        {
            try
            {
                // File.Create overwrites the whole file.
                using (var stream = File.Create(_path))
                {
                    _serializer.Serialize(stream, settings);
                }
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // On an IO or access error, Settings keeps its old values and other exceptions
                // propagate.
                return false;
            }

            //Виджет держит прежний объект настроек
            foreach (var property in typeof(PluginSettingsDto).GetProperties())
            {
                // Copies every public property, so a property added to the DTO is copied too if it
                // has a public setter. This runs only after the file write has succeeded.
                property.SetValue(Settings, property.GetValue(settings));
            }

            return true;
        }

        private readonly XmlSerializer _serializer = new XmlSerializer(typeof(PluginSettingsDto));
        private readonly string _path;
    }
}
