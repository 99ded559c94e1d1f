/*
 * Drives the EditItem control over HTTP for one image of a module. The media id goes in the query,
 * and the form then shows the stored caption and link. LinkButton1 saves the posted caption and
 * target, and LinkButton2 deletes the row. Each test checks the database, and the update test also
 * checks the rendered view. A second module that opens the first module's media id must leave that
 * row as it was.
 */
using System.Data;
using net.ixlavio.CameraSlideshow.Components;
using Xunit;

namespace net.ixlavio.CameraSlideshow.Tests
{
    public class EditItemTests
    {
        [Fact]
        public void UpdateChangesTheCaptionAndLinkOfThatImageOnly()
        {
            Module module = ViewTests.WithImages();
            DataTable media = DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id));
            int first = (int)media.Rows[0]["mediaObjectId"], second = (int)media.Rows[1]["mediaObjectId"];
            // Seeds a caption with markup and a link straight into the database, so the form's
            // first values can be checked; the URL is passed back unchanged.
            cMediaObjectController.updateMedia(new cMediaObject { mediaObjectId = first, moduleId = module.Id, mediaObjectUrl = media.Rows[0]["mediaObjectUrl"].ToString(), mediaObjectCaption = "Old <b>caption</b>", mediaObjectTarget = "http://localhost/old" });

            module.Open("EditItem", "&Id=" + first);
            Assert.Contains("<img src=\"/Portals/0/module" + module.Id + "/a.png\"", module.Html);
            // The caption appears HTML-encoded inside the editor's textarea, and Submit decodes it
            // again when it posts the form.
            Assert.Contains("Old &lt;b&gt;caption&lt;/b&gt;</textarea>", module.Html);
            Assert.Contains("value=\"http://localhost/old\"", module.Html);

            // teCaption$RichText is matched to the TextBox inside the TextEditor control; the new
            // caption holds markup and must be stored verbatim.
            module.Submit("LinkButton1", "teCaption$RichText=<p>New <em>caption</em></p>", "txtTarget=http://localhost/new");
            // The page returned after the save still lists the module's other image.
            Assert.Contains("b.jpg</a>", module.Html);
            DataRow row = DataLayerTests.Load(cMediaObjectController.getMedia(first)).Rows[0];
            Assert.Equal("<p>New <em>caption</em></p>", row["mediaObjectCaption"]);
            Assert.Equal("http://localhost/new", row["mediaObjectTarget"]);
            Assert.Equal("", DataLayerTests.Load(cMediaObjectController.getMedia(second)).Rows[0]["mediaObjectCaption"]);
            string view = module.Open("");
            Assert.Contains("data-link=\"http://localhost/new\">", view);
            // The view writes the target as data-link and puts the caption, unencoded, inside
            // camera_caption.
            Assert.Contains("<div class=\"camera_caption\"><p>New <em>caption</em></p></div>", view);
        }

        [Fact]
        public void DeleteRemovesThatImageOnly()
        {
            Module module = ViewTests.WithImages();
            DataTable media = DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id));

            module.Open("EditItem", "&Id=" + media.Rows[1]["mediaObjectId"]);
            module.Submit("LinkButton2");

            Assert.Contains("a.png</a>", module.Html);
            Assert.DoesNotContain("b.jpg</a>", module.Html);
            // The row that remains is the first one, so the delete removed the row whose id was in
            // the query.
            Assert.Equal(media.Rows[0]["mediaObjectId"], DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id)).Rows[0]["mediaObjectId"]);
            Assert.Equal(1, DataLayerTests.Load(cMediaObjectController.getMediaByObject(module.Id)).Rows.Count);
        }

        [Fact]
        public void AnotherModulesImageIsNeitherRewrittenNorDeleted()
        {
            Module owner = ViewTests.WithImages();
            int id = (int)DataLayerTests.Load(cMediaObjectController.getMediaByObject(owner.Id)).Rows[0]["mediaObjectId"];
            var other = new Module();

            // other is a new module with no images of its own; it opens the owner's media id under
            // its own mid.
            other.Open("EditItem", "&Id=" + id);
            other.Submit("LinkButton1", "txtTarget=http://localhost/other");
            other.Open("EditItem", "&Id=" + id);
            other.Submit("LinkButton2");

            DataRow row = DataLayerTests.Load(cMediaObjectController.getMedia(id)).Rows[0];
            Assert.Equal(owner.Id, row["moduleId"]);
            // The owner's row keeps its moduleId and a null or empty target, so neither the update
            // nor the delete from the other module took effect.
            Assert.Equal("", row["mediaObjectTarget"].ToString());
        }
    }
}
