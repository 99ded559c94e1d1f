using System; 

using DotNetNuke; 
using DotNetNuke.Common; 
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities.Modules; 
using DotNetNuke.Framework; 
 
namespace net.ixlavio.CameraSlideshow 
{

    /// <summary>
    /// Only wires Page_Load, which does nothing, so the control shows just its markup.
    /// </summary>
    public class ReArrange : CameraSlideshowModuleBase
    {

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

        /// <summary>
        /// Empty: no data is loaded and nothing changes on postback.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            
        }
    }
} 
