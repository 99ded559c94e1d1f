/*
 * Holds one slideshow image row: its id, owning module, stored file reference, link target and
 * caption, passed to the data provider.
 */
using DotNetNuke.Entities.Content; 
 
namespace net.ixlavio.CameraSlideshow.Components 
{ 
    public class cMediaObject : ContentItem
    { 
        public int mediaObjectId { get; set; }
        public int moduleId { get; set; }
        public string mediaObjectUrl { get; set; }
        public string mediaObjectTarget { get; set; }
        public string mediaObjectCaption { get; set; }
    } 
} 
