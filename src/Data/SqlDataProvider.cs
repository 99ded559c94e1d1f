/*
 * Implements the data contract with SQL Server stored procedures run through the ApplicationBlocks
 * SqlHelper. The constructor reads the default data provider's settings once and normalizes the
 * owner and qualifier prefixes. Each method builds a procedure name from those prefixes, binds
 * parameters and runs against the stored connection string. Reads return readers, inserts return
 * the scalar id the procedure selects, and updates and deletes return nothing.
 */
using System;
using System.Data; 
using System.Data.SqlClient;
 
using DotNetNuke; 
using DotNetNuke.Common; 
using DotNetNuke.Common.Utilities; 
using DotNetNuke.Entities.Modules; 
using DotNetNuke.Framework.Providers; 
 
using net.ixlavio.CameraSlideshow.Components;

using Microsoft.ApplicationBlocks.Data;

namespace net.ixlavio.CameraSlideshow.Data
{
    public class SqlDataProvider : DataProvider
    {
        #region Private Members
        /// <summary>
        /// Configuration section name; DataProvider.GetConnection reads the same section.
        /// </summary>
        private const string ProviderType = "data";
        /// <summary>
        /// Fixed prefix that keeps this module's procedures apart from others in the same database.
        /// </summary>
        private const string ModuleQualifier = "CameraSlideshow_";

        private readonly string _connectionString;
        private readonly string _providerPath;
        private readonly string _objectQualifier;
        private readonly string _databaseOwner;
        /// <summary>
        /// A field initializer, so it is already set when the constructor body reads from it.
        /// </summary>
        private readonly ProviderConfiguration _providerConfiguration = ProviderConfiguration.GetProviderConfiguration(ProviderType);
        #endregion

        #region Constructors
        public SqlDataProvider()
        {
            // The default provider entry; its attributes supply the fallback connection string,
            // provider path, qualifier and owner.
            Provider objProvider = ((Provider)(_providerConfiguration.Providers[_providerConfiguration.DefaultProvider]));

            // Read the configuration specific information for this provider
            _connectionString = Config.GetConnectionString();


            // if connection string is not specified in web.config then 
            // read the attribute
            if (string.IsNullOrEmpty(_connectionString))
            {
                // Reached only when Config.GetConnectionString() returns null or an empty string.
                _connectionString = objProvider.Attributes["connectionString"];
            }
            _providerPath = objProvider.Attributes["providerPath"];
            _objectQualifier = objProvider.Attributes["objectQualifier"];

            // Adds a trailing underscore so the qualifier joins cleanly, e.g. 'dnn' becomes
            // 'dnn_'; a null or empty qualifier is left unchanged.
            if (!string.IsNullOrEmpty(_objectQualifier) && _objectQualifier.EndsWith("_", StringComparison.Ordinal) == false)
            {
                _objectQualifier += "_";
            }

            _databaseOwner = objProvider.Attributes["databaseOwner"];

            // Same rule for the owner: 'dbo' becomes 'dbo.' so it can lead a procedure name.
            if (!string.IsNullOrEmpty(_databaseOwner) && _databaseOwner.EndsWith(".", StringComparison.Ordinal) == false)
            {
                _databaseOwner += ".";
            } 
        } 
        #endregion

        #region Properties 
        public string ConnectionString
        {
            get
            {
                return _connectionString;
            }
        }

        public string ProviderPath
        {
            get
            {
                return _providerPath;
            }
        }

        public string ObjectQualifier
        {
            get
            {
                return _objectQualifier;
            }
        }

        public string DatabaseOwner
        {
            get
            {
                return _databaseOwner;
            }
        }

        private string NamePrefix
        {
            get
            {
                // With owner 'dbo.' and qualifier 'dnn_' the select procedure becomes
                // 'dbo.dnn_CameraSlideshow_tblObjectSelect'; with both null, C# concatenation
                // treats them as empty, giving 'CameraSlideshow_tblObjectSelect'.
                return DatabaseOwner + ObjectQualifier + ModuleQualifier;
            } 
        }
     
        #endregion    

        /// <summary>
        /// Returns DBNull.Value when Field holds DNN's null sentinel for its type, otherwise Field
        /// itself.
        /// </summary>
        private static object GetNull(object Field)
        {
            return DotNetNuke.Common.Utilities.Null.GetNull(Field, DBNull.Value);
        } 

        #region Object
        public override IDataReader getObject(int moduleId)
        {
            string connection = ConnectionString;
            string procedure = NamePrefix + "tblObjectSelect";
            SqlParameter[] prm = { new SqlParameter("@moduleId", moduleId) };
            // This SqlHelper overload takes parameter values, discovers the procedure's own
            // parameters and assigns the values by position, so the order of prm matters and the
            // name given here does not pick the parameter.
            return SqlHelper.ExecuteReader(connection, procedure, prm);
        }

        public override int addObject(cObject o)
        {
            string connection = ConnectionString;
            CommandType type = CommandType.StoredProcedure;
            string procedure = NamePrefix + "tblObjectInsert";
            // This overload binds parameters by name, so each name must match the procedure; a
            // string property left null gets a null Value, which ADO.NET sends as the parameter's
            // default rather than SQL NULL.
            SqlParameter[] prm = {
                new SqlParameter("@objectAlignment", o.objectAlignment),                               
                new SqlParameter("@objectAutoAdvance", o.objectAutoAdvance),                       
                new SqlParameter("@objectTransitions", o.objectTransitions),    
                new SqlParameter("@objectHeight", o.objectHeight),
                new SqlParameter("@objectHover", o.objectHover),
                new SqlParameter("@objectLoader", o.objectLoader),
                new SqlParameter("@objectLoaderColor", o.objectLoaderColor),
                new SqlParameter("@objectLoaderBgColor", o.objectLoaderBgColor),
                new SqlParameter("@objectLoaderOpacity", o.objectLoaderOpacity),
                new SqlParameter("@objectNavigation", o.objectNavigation),
                new SqlParameter("@objectNavigationHover", o.objectNavigationHover),
                new SqlParameter("@objectPlayPause", o.objectPlayPause),
                new SqlParameter("@objectPauseOnClick", o.objectPauseOnClick),
                new SqlParameter("@objectPieDiameter", o.objectPieDiameter),
                new SqlParameter("@objectPiePosition", o.objectPiePosition),
                new SqlParameter("@objectPortrait", o.objectPortrait),
                new SqlParameter("@objectThumbnails", o.objectThumbnails),
                new SqlParameter("@objectTime", o.objectTime),
                new SqlParameter("@objectTransPeriod", o.objectTransPeriod),
                new SqlParameter("@objectPagination", o.objectPagination),
                new SqlParameter("@moduleId", o.moduleId)
                };

            // Convert.ToInt32 gives 0 when no row comes back and throws on a DBNull scalar.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(connection, type, procedure, prm));
        }

        public override void updateObject(cObject o, int moduleId)
        {
            string connection = ConnectionString;
            CommandType type = CommandType.StoredProcedure;
            string procedure = NamePrefix + "tblObjectUpdate";
            // Same fields as addObject, but the module id is passed separately as @mId and locates
            // the row to update.
            SqlParameter[] prm = {
                new SqlParameter("@objectAlignment", o.objectAlignment),                               
                new SqlParameter("@objectAutoAdvance", o.objectAutoAdvance),                       
                new SqlParameter("@objectTransitions", o.objectTransitions),    
                new SqlParameter("@objectHeight", o.objectHeight),
                new SqlParameter("@objectHover", o.objectHover),
                new SqlParameter("@objectLoader", o.objectLoader),
                new SqlParameter("@objectLoaderColor", o.objectLoaderColor),
                new SqlParameter("@objectLoaderBgColor", o.objectLoaderBgColor),
                new SqlParameter("@objectLoaderOpacity", o.objectLoaderOpacity),
                new SqlParameter("@objectNavigation", o.objectNavigation),
                new SqlParameter("@objectNavigationHover", o.objectNavigationHover),
                new SqlParameter("@objectPlayPause", o.objectPlayPause),
                new SqlParameter("@objectPauseOnClick", o.objectPauseOnClick),
                new SqlParameter("@objectPieDiameter", o.objectPieDiameter),
                new SqlParameter("@objectPiePosition", o.objectPiePosition),
                new SqlParameter("@objectPortrait", o.objectPortrait),
                new SqlParameter("@objectThumbnails", o.objectThumbnails),
                new SqlParameter("@objectTime", o.objectTime),
                new SqlParameter("@objectTransPeriod", o.objectTransPeriod),
                new SqlParameter("@objectPagination", o.objectPagination),
                new SqlParameter("@mId", moduleId)
                };

            // Run as a scalar call only for its side effect; the result is discarded.
            SqlHelper.ExecuteScalar(connection, type, procedure, prm);
        }

        public override void deleteObject(int moduleId)
        {
            string connection = ConnectionString;
            string procedure = NamePrefix + "tblObjectDelete";
            SqlParameter[] prm = { new SqlParameter("@mId", moduleId) };
            // Positional binding as in getObject: the single value fills the procedure's first
            // parameter.
            SqlHelper.ExecuteNonQuery(connection, procedure, prm);
        }
        #endregion

        #region Media
        public override IDataReader getMedia(int mediaObjectId)
        {
            string connection = ConnectionString;
            string procedure = NamePrefix + "tblMediaSelect";
            SqlParameter[] prm = { new SqlParameter("@mediaObjectId", mediaObjectId) };
            // Returns the rows for one media id; EditItem reads the first row as the slide being
            // edited.
            return SqlHelper.ExecuteReader(connection, procedure, prm);
        }

        public override IDataReader getMediaByObject(int moduleId)
        {
            string connection = ConnectionString;
            string procedure = NamePrefix + "tblMediaSelectByObject";
            SqlParameter[] prm = { new SqlParameter("@mId", moduleId) };
            // Returns every media row of one module; Edit loads the reader straight into a
            // DataTable.
            return SqlHelper.ExecuteReader(connection, procedure, prm);
        }

        public override int addMedia(cMediaObject m)
        {
            string connection = ConnectionString;
            CommandType type = CommandType.StoredProcedure;
            string procedure = NamePrefix + "tblMediaInsert";
            // The procedure receives no id; the new id is the scalar it selects, returned below.
            SqlParameter[] prm = {                 
                new SqlParameter("@mId", m.moduleId),
                new SqlParameter("@mediaObjectCaption", m.mediaObjectCaption),
                new SqlParameter("@mediaObjectTarget", m.mediaObjectTarget),
                new SqlParameter("@mediaObjectUrl", m.mediaObjectUrl)
                };

            // Same conversion rule as addObject: no row gives 0, a DBNull value throws.
            return Convert.ToInt32(SqlHelper.ExecuteScalar(connection, type, procedure, prm));
        }

        public override void updateMedia(cMediaObject m)
        {
            string connection = ConnectionString;
            CommandType type = CommandType.StoredProcedure;
            string procedure = NamePrefix + "tblMediaUpdate";
            // @mediaObjectId picks the row; url, caption, target and module id are the values
            // written.
            SqlParameter[] prm = {
                new SqlParameter("@mediaObjectId", m.mediaObjectId),
                new SqlParameter("@mediaObjectCaption", m.mediaObjectCaption),
                new SqlParameter("@mediaObjectTarget", m.mediaObjectTarget),
                new SqlParameter("@mediaObjectUrl", m.mediaObjectUrl),
                new SqlParameter("@mId", m.moduleId)
                };

            // Result ignored, as in updateObject.
            SqlHelper.ExecuteScalar(connection, type, procedure, prm);
        }

        public override void deleteMedia(int mediaObjectId)
        {
            string connection = ConnectionString;
            string procedure = NamePrefix + "tblMediaDelete";
            SqlParameter[] prm = { new SqlParameter("@mediaObjectId", mediaObjectId) };
            // Removes one media row by id; EditItem checks module ownership before calling.
            SqlHelper.ExecuteNonQuery(connection, procedure, prm);
        }

        public override void deleteAllMedia(int moduleId)
        {
            string connection = ConnectionString;
            string procedure = NamePrefix + "tblMediaDeleteAll";
            SqlParameter[] prm = { new SqlParameter("@mId", moduleId) };
            // Removes every media row of the module; Edit's Synchronize calls this before
            // re-importing a folder.
            SqlHelper.ExecuteNonQuery(connection, procedure, prm);
        }

        #endregion
    
    }
}
