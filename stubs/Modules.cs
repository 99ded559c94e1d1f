// Stand-in for DNN's module API: only the types and members that the module's files call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules.Actions;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Security;

namespace DotNetNuke.Entities.Modules
{
    public class PortalModuleBase : UserControl
    {
        private int nextActionId;

        public int ModuleId { get; set; }
        public int PortalId { get; set; }
        public string ControlPath { get { return TemplateSourceDirectory + "/"; } }
        public string LocalResourceFile { get { return ControlPath + "App_LocalResources/" + Path.GetFileName(AppRelativeVirtualPath); } }
        public PortalSettings PortalSettings { get { return Globals.GetPortalSettings(); } }

        public string EditUrl()
        {
            return Globals.NavigateURL(PortalSettings.ActiveTab.TabID, "Edit", "mid=" + ModuleId);
        }

        public string EditUrl(string keyName, string keyValue, string controlKey)
        {
            return Globals.NavigateURL(PortalSettings.ActiveTab.TabID, controlKey, "mid=" + ModuleId, keyName + "=" + keyValue);
        }

        public int GetNextActionID()
        {
            return ++nextActionId;
        }
    }

    public class ModuleSettingsBase : PortalModuleBase
    {
        public virtual void LoadSettings() { }
        public virtual void UpdateSettings() { }
    }

    public interface IActionable
    {
        ModuleActionCollection ModuleActions { get; }
    }
}

namespace DotNetNuke.Entities.Modules.Actions
{
    public class ModuleAction
    {
        public string Title { get; set; }
        public string Url { get; set; }
    }

    public class ModuleActionCollection : List<ModuleAction>
    {
        public ModuleAction Add(int id, string title, string cmdName, string cmdArg, string icon, string url, bool useActionEvent, SecurityAccessLevel secure, bool visible, bool newWindow)
        {
            // Only the title and URL are kept; DNN's ModuleAction also stores the id, command,
            // icon, access level, visibility and new-window flag passed here.
            ModuleAction action = new ModuleAction { Title = title, Url = url };
            Add(action);
            return action;
        }
    }
}

namespace DotNetNuke.Security
{
    public enum SecurityAccessLevel { Edit }
}

namespace DotNetNuke.Entities.Content
{
    public class ContentItem { }
}

namespace DotNetNuke.UI.UserControls
{
    public class LabelControl : UserControl
    {
        public string Text { get; set; }
    }

    public class TextEditor : UserControl
    {
        /// <summary>
        /// A plain TextBox stands in for DNN's configured rich-text editor, so Text is the raw
        /// posted string.
        /// </summary>
        public TextBox RichText;

        public string Text
        {
            get { return RichText.Text; }
            set { RichText.Text = value; }
        }
    }
}
