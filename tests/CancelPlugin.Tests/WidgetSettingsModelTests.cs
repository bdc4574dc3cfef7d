/*
 * Saves to a random relative file and checks that the held Settings object and a fresh load both
 * see the values. Then it checks that a save into a missing folder fails and keeps the defaults.
 */
using CancelPlugin.App;
using Plugin.Extension;
using System.IO;
using Xunit;

namespace CancelPlugin.Tests
{
    public class WidgetSettingsModelTests
    {
        [Fact]
        public void SavedSettingsAreLoadedAndFailedSaveKeepsThem()
        {
            var path = Path.GetRandomFileName();
            var model = new WidgetSettingsModel(path);
            var settings = model.Settings;

            Assert.True(model.Save(new PluginSettingsDto { MinutesToChangeStatus = 7, OtherSource = "Other" }));
            // settings was taken before Save, which shows Save copies values into the same object.
            Assert.Equal(7, settings.MinutesToChangeStatus);
            Assert.Equal("Other", new WidgetSettingsModel(path).Settings.OtherSource);

            model = new WidgetSettingsModel(Path.Combine("missing", path));
            // The folder "missing" does not exist, so File.Create throws
            // DirectoryNotFoundException, an IOException, and Save returns false.
            Assert.False(model.Save(new PluginSettingsDto { MinutesToChangeStatus = 7 }));
            Assert.Equal(0, model.Settings.MinutesToChangeStatus);
        }
    }
}
