<%@ Control Language="C#" Inherits="net.ixlavio.CameraSlideshow.EditItem" AutoEventWireup="false" %>
<%@ Register TagPrefix="dnn" TagName="Label" Src="~/controls/LabelControl.ascx" %>
<%@ Register TagPrefix="dnn" TagName="TextEditor" Src="~/controls/TextEditor.ascx" %>
<div class="dnnForm">
    <img src="<%: Label4.Text %>" alt="" />
    <asp:Label ID="Label4" runat="server" />
    <dnn:Label ID="Label1" runat="server" Text="Caption" />
    <dnn:TextEditor ID="teCaption" runat="server" />
    <dnn:Label ID="Label2" runat="server" Text="Link target" />
    <asp:TextBox ID="txtTarget" runat="server" />
    <asp:LinkButton ID="LinkButton1" runat="server" Text="Update" OnClick="LinkButton1_Click" />
    <asp:LinkButton ID="LinkButton2" runat="server" Text="Delete" OnClick="LinkButton2_Click" />
</div>
