// Stand-in for DNN's page (Default.aspx): loads the module control that the manifest gives for the
// query's ctl (none: the View) for module mid, shows its actions and a Settings link, and for the
// Settings key loads the settings on each request and saves them on Update.
using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Entities.Modules.Actions;

namespace DotNetNuke.Framework
{
    public class DefaultPage : Page
    {
        protected PlaceHolder Actions;
        protected PlaceHolder ContentPane;
        protected Button cmdUpdate;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            string controlKey = Request.QueryString["ctl"] ?? "";
            int moduleId = Convert.ToInt32(Request.QueryString["mid"]);
            int tabId = Globals.GetPortalSettings().ActiveTab.TabID;
            XDocument manifest = XDocument.Load(Server.MapPath("~/DesktopModules/CameraSlideshow/CameraSlideshow.dnn"));
            string controlSrc = manifest.Descendants("moduleControl")
                .First(c => (string)c.Element("controlKey") == controlKey).Element("controlSrc").Value;

            PortalModuleBase module = (PortalModuleBase)LoadControl("~/" + controlSrc);
            module.ID = "ctr" + moduleId;
            module.ModuleId = moduleId;
            module.PortalId = 0;
            ContentPane.Controls.Add(module);

            IActionable actionable = module as IActionable;
            if (actionable != null)
            {
                foreach (ModuleAction action in actionable.ModuleActions)
                {
                    Actions.Controls.Add(new HyperLink { Text = action.Title, NavigateUrl = action.Url });
                }
            }
            Actions.Controls.Add(new HyperLink { Text = "Settings", NavigateUrl = Globals.NavigateURL(tabId, "Settings", "mid=" + moduleId) });

            ModuleSettingsBase settings = module as ModuleSettingsBase;
            if (settings != null)
            {
                Load += (sender, args) => settings.LoadSettings();
                cmdUpdate.Visible = true;
                cmdUpdate.Click += (sender, args) =>
                {
                    settings.UpdateSettings();
                    Response.Redirect(Globals.NavigateURL(tabId, "", "mid=" + moduleId));
                };
            }
        }
    }
}
