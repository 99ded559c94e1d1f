<%@ Control Language="C#" Inherits="net.ixlavio.CameraSlideshow.View" AutoEventWireup="false" %>
<% if (isEmpty) { %>
<p class="dnnFormMessage">This slideshow has no images yet.</p>
<% } else { %>
<link rel="stylesheet" href="<%= ControlPath %>css/camera.css" />
<script src="<%= ControlPath %>scripts/jquery.easing.1.3.js"></script>
<script src="<%= ControlPath %>scripts/camera.min.js"></script>
<div class="camera_wrap" id="camera_wrap_<%= ModuleId %>">
<% foreach (System.Data.DataRow row in images.Rows) {
       string url = getImageUrl(row["mediaObjectUrl"].ToString());
       if (url == "") continue;
       string target = row["mediaObjectTarget"].ToString(); %>
    <div data-src="<%: url %>" data-thumb="<%: getThumbPath(url) %>"<% if (target != "") { %> data-link="<%: target %>"<% } %>>
        <% if (row["mediaObjectCaption"].ToString() != "") { %><div class="camera_caption"><%= row["mediaObjectCaption"] %></div><% } %>
    </div>
<% } %>
</div>
<script>
    jQuery(function () {
        jQuery('#camera_wrap_<%= ModuleId %>').camera({
            alignment: '<%= pAlignment %>',
            autoAdvance: <%= pAutoAdvance ? "true" : "false" %>,
            fx: '<%= pTransitions %>',
            height: '<%= pHeight %>',
            hover: <%= pHover ? "true" : "false" %>,
            loader: '<%= pLoader %>',
            loaderColor: '<%= pLoaderColor %>',
            loaderBgColor: '<%= pLoaderBgColor %>',
            loaderOpacity: <%= pLoaderOpacity.ToString(System.Globalization.CultureInfo.InvariantCulture) %>,
            navigation: <%= pNavigation ? "true" : "false" %>,
            navigationHover: <%= pNavigationHover ? "true" : "false" %>,
            playPause: <%= pPlayPause ? "true" : "false" %>,
            pauseOnClick: <%= pPauseOnClick ? "true" : "false" %>,
            pieDiameter: <%= pPieDiameter %>,
            piePosition: '<%= pPiePosition %>',
            portrait: <%= pPortrait ? "true" : "false" %>,
            thumbnails: <%= pThumbnails ? "true" : "false" %>,
            pagination: <%= pPagination ? "true" : "false" %>,
            time: <%= pTime %>,
            transPeriod: <%= pTransPeriod %>
        });
    });
</script>
<% } %>
