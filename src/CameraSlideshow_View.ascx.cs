/*
 * Renders a DotNetNuke slideshow module. On every request Page_Load copies the module's settings
 * row into the public p* fields and loads its media rows into images. If no settings row exists
 * yet, it inserts a default row through cObjectController.addObject, keeps the initial field
 * values and sets isEmpty. getImageUrl turns a stored file id into a portal file path, and
 * getThumbPath derives a thumbnail name from such a path. ModuleActions adds an edit entry to the
 * module's menu.
 */
namespace net.ixlavio.CameraSlideshow
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DotNetNuke;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Entities.Modules.Actions;
    using DotNetNuke.Security;
    using DotNetNuke.Services.Localization;
    using DotNetNuke.Services.Exceptions;
    using System.Web.UI.HtmlControls;
    using net.ixlavio.CameraSlideshow.Components;
    using DotNetNuke.Common.Utilities;

    /// <summary>
    /// Implementing IActionable lets DotNetNuke read the ModuleActions property when it builds the
    /// module's action menu.
    /// </summary>
    public class View : CameraSlideshowModuleBase, IActionable
    {
        /// <summary>
        /// Filled only when a settings row exists. After the default row has been inserted it stays
        /// an empty table with no columns.
        /// </summary>
        public System.Data.DataTable images = new System.Data.DataTable();
        /// <summary>
        /// These initialisers are used on the first display and after a load error. They differ
        /// from the row inserted below: alignment "center" vs "topLeft", time 7000 vs 5000, and
        /// thumbnails true vs false.
        /// </summary>
        public string pAlignment = "center";
        public string pTransitions = "random";
        public string pHeight = "300px";
        public string pLoader = "pie";
        public string pLoaderColor = "#eeeeee";
        public string pLoaderBgColor = "#222222";
        public string pPiePosition = "rightTop";
        public bool pAutoAdvance = true;
        /// <summary>
        /// Starts false on each request, because a new control instance is created each time. It is
        /// set true when the module has no media rows or has just been given its default row.
        /// </summary>
        public bool isEmpty;
        public bool pHover = true;
        public bool pNavigation = true;
        public bool pNavigationHover = true;
        public bool pPlayPause = true;
        public bool pPauseOnClick = true;
        public bool pPortrait = false;
        public bool pThumbnails = true;
        public bool pPagination = true;
        public float pLoaderOpacity = 0.8f;
        public int pPieDiameter = 38;
        public int pTime = 7000;
        public int pTransPeriod = 1500;

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Page_Load is attached here, with no IsPostBack check, so settings and media are
            // reloaded on every request, including postbacks.
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                System.Data.DataTable data = new System.Data.DataTable();
                data.Load(cObjectController.getObject(ModuleId));

                if (data.Rows.Count > 0)
                {
                    pAlignment = data.Rows[0]["objectAlignment"].ToString();
                    // Only the exact string "True" gives true, which matches how the Settings
                    // control writes the dropdown values.
                    pAutoAdvance = data.Rows[0]["objectAutoAdvance"].ToString()=="True"?true:false;
                    pTransitions = data.Rows[0]["objectTransitions"].ToString();
                    pHeight = data.Rows[0]["objectHeight"].ToString();
                    pHover = data.Rows[0]["objectHover"].ToString()=="True"?true:false;
                    pLoader = data.Rows[0]["objectLoader"].ToString();
                    pLoaderColor = data.Rows[0]["objectLoaderColor"].ToString();
                    pLoaderBgColor = data.Rows[0]["objectLoaderBgColor"].ToString();
                    // The stored value is turned into a string and parsed with the current
                    // culture, so it is read back in the same form a culture-dependent ToString
                    // produced.
                    pLoaderOpacity = (float)Convert.ToDouble(data.Rows[0]["objectLoaderOpacity"].ToString());
                    pNavigation = data.Rows[0]["objectNavigation"].ToString() == "True" ? true : false;
                    pNavigationHover = data.Rows[0]["objectNavigationHover"].ToString() == "True" ? true : false;
                    pPlayPause = data.Rows[0]["objectPlayPause"].ToString() == "True" ? true : false;
                    pPauseOnClick = data.Rows[0]["objectPauseOnClick"].ToString() == "True" ? true : false;
                    // Converting through ToString means a null column becomes "" and throws
                    // FormatException, which the handler below catches.
                    pPieDiameter = Convert.ToInt32(data.Rows[0]["objectPieDiameter"].ToString());
                    pPiePosition = data.Rows[0]["objectPiePosition"].ToString();
                    pPortrait = data.Rows[0]["objectPortrait"].ToString() == "True" ? true : false;
                    pThumbnails = data.Rows[0]["objectThumbnails"].ToString() == "True" ? true : false;
                    pPagination = data.Rows[0]["objectPagination"].ToString() == "True" ? true : false;
                    pTime = Convert.ToInt32(data.Rows[0]["objectTime"].ToString());
                    pTransPeriod = Convert.ToInt32(data.Rows[0]["objectTransPeriod"].ToString());
                    // Media is loaded only when a settings row exists, so a module getting its
                    // default row this request shows no images.
                    images.Load(cMediaObjectController.getMediaByObject(ModuleId));
                    if (images.Rows.Count == 0)
                    {
                        isEmpty = true;
                    }
                }
                else
                {
                    // The next request finds this row and takes the branch above, switching to the
                    // stored values, including alignment "topLeft" and time 5000.
                    cObject obj = new cObject();
                    obj.objectAlignment = "topLeft";
                    obj.objectAutoAdvance = true;
                    obj.objectTransitions = "random";
                    obj.objectHeight = "300px";
                    obj.objectHover = true;
                    obj.objectLoader = "pie";
                    obj.objectLoaderColor = "#eeeeee";
                    obj.objectLoaderBgColor = "#222222";
                    obj.objectLoaderOpacity = 0.8f;
                    obj.objectNavigation = true;
                    obj.objectNavigationHover = true;
                    obj.objectPlayPause = true;
                    obj.objectPauseOnClick = true;
                    obj.objectPieDiameter = 38;
                    obj.objectPiePosition = "rightTop";
                    obj.objectPortrait = false;
                    obj.objectThumbnails = false;
                    obj.objectPagination = true;
                    obj.objectTime = 5000;
                    obj.objectTransPeriod = 1500;
                    // Unlike an update, an insert carries the module id on the object itself.
                    obj.moduleId = ModuleId;
                    cObjectController.addObject(obj);
                    // images is never loaded on this path, so the first view of a new module
                    // always reports it as empty.
                    isEmpty = true;
                }
            }
            catch (Exception exc) //Module failed to load
            {
                // Errors, including failed conversions above, are passed to DotNetNuke's module
                // error handling.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Expects an id with a seven-character prefix followed by the numeric file id, and returns
        /// the portal home directory plus folder plus file name. An empty id, or the id of a file
        /// deleted from the portal, returns an empty string.
        /// </summary>
        public string getImageUrl(string fID)
        {
            string returnValue;
            if (fID != "")
            {
                DotNetNuke.Services.FileSystem.FileController fc = new DotNetNuke.Services.FileSystem.FileController();
                // The first seven characters are dropped and the rest is parsed. An id shorter
                // than seven characters throws ArgumentOutOfRangeException, a non-numeric rest
                // throws FormatException, and neither is caught here.
                int fileId = Convert.ToInt32(fID.Substring(7));
                DotNetNuke.Services.FileSystem.FileInfo fInfoImage = fc.GetFileById(fileId, this.PortalId);
                if (fInfoImage == null) return "";
                returnValue = DotNetNuke.Common.Globals.GetPortalSettings().HomeDirectory + fInfoImage.Folder + fInfoImage.FileName;
            }
            else
            {
                returnValue = "";
            }
            return returnValue;
        }
        /// <summary>
        /// Get all module actions
        /// </summary>
        public ModuleActionCollection ModuleActions
        {
            get
            {
                ModuleActionCollection Actions = new ModuleActionCollection();
                // Adds one Edit Images entry whose title comes from the "EditModule" resource and
                // whose link is the default EditUrl(). It is shown only to users with edit access
                // to the module.
                Actions.Add(GetNextActionID(), Localization.GetString("EditModule", LocalResourceFile), "Edit Images", "", "", EditUrl(), false, SecurityAccessLevel.Edit, true, false);
                return Actions;
            }
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
        }

        public string getThumbPath(string filePath)
        {
            string fileName, extension;
            // The split happens at the last dot, so "pics/a.b.jpg" gives "pics/a.b-thumb.jpg". A
            // path without a dot makes LastIndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException.
            fileName = filePath.Substring(0, filePath.LastIndexOf("."));
            // The length argument is the total length minus the dot's index, so this takes
            // everything from the dot to the end, for example ".jpg".
            extension = filePath.Substring(filePath.LastIndexOf("."),(filePath.Length - filePath.LastIndexOf(".")));
            return (fileName + "-thumb" + extension);
        }
    }
}
