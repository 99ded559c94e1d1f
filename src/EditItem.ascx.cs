/*
 * Holds the module's shared base class and the screen for editing one slideshow image, chosen by
 * the Id query-string value. Every request reloads that media row into the image table; the first
 * request also fills the URL label, caption editor and target box. The save and delete buttons act
 * only when the row's moduleId matches the current module, then redirect to the module's edit
 * view.
 */
using System; 
using System.Data;

using DotNetNuke; 
using DotNetNuke.Common; 
using DotNetNuke.Framework; 
using DotNetNuke.Entities.Modules; 
using DotNetNuke.Services.Exceptions; 
using DotNetNuke.Services.FileSystem; 
 
namespace net.ixlavio.CameraSlideshow 
{ 
    /// <summary>
    /// Common base for the module's controls; it adds nothing to PortalModuleBase.
    /// </summary>
    public class CameraSlideshowModuleBase : PortalModuleBase
    {

    }

    public class EditItem : CameraSlideshowModuleBase
    {
        public DataTable image;
        protected DotNetNuke.UI.UserControls.LabelControl Label1;
        protected System.Web.UI.WebControls.Label Label4;
        protected DotNetNuke.UI.UserControls.LabelControl Label2;
        protected System.Web.UI.WebControls.TextBox txtTarget;
        protected DotNetNuke.UI.UserControls.TextEditor teCaption;
        protected System.Web.UI.WebControls.LinkButton LinkButton1;
        protected System.Web.UI.WebControls.LinkButton LinkButton2;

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
                // Reloaded on every request, postbacks included, because the button handlers read
                // image.Rows[0].
                image = new DataTable();
                // Convert.ToInt32 turns a missing Id into 0, while a non-numeric Id throws and is
                // reported by the catch.
                image.Load(net.ixlavio.CameraSlideshow.Components.cMediaObjectController.getMedia(Convert.ToInt32(Request.QueryString["Id"])));
                if (!Page.IsPostBack)
                {
                    // Rows[0] throws when no row matched, which the catch reports as a load error.
                    Label4.Text = getImageUrl(image.Rows[0]["mediaObjectUrl"].ToString());
                    teCaption.Text = image.Rows[0]["mediaObjectCaption"].ToString();
                    txtTarget.Text = image.Rows[0]["mediaObjectTarget"].ToString();
                }
            }
            catch (Exception exc)
            {
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        public string getImageUrl(string fID)
        {
            if (fID != "")
            {
                FileController fc = new FileController();
                FileInfo fDetails = fc.GetFileById(Convert.ToInt32(fID.Substring(7)), PortalId);
                // An unknown file id returns an empty string here instead of throwing.
                if (fDetails == null) return "";
                return Globals.GetPortalSettings().HomeDirectory + fDetails.Folder + fDetails.FileName;
            }
            else return "";
        }

        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            net.ixlavio.CameraSlideshow.Components.cMediaObject m = new net.ixlavio.CameraSlideshow.Components.cMediaObject();
            m.mediaObjectId = Convert.ToInt32(Request.QueryString["Id"]);
            m.mediaObjectCaption = teCaption.RichText.Text;
            // The URL is copied from the loaded row, so saving never changes which file the slide
            // points to.
            m.mediaObjectUrl = image.Rows[0]["mediaObjectUrl"].ToString();
            m.mediaObjectTarget = txtTarget.Text;
            m.moduleId = ModuleId;
            // Updates only when the loaded row belongs to this module, so an Id taken from another
            // module's slide is ignored.
            if (Convert.ToInt32(image.Rows[0]["moduleId"]) == ModuleId)
                net.ixlavio.CameraSlideshow.Components.cMediaObjectController.updateMedia(m);
            Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID, "Edit", "mid=" + ModuleId));
        }

        protected void LinkButton2_Click(object sender, EventArgs e)
        {
            int mediaObjectId = Convert.ToInt32(Request.QueryString["Id"]);
            // Deletes only an existing row owned by this module; either way the user returns to
            // the module's edit view.
            if (image.Rows.Count > 0 && Convert.ToInt32(image.Rows[0]["moduleId"]) == ModuleId)
                net.ixlavio.CameraSlideshow.Components.cMediaObjectController.deleteMedia(mediaObjectId);
            Response.Redirect(Globals.NavigateURL(PortalSettings.ActiveTab.TabID, "Edit", "mid=" + ModuleId));
        }
    }
}
