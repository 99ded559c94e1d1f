/*
 * Static pass-through to DataProvider.Instance() for a module's settings row: get, add (returning
 * the provider's new id), update and delete, keyed by module id except addObject, which reads it
 * from the object itself.
 */
using System;
using System.Data; 

namespace net.ixlavio.CameraSlideshow.Components 
{ 
	public class cObjectController 
	{ 
        public static IDataReader getObject(int moduleId)
        {
            return CameraSlideshow.Data.DataProvider.Instance().getObject(moduleId);
        }

        public static int addObject(cObject o)
        {
            return CameraSlideshow.Data.DataProvider.Instance().addObject(o);
        }

        public static void updateObject(cObject o, int moduleId)
        {
            CameraSlideshow.Data.DataProvider.Instance().updateObject(o,moduleId);
        }

        public static void deleteObject(int moduleId)
        {
            CameraSlideshow.Data.DataProvider.Instance().deleteObject(moduleId);
        } 
	} 
} 
