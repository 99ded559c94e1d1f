// Stand-in for DNN's common services: only the types and members that the module's files call.
// One portal (0) whose home is the site's Portals/0/; the active tab is the query's tabid.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Xml.Linq;
using DotNetNuke.Entities.Portals;
using DotNetNuke.Entities.Tabs;

namespace DotNetNuke.Common
{
    /// <summary>
    /// Builds only the plain Default.aspx?tabid= form of the URL; DNN's NavigateURL can also return
    /// friendly URLs, depending on the site's URL settings.
    /// </summary>
    public class Globals
    {
        public const string glbImageFileTypes = "jpg,jpeg,jpe,gif,bmp,png";

        public static string ApplicationMapPath
        {
            get { return HttpRuntime.AppDomainAppPath.TrimEnd('/', '\\'); }
        }

        public static PortalSettings GetPortalSettings()
        {
            return new PortalSettings
            {
                HomeDirectory = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/Portals/0/",
                ActiveTab = new TabInfo { TabID = Convert.ToInt32(HttpContext.Current.Request.QueryString["tabid"]) }
            };
        }

        public static string NavigateURL(int tabID, string controlKey, params string[] additionalParameters)
        {
            string url = HttpRuntime.AppDomainAppVirtualPath.TrimEnd('/') + "/Default.aspx?tabid=" + tabID;
            if (controlKey != "")
            {
                url += "&ctl=" + controlKey;
            }
            foreach (string parameter in additionalParameters)
            {
                url += "&" + parameter;
            }
            return url;
        }
    }
}

namespace DotNetNuke.Entities.Portals
{
    public class PortalSettings
    {
        public string HomeDirectory { get; set; }
        public TabInfo ActiveTab { get; set; }
    }
}

namespace DotNetNuke.Entities.Tabs
{
    public class TabInfo
    {
        public int TabID { get; set; }
    }
}

namespace DotNetNuke.Services.Localization
{
    public class Localization
    {
        /// <summary>Reads key + ".Text" from the resource file (a path without ".resx").</summary>
        public static string GetString(string key, string resourceFile)
        {
            XDocument resources = XDocument.Load(HttpContext.Current.Server.MapPath(resourceFile + ".resx"));
            return resources.Root.Elements("data").Where(d => (string)d.Attribute("name") == key + ".Text").Select(d => d.Element("value").Value).FirstOrDefault();
        }
    }
}

namespace DotNetNuke.Services.Exceptions
{
    public class Exceptions
    {
        /// <summary>Shows the error in place of the module's content.</summary>
        public static void ProcessModuleLoadException(Control ctrl, Exception exc)
        {
            // Nothing is logged here, whereas DNN also writes the exception to its event log
            // before it shows the message.
            ctrl.Controls.Clear();
            ctrl.SetRenderMethodDelegate(null);
            ctrl.Controls.Add(new LiteralControl("<div class=\"dnnFormMessage dnnFormWarning\">Error: " + HttpUtility.HtmlEncode(exc.Message) + "</div>"));
        }
    }
}

namespace DotNetNuke.Common.Utilities
{
    public class DataCache
    {
        public static void SetCache(string cacheKey, object objObject)
        {
            HttpRuntime.Cache.Insert(cacheKey, objObject);
        }
    }

    public class Null
    {
        public static object GetNull(object objField, object objDBNull)
        {
            // Only a C# null field gives objDBNull in this stub; DNN's GetNull also treats its
            // sentinel nulls, such as Null.NullInteger, as null.
            return objField ?? objDBNull;
        }
    }

    public class Config
    {
        public static string GetConnectionString()
        {
            return ConfigurationManager.ConnectionStrings["SiteSqlServer"].ConnectionString;
        }
    }
}

namespace DotNetNuke.Framework.Providers
{
    public class Provider
    {
        public NameValueCollection Attributes { get; } = new NameValueCollection();
    }

    /// <summary>A web.config section dotnetnuke/NAME: defaultProvider, and providers/add with attributes.</summary>
    public class ProviderConfiguration : IConfigurationSectionHandler
    {
        public string DefaultProvider { get; private set; }
        public Hashtable Providers { get; } = new Hashtable();

        public static ProviderConfiguration GetProviderConfiguration(string strProvider)
        {
            return (ProviderConfiguration)ConfigurationManager.GetSection("dotnetnuke/" + strProvider);
        }

        public object Create(object parent, object configContext, XmlNode section)
        {
            ProviderConfiguration configuration = new ProviderConfiguration { DefaultProvider = section.Attributes["defaultProvider"].Value };
            foreach (XmlNode node in section.SelectNodes("providers/add"))
            {
                Provider provider = new Provider();
                foreach (XmlAttribute attribute in node.Attributes)
                {
                    provider.Attributes.Add(attribute.Name, attribute.Value);
                }
                configuration.Providers[provider.Attributes["name"]] = provider;
            }
            return configuration;
        }
    }
}

namespace DotNetNuke.ComponentModel
{
    public abstract class ComponentBase<TContract, TType> where TType : class, TContract, new()
    {
        private static TContract instance;

        public static TContract Instance
        {
            get
            {
                // The instance is made on first read with no lock and no component registry,
                // unlike DNN, which resolves it through its ComponentFactory.
                if (instance == null)
                {
                    instance = new TType();
                }
                return instance;
            }
        }
    }
}
