/*
 * Drives the module's edit screen for filling the slideshow from a portal folder. On the first
 * request it loads this module's media rows into the images table and lists the portal's folders
 * in DropDownList1, with each folder id as the item value. Import adds a media row for each image
 * file in the chosen folder whose name lacks 'thumb' and writes a 50-pixel-high thumbnail beside
 * it; Synchronize clears the module's rows first; the third button re-syncs the portal's files
 * with disk. Each action redirects to the same URL so the page reloads with fresh data.
 */
using System; 
using System.Data;
using System.Collections.Generic;
using DotNetNuke; 
using DotNetNuke.Common; 
using DotNetNuke.Services.Exceptions;
using DotNetNuke.ComponentModel;
using DotNetNuke.Entities.Modules; 
using DotNetNuke.Framework;
using DotNetNuke.Services.FileSystem;
using DotNetNuke.Services.Localization;
using System.Drawing;
 
namespace net.ixlavio.CameraSlideshow 
{ 
	 
	public class Edit : CameraSlideshowModuleBase 
	{
        protected DotNetNuke.UI.UserControls.LabelControl Label1;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.LinkButton LinkButton3;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;
        private int rowindex = -1;
        /// <summary>
        /// Created anew on each request and filled only when not posting back, so it is empty
        /// during postbacks.
        /// </summary>
        public DataTable images = new DataTable();
        public List<string> folderPaths;

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary> 
        ///		Required method for Designer support - do not modify 
        ///		the contents of this method with the code editor. 
        ///	</summary> 
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                // On postbacks the dropdown keeps its items through view state, so folders are
                // listed only once.
                if (!IsPostBack)
                {
                    images.Load(net.ixlavio.CameraSlideshow.Components.cMediaObjectController.getMediaByObject(ModuleId));
                    //To get image folders
                    var fList = ComponentBase<IFolderManager, FolderManager>.Instance.GetFolders(PortalId);
                    folderPaths = new List<string>();
                    //remove portal absolute path
                    int portalRootLength = DotNetNuke.Common.Globals.ApplicationMapPath.Length + "\\Portals\\".Length + PortalId.ToString().Length; 
                    string shortPath; 
                    foreach (IFolderInfo f in fList)
                    {
                        shortPath=f.PhysicalPath.Substring(portalRootLength, f.PhysicalPath.Length - portalRootLength);
                        //Populate the combobox of folders
                        DropDownList1.Items.Add(new System.Web.UI.WebControls.ListItem(shortPath, f.FolderID.ToString()));
                    }
                    DropDownList1.DataBind();
                }
            }
            catch (Exception exc)
            {
                // Reports any failure above through DNN's module load error handling instead of
                // letting it escape.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        /// <summary>
        /// Expects the stored 'FileID=&lt;n&gt;' form: Substring(7) drops the seven-character
        /// prefix, so 'FileID=42' looks up file 42 and yields home directory + folder + file name.
        /// A file that cannot be found makes the concatenation throw inside the try, which returns
        /// an empty string.
        /// </summary>
        public string getImageUrl(string fID)
        {
            if (fID != "")
            {
                FileController fc = new FileController();
                FileInfo fDetails = fc.GetFileById(Convert.ToInt32(fID.Substring(7)), PortalId);
                try
                {
                    return Globals.GetPortalSettings().HomeDirectory + fDetails.Folder + fDetails.FileName;
                }
                catch (Exception)
                {
                    return "";
                }
            }
            else return "";
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            // SelectedValue is the folder id assigned when the dropdown was filled.
            ImportImages(Convert.ToInt32(DropDownList1.SelectedValue));
            // A redirect to the same URL turns the postback into a fresh GET that reloads the
            // media rows.
            Response.Redirect(Request.RawUrl);
        }

        protected void LinkButton3_Click(object sender, EventArgs e)
        {
            Synchronize();
        }

        /// <summary>
        /// Abort callback that GetThumbnailImage requires; returning false means a thumbnail is
        /// never cancelled.
        /// </summary>
        public bool ThumbnailCallback()
        { 
            return false; 
        }

        /// <summary>
        /// Reads file names straight from disk and writes a 40-pixel-high
        /// '&lt;name&gt;-thumb&lt;ext&gt;' copy of each file whose path lacks 'thumb'. Width keeps
        /// the aspect ratio with integer math: a 1200x800 image gives 1200 * 40 / 800 = 60 pixels.
        /// </summary>
        public void GetThumbnails()
        {
            string[] filePaths = System.IO.Directory.GetFiles(ComponentBase<IFolderManager, FolderManager>.Instance.GetFolder(Convert.ToInt32(DropDownList1.SelectedValue)).PhysicalPath);
            System.Drawing.Image.GetThumbnailImageAbort callback = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
            string fileName, extension;
            int thumbnailHeight;
            Image source;
            Image thumbnail;
            foreach (string path in filePaths)
            {
                if (!path.Contains("thumb"))
                {
                    fileName = path.Substring(0, path.LastIndexOf("."));
                    extension = path.Substring(path.LastIndexOf("."), path.Length - path.LastIndexOf("."));
                    thumbnailHeight = 40;
                    using (source = Image.FromFile(path))
                    using (thumbnail = source.GetThumbnailImage(source.Width * thumbnailHeight / source.Height, thumbnailHeight, callback, IntPtr.Zero))
                        thumbnail.Save(fileName + "-thumb" + extension);
                }
            }
        }    

        private void Synchronize()
        {
            // Clearing the module's rows first means the import rebuilds the list, so captions and
            // targets set earlier are lost.
            net.ixlavio.CameraSlideshow.Components.cMediaObjectController.deleteAllMedia(ModuleId);
            ImportImages(Convert.ToInt32(DropDownList1.SelectedValue));
            Response.Redirect(Request.RawUrl);
        }

        private void ImportImages(int folderID)
        {
            var fList = ComponentBase<IFolderManager, FolderManager>.Instance.GetFiles(ComponentBase<IFolderManager, FolderManager>.Instance.GetFolder(folderID));
            FileInfo fInfo;
            foreach (IFileInfo f in fList)
            {
                fInfo = (FileInfo)f;
                // Keeps files whose lower-cased extension appears in DNN's image file type list
                // and skips names containing 'thumb', so generated thumbnails are not imported as
                // slides.
                if (DotNetNuke.Common.Globals.glbImageFileTypes.Contains(fInfo.Extension.ToLower()) && (!(fInfo.FileName.Contains("thumb"))))
                {
                    net.ixlavio.CameraSlideshow.Components.cMediaObject m = new net.ixlavio.CameraSlideshow.Components.cMediaObject();
                    m.moduleId = ModuleId;
                    // Stores a 'FileID=<id>' reference rather than a path; getImageUrl turns it
                    // back into a URL.
                    m.mediaObjectUrl = "FileID=" + fInfo.FileId;
                    m.mediaObjectCaption = "";
                    net.ixlavio.CameraSlideshow.Components.cMediaObjectController.addMedia(m);
                    // CreateThumbnail maps this URL back to disk; an empty URL skips the
                    // thumbnail.
                    CreateThumbnail(getImageUrl("FileID=" + fInfo.FileId));
                }
            }
        }

        /// <summary>
        /// Saves a 50-pixel-high copy under the getThumbPath name; multiplying before dividing
        /// keeps the ratio, so a 1000x500 image gives 1000 * 50 / 500 = 100 pixels wide.
        /// </summary>
        public void CreateThumbnail(string filePath)
        {
            if (filePath != "")
            {
                System.Drawing.Image.GetThumbnailImageAbort callback = new System.Drawing.Image.GetThumbnailImageAbort(ThumbnailCallback);
                int thumbnailHeight = 50;
                using (Image image = Image.FromFile(Server.MapPath(filePath)))
                using (Image thumbnail = image.GetThumbnailImage(image.Width * thumbnailHeight / image.Height, thumbnailHeight, callback, IntPtr.Zero))
                    thumbnail.Save(Server.MapPath(getThumbPath(filePath)));
            }
        }

        /// <summary>
        /// Inserts '-thumb' before the last dot, so '/Portals/0/a.b.jpg' becomes
        /// '/Portals/0/a.b-thumb.jpg'; a path with no dot makes LastIndexOf return -1 and Substring
        /// throw.
        /// </summary>
        public string getThumbPath(string filePath)
        {
            string fileName = filePath.Substring(0, filePath.LastIndexOf("."));
            string extension = filePath.Substring(filePath.LastIndexOf("."), filePath.Length - filePath.LastIndexOf("."));
            return fileName + "-thumb" + extension;
        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            // Synchronizes the portal from its root path recursively, including the physical file
            // system, so files copied to disk show up in the folder list.
            ComponentBase<IFolderManager, FolderManager>.Instance.Synchronize(PortalId, "", true, true);
            Response.Redirect(Request.RawUrl);
        }
	} 
} 
