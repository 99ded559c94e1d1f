/*
 * Drives the Settings control over HTTP. The form must show the stored settings. Update must save
 * the posted values so that the view's script uses them, and a non-numeric time must save none of
 * the changes.
 */
using net.ixlavio.CameraSlideshow.Components;
using Xunit;

namespace net.ixlavio.CameraSlideshow.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void TheFormShowsTheStoredSettingsAndUpdateSavesThemForTheView()
        {
            Module module = ViewTests.WithImages();
            module.Open("Settings");
            Assert.Equal("topLeft", module.Selected("drpAlignment"));
            Assert.Equal("rightTop", module.Selected("drpPiePosition"));
            Assert.Equal("False", module.Selected("drpThumbnails"));
            Assert.Contains("value=\"5000\" name=\"ctr" + module.Id + "$txtTime\"", module.Html);

            // cmdUpdate is posted by name. The host page then redirects, and HttpClient follows,
            // so the string returned is the view.
            string view = module.Submit("cmdUpdate", "drpLoader=bar", "drpPiePosition=leftBottom", "txtTime=9000", "txtLoaderOpacity=0.5", "drpThumbnails=True");
            Assert.Contains("loader: 'bar',", view);
            Assert.Contains("piePosition: 'leftBottom',", view);
            Assert.Contains("time: 9000,", view);
            Assert.Contains("loaderOpacity: 0.5,", view);
            Assert.Contains("thumbnails: true,", view);
            Assert.Contains("alignment: 'topLeft',", view);
        }

        [Fact]
        public void ANonNumericTimeSavesNoneOfTheChanges()
        {
            var module = new Module();
            module.Open("");
            module.Open("Settings");
            // Before this update the row holds loader pie and time 5000. Both must be unchanged
            // afterwards, even though drpLoader=bar is a valid value.
            module.Submit("cmdUpdate", "drpLoader=bar", "txtTime=soon");
            var row = DataLayerTests.Load(cObjectController.getObject(module.Id)).Rows[0];
            Assert.Equal("pie", row["objectLoader"]);
            Assert.Equal(5000, row["objectTime"]);
        }
    }
}
