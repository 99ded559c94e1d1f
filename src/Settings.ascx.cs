using System.Data.SqlClient; 
using DotNetNuke;
using DotNetNuke.Common;
using DotNetNuke.Entities.Modules;
using DotNetNuke.Services.FileSystem;
using DotNetNuke.Services.Exceptions;
using DotNetNuke.Entities;

namespace net.ixlavio.CameraSlideshow 
{
    /// <summary>
    /// Module settings for the CameraSlideshow module
    /// </summary>
    public class CameraSlideshowSettingsBase : ModuleSettingsBase
    {
    }
}
