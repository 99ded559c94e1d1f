/*
 * Exposes static media operations that each forward directly to the shared provider from
 * DataProvider.Instance(), adding no logic of their own. getMedia and getMediaByObject hand the
 * provider's reader back unread, addMedia returns the id the insert procedure reports, and
 * deleteAllMedia clears every row for one module.
 */
using System; 
using System.Data; 
     
namespace net.ixlavio.CameraSlideshow.Components 
{ 
    public class cMediaObjectController
    { 
        public static IDataReader getMedia(int mediaObjectId)
        {
            return CameraSlideshow.Data.DataProvider.Instance().getMedia(mediaObjectId);
        }

        public static IDataReader getMediaByObject(int moduleId)
        {
            return CameraSlideshow.Data.DataProvider.Instance().getMediaByObject(moduleId);
        }

        /// <summary>
        /// Returns whatever scalar the insert procedure selects, converted to an int.
        /// </summary>
        public static int addMedia(cMediaObject m)
        {
            return CameraSlideshow.Data.DataProvider.Instance().addMedia(m);
        }

        public static void updateMedia(cMediaObject m)
        {
            CameraSlideshow.Data.DataProvider.Instance().updateMedia(m);
        }

        public static void deleteMedia(int mediaObjectId)
        {
            CameraSlideshow.Data.DataProvider.Instance().deleteMedia(mediaObjectId);
        }

        public static void deleteAllMedia(int moduleId)
        {
            CameraSlideshow.Data.DataProvider.Instance().deleteAllMedia(moduleId);
        }
	} 
} 
