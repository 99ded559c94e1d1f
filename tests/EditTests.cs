/*
 * Drives the Edit control's folder import over HTTP. The first test imports a folder and checks
 * three things. Only the images that are not already thumbnails become rows. A -thumb file is
 * written beside each of them. The other files are left alone. The second test checks that a
 * replace uses the folder contents found at the last refresh, not files added after it.
 */
using System.IO;
using System.Linq;
using net.ixlavio.CameraSlideshow.Components;
using Xunit;

namespace net.ixlavio.CameraSlideshow.Tests
{
    public class EditTests
    {
        [Fact]
        public void ImportAddsTheFolderImagesWithThumbnails()
        {
            var module = new Module();
            // c-thumb.jpg already has a thumbnail name and notes.txt is not an image, so neither
            // should become a media row.
            string folder = Module.Folder("import" + module.Id, "a.png", "b.jpg", "c-thumb.jpg", "notes.txt");

            module.Import("import" + module.Id);

            Assert.Equal(2, DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id)).Rows.Count);
            Assert.Contains("/Portals/0/import" + module.Id + "/a.png</a>", module.Html);
            Assert.Contains("<img src=\"/Portals/0/import" + module.Id + "/b-thumb.jpg\"", module.Html);
            Assert.True(File.Exists(Path.Combine(folder, "a-thumb.png")));
            Assert.True(File.Exists(Path.Combine(folder, "b-thumb.jpg")));
            // Ordinal order puts a-thumb.png before a.png; the exact list shows that no thumbnail
            // was made for c-thumb.jpg or notes.txt.
            Assert.Equal(new[] { "a-thumb.png", "a.png", "b-thumb.jpg", "b.jpg", "c-thumb.jpg", "notes.txt" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f, System.StringComparer.Ordinal));
        }

        [Fact]
        public void ReplaceTakesTheFolderImagesThatTheRefreshFound()
        {
            var module = new Module();
            Module.Folder("first" + module.Id, "a.png");
            module.Import("first" + module.Id);
            string second = Module.Folder("second" + module.Id, "b.png");
            module.Open("Edit");
            module.Submit("LinkButton2");
            // c.png is written after the refresh, so the replace that follows must not see it
            // until Import refreshes again.
            Module.Folder("second" + module.Id, "c.png");

            module.Submit("LinkButton3", "DropDownList1=" + module.Option("/second" + module.Id + "/"));
            Assert.Contains("/second" + module.Id + "/b.png</a>", module.Html);
            Assert.DoesNotContain("c.png</a>", module.Html);
            Assert.DoesNotContain("a.png</a>", module.Html);

            module.Import("second" + module.Id, "LinkButton3");
            Assert.Contains("/second" + module.Id + "/c.png</a>", module.Html);
            Assert.Equal(2, DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id)).Rows.Count);
        }
    }
}
