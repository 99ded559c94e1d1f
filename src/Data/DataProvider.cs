/*
 * Defines the abstract data contract for slideshow settings and media and hands out one shared
 * concrete provider. Instance() creates the implementation by reflection on its first call and
 * keeps it in a static field, so later controller calls reuse that object. GetConnection
 * separately builds and opens a raw SQL connection from the site's default data provider settings.
 */
using System; 
using System.Data; 
using System.Data.SqlClient;

using DotNetNuke; 
using DotNetNuke.Framework.Providers;
using DotNetNuke.Common.Utilities;
using DotNetNuke.ComponentModel;

using Microsoft.ApplicationBlocks.Data;

using net.ixlavio.CameraSlideshow.Components;

namespace net.ixlavio.CameraSlideshow.Data
{
    public abstract class DataProvider
    {
        /// <summary>
        /// Null until the first Instance() call, then holds the provider reused by later calls.
        /// </summary>
        private static DataProvider provider;

        #region Abstract methods

        //Object
        public abstract IDataReader getObject(int moduleId);
        public abstract int addObject(cObject o);
        public abstract void updateObject(cObject o, int moduleId);
        public abstract void deleteObject(int moduleId);
        
        //Media
        public abstract IDataReader getMedia(int mediaObjectId);
        public abstract IDataReader getMediaByObject(int moduleId);
        public abstract int addMedia(cMediaObject m);
        public abstract void updateMedia(cMediaObject m);
        public abstract void deleteMedia(int mediaObjectId);
        public abstract void deleteAllMedia(int moduleId);
        #endregion

        public static DataProvider Instance()
        {
            if (provider == null)
            {
                // throwOnError is true, so a missing assembly or type throws here; ignoreCase is
                // true, so the lowercase 'p' in this name still resolves to SqlDataProvider.
                Type objType = Type.GetType("net.ixlavio.CameraSlideshow.Data.SqlDataprovider,CameraSlideshow", true, true);
                provider = (DataProvider)Activator.CreateInstance(objType);
                // Also stores the instance in the DNN data cache under its full type name, though
                // Instance() itself reads only the static field.
                DotNetNuke.Common.Utilities.DataCache.SetCache(objType.FullName, provider); //set cache
            }
            return provider;
        }

        /// <summary>
        /// Prefers the appSettings entry named by the provider's connectionStringName attribute and
        /// falls back to its connectionString attribute; the connection comes back already open, so
        /// the caller must close it.
        /// </summary>
        public static IDbConnection GetConnection()
        {
            ProviderConfiguration _providerConfiguration = ProviderConfiguration.GetProviderConfiguration("data");

            Provider objProvider = ((Provider)_providerConfiguration.Providers[_providerConfiguration.DefaultProvider]);

            //strConnection to use
            string strConnection;
            //use the connection string specified in the web.config appSettings for the specified connectionStringName
            if (!string.IsNullOrEmpty(objProvider.Attributes["connectionStringName"]) && !string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings[objProvider.Attributes["connectionStringName"]]))
            {
                strConnection = System.Configuration.ConfigurationManager.AppSettings[objProvider.Attributes["connectionStringName"]];
            }
            else //use regular connection string
            {
                strConnection = objProvider.Attributes["connectionString"];
            }

            IDbConnection connection = new SqlConnection();
            connection.ConnectionString = strConnection;
            connection.Open();
            return connection;
        }


    }

}
