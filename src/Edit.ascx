<%@ Control Language="C#" Inherits="net.ixlavio.CameraSlideshow.Edit" AutoEventWireup="false" %>
<%@ Register TagPrefix="dnn" TagName="Label" Src="~/controls/LabelControl.ascx" %>
<div class="dnnForm">
    <dnn:Label ID="Label1" runat="server" Text="Folder" />
    <asp:DropDownList ID="DropDownList1" runat="server" />
    <asp:LinkButton ID="LinkButton1" runat="server" Text="Import" OnClick="LinkButton1_Click" />
    <asp:LinkButton ID="LinkButton3" runat="server" Text="Replace" OnClick="LinkButton3_Click" />
    <asp:LinkButton ID="LinkButton2" runat="server" Text="Refresh files" OnClick="LinkButton2_Click" />
</div>
<ul class="cameraSlideshowImages">
<% foreach (System.Data.DataRow row in images.Rows) {
       string url = getImageUrl(row["mediaObjectUrl"].ToString()); %>
    <li><a href="<%: EditUrl("Id", row["mediaObjectId"].ToString(), "EditItem") %>"><% if (url != "") { %><img src="<%: getThumbPath(url) %>" alt="" /> <%: url %><% } else { %><%: row["mediaObjectUrl"] %><% } %></a></li>
<% } %>
</ul>
