/*
 * Declares an empty controller class in the module's components namespace; it has no members or
 * behavior.
 */
using System.Xml.XPath; 
using DotNetNuke; 
using DotNetNuke.Common.Utilities; 
using DotNetNuke.Entities.Modules; 
using DotNetNuke.Entities.Tabs; 
using DotNetNuke.Framework.Providers; 
using DotNetNuke.Entities.Portals; 
namespace net.ixlavio.CameraSlideshow.Components 
{ 
    public class FeatureController 
    { 

    } 
} 
