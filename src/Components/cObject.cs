/*
 * Carries one module's slideshow display settings, which SqlDataProvider's addObject and
 * updateObject bind field by field to stored-procedure parameters. Adding a property here means
 * adding its parameter in both of those methods.
 */
using DotNetNuke.Entities.Content;
 
namespace net.ixlavio.CameraSlideshow.Components
{
    public class cObject : ContentItem
    {
        public int objectId { get; set; }
        public string objectAlignment { get; set; }
        public bool objectAutoAdvance { get; set; }
        public string objectTransitions { get; set; }
        public string objectHeight { get; set; }
        public bool objectHover { get; set; }
        public string objectLoader { get; set; }
        public string objectLoaderColor { get; set; }
        public string objectLoaderBgColor { get; set; }
        public float objectLoaderOpacity { get; set; }
        public bool objectNavigation { get; set; }
        public bool objectNavigationHover { get; set; }
        public bool objectPlayPause { get; set; }
        public bool objectPauseOnClick { get; set; }
        public int objectPieDiameter { get; set; }
        public string objectPiePosition { get; set; }
        public bool objectPortrait { get; set; }
        public bool objectThumbnails { get; set; }
        public int objectTime { get; set; }
        public int objectTransPeriod { get; set; }
        public bool objectPagination { get; set; }
        /// <summary>
        /// getObject, updateObject and deleteObject find the settings row by this module id, not by
        /// objectId.
        /// </summary>
        public int moduleId { get; set; }
    }
}
