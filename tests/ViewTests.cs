/*
 * Tests the module's views by driving Module through Open and Submit, then checking the returned
 * HTML and the stored rows. WithImages builds a module with two imported images, which two of the
 * tests reuse. DataLayerTests.Load turns controller results into tables that the tests read by row
 * index. Every test makes its own module, so the module Id keeps folders and records apart.
 */
using System.IO;
using net.ixlavio.CameraSlideshow.Components;
using Xunit;

namespace net.ixlavio.CameraSlideshow.Tests
{
    public class ViewTests
    {
        /// <summary>A module with the images a.png and b.jpg imported through its Edit control.</summary>
        public static Module WithImages()
        {
            var module = new Module();
            // This first display runs before the import; the next test shows that a first display
            // saves the default settings.
            module.Open("");
            // The folder name carries the module Id, which the view's /Portals/0/module{Id}/ URLs
            // are checked against.
            Module.Folder("module" + module.Id, "a.png", "b.jpg");
            module.Import("module" + module.Id);
            return module;
        }

        [Fact]
        public void FirstDisplaySavesTheDefaultSettingsAndSaysThereAreNoImages()
        {
            var module = new Module();
            Assert.Contains("no images yet", module.Open(""));
            Assert.Equal("rightTop", DataLayerTests.Load(cObjectController.getObject(module.Id)).Rows[0]["objectPiePosition"]);
        }

        [Fact]
        public void ShowsTheImagesAsACameraSlideshowWithTheModuleSettings()
        {
            Module module = WithImages();
            var media = DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id));
            // Row 1 is taken to be b.jpg, because the data-link assertion below expects the target
            // on b.jpg's slide. The caption's markup is expected to appear unescaped.
            cMediaObjectController.updateMedia(new cMediaObject { mediaObjectId = (int)media.Rows[1]["mediaObjectId"], moduleId = module.Id, mediaObjectUrl = media.Rows[1]["mediaObjectUrl"].ToString(), mediaObjectCaption = "<em>Bridge</em>", mediaObjectTarget = "http://localhost/bridge" });

            string html = module.Open("");
            string folder = "/Portals/0/module" + module.Id + "/";
            // a.png was never updated, so its div is expected without data-link, and each
            // thumbnail path puts -thumb before the extension.
            Assert.Contains("<div data-src=\"" + folder + "a.png\" data-thumb=\"" + folder + "a-thumb.png\">", html);
            Assert.Contains("<div data-src=\"" + folder + "b.jpg\" data-thumb=\"" + folder + "b-thumb.jpg\" data-link=\"http://localhost/bridge\">", html);
            Assert.Contains("<div class=\"camera_caption\"><em>Bridge</em></div>", html);
            Assert.Contains("jQuery('#camera_wrap_" + module.Id + "').camera({", html);
            Assert.Contains("alignment: 'topLeft',", html);
            Assert.Contains("loaderOpacity: 0.8,", html);
            Assert.Contains("piePosition: 'rightTop',", html);
            Assert.Contains("thumbnails: false,", html);
            Assert.Contains("time: 5000,", html);
            Assert.Contains("<a href=\"/Default.aspx?tabid=1&amp;ctl=Edit&amp;mid=" + module.Id + "\">Edit Images</a>", html);
        }

        [Fact]
        public void ReArrangeOpens()
        {
            // This runs on a fresh module with no images and must still render a post form without
            // error text.
            string html = new Module().Open("ReArrange");
            Assert.Contains("<form method=\"post\"", html);
            Assert.DoesNotContain("Error", html);
        }

        [Fact]
        public void AnImageWhoseFileWasDeletedIsLeftOutAndCanStillBeDeleted()
        {
            Module module = WithImages();
            int deleted = (int)DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id)).Rows[1]["mediaObjectId"];
            // Only the file on disk is removed, so the record in row 1 stays.
            File.Delete(Path.Combine(Module.SiteDir, "Portals", "0", "module" + module.Id, "b.jpg"));

            string html = module.Open("");
            Assert.Contains("<div data-src=\"/Portals/0/module" + module.Id + "/a.png\"", html);
            Assert.DoesNotContain("b.jpg", html);
            // The Edit list must still render even though one image's file is missing.
            Assert.Contains("FileID=", module.Open("Edit"));
            module.Open("EditItem", "&Id=" + deleted);
            // Submitting LinkButton2 on the missing image's EditItem view deletes its record, so
            // only a.png's row should remain.
            module.Submit("LinkButton2");
            Assert.Equal(1, DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id)).Rows.Count);
        }
    }
}
