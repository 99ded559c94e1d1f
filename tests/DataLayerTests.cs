/*
 * Tests the data controllers directly against the site's database. One test adds a module's
 * settings row, updates it and reads it back. The other adds, updates, lists and deletes media
 * rows, one at a time and for a whole module. Each test takes fresh ids from new Module(), so rows
 * left by other tests or runs don't match. The Module objects serve only as a source of ids here.
 */
using System.Data;
using net.ixlavio.CameraSlideshow.Components;
using Xunit;

namespace net.ixlavio.CameraSlideshow.Tests
{
    public class DataLayerTests
    {
        /// <summary>
        /// Copies the reader into a DataTable so that its rows can be indexed and counted after the
        /// reader has been read through.
        /// </summary>
        public static DataTable Load(IDataReader reader)
        {
            var table = new DataTable();
            table.Load(reader);
            return table;
        }

        [Fact]
        public void SettingsRowIsSavedReadAndUpdatedForItsModule()
        {
            int moduleId = new Module().Id;
            var settings = new cObject { moduleId = moduleId, objectAlignment = "center", objectAutoAdvance = true, objectPiePosition = "leftTop", objectLoaderOpacity = 0.5f, objectTime = 4000 };
            // Only a positive return value is checked; the test later finds the row again by
            // moduleId.
            Assert.True(cObjectController.addObject(settings) > 0);

            settings.objectAlignment = "bottomRight";
            settings.objectAutoAdvance = false;
            settings.objectTime = 6000;
            // The module id is passed separately from the object, and the read that follows uses
            // the same id.
            cObjectController.updateObject(settings, moduleId);

            DataRow row = Load(cObjectController.getObject(moduleId)).Rows[0];
            Assert.Equal("bottomRight", row["objectAlignment"].ToString());
            // The bool column reads back as the text False and the float as 0.5. objectPiePosition
            // was not changed before the update, so it keeps leftTop.
            Assert.Equal("False", row["objectAutoAdvance"].ToString());
            Assert.Equal("leftTop", row["objectPiePosition"].ToString());
            Assert.Equal("0.5", row["objectLoaderOpacity"].ToString());
            Assert.Equal(6000, row["objectTime"]);
            // A brand-new module id has no settings row, so a read returns only that module's row.
            Assert.Empty(Load(cObjectController.getObject(new Module().Id)).Rows);
        }

        [Fact]
        public void MediaAreAddedListedUpdatedAndDeletedByModule()
        {
            int moduleId = new Module().Id, otherModuleId = new Module().Id;
            int first = cMediaObjectController.addMedia(new cMediaObject { moduleId = moduleId, mediaObjectUrl = "FileID=1", mediaObjectCaption = "" });
            int second = cMediaObjectController.addMedia(new cMediaObject { moduleId = moduleId, mediaObjectUrl = "FileID=2", mediaObjectCaption = "" });
            // A row under a second module checks that listing and bulk deletion stay within one
            // moduleId.
            cMediaObjectController.addMedia(new cMediaObject { moduleId = otherModuleId, mediaObjectUrl = "FileID=3", mediaObjectCaption = "" });

            cMediaObjectController.updateMedia(new cMediaObject { mediaObjectId = first, moduleId = moduleId, mediaObjectUrl = "FileID=1", mediaObjectCaption = "<b>Bridge</b>", mediaObjectTarget = "http://localhost/a" });
            DataRow row = Load(cMediaObjectController.getMedia(first)).Rows[0];
            Assert.Equal("<b>Bridge</b>", row["mediaObjectCaption"]);
            Assert.Equal("http://localhost/a", row["mediaObjectTarget"]);
            // The second row's caption is still empty, so updateMedia changed only the row whose
            // mediaObjectId it was given.
            Assert.Equal("", Load(cMediaObjectController.getMedia(second)).Rows[0]["mediaObjectCaption"]);
            Assert.Equal(2, Load(cMediaObjectController.getMediaByObject(moduleId)).Rows.Count);

            cMediaObjectController.deleteMedia(first);
            DataTable media = Load(cMediaObjectController.getMediaByObject(moduleId));
            Assert.Equal(second, media.Rows[0]["mediaObjectId"]);
            Assert.Equal(1, media.Rows.Count);

            cMediaObjectController.deleteAllMedia(moduleId);
            Assert.Empty(Load(cMediaObjectController.getMediaByObject(moduleId)).Rows);
            // deleteAllMedia left the other module's single row in place.
            Assert.Equal(1, Load(cMediaObjectController.getMediaByObject(otherModuleId)).Rows.Count);
        }
    }
}
