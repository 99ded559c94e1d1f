<%@ Page Language="C#" Inherits="DotNetNuke.Framework.DefaultPage" AutoEventWireup="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>CameraSlideshow</title>
    <style>.actions a { margin-right: 1em; }</style>
    <script src="<%= ResolveUrl("~/DesktopModules/CameraSlideshow/scripts/jquery.min.js") %>"></script>
</head>
<body>
    <form id="Form" runat="server">
        <div class="actions"><asp:PlaceHolder ID="Actions" runat="server" /></div>
        <asp:PlaceHolder ID="ContentPane" runat="server" />
        <asp:Button ID="cmdUpdate" runat="server" Text="Update" Visible="false" />
    </form>
</body>
</html>
