<%@ Control Language="C#" Inherits="net.ixlavio.CameraSlideshow.Settings" AutoEventWireup="false" %>
<%@ Register TagPrefix="dnn" TagName="Label" Src="~/controls/LabelControl.ascx" %>
<fieldset class="dnnForm">
    <div class="dnnFormItem">
        <dnn:Label ID="Label2" runat="server" Text="Auto advance" />
        <asp:DropDownList ID="drpAutoAdvance" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label1" runat="server" Text="Navigation buttons" />
        <asp:DropDownList ID="drpNavigation" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label5" runat="server" Text="Navigation on hover only" />
        <asp:DropDownList ID="drpNavigationHover" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label6" runat="server" Text="Play/pause buttons" />
        <asp:DropDownList ID="drpPlayPause" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label7" runat="server" Text="Pause on click" />
        <asp:DropDownList ID="drpPauseOnClick" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label8" runat="server" Text="Time per slide (ms)" />
        <asp:TextBox ID="txtTime" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label9" runat="server" Text="Transition period (ms)" />
        <asp:TextBox ID="txtTransPeriod" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label10" runat="server" Text="Alignment" />
        <asp:DropDownList ID="drpAlignment" runat="server">
            <asp:ListItem>topLeft</asp:ListItem><asp:ListItem>topCenter</asp:ListItem><asp:ListItem>topRight</asp:ListItem><asp:ListItem>centerLeft</asp:ListItem><asp:ListItem>center</asp:ListItem><asp:ListItem>centerRight</asp:ListItem><asp:ListItem>bottomLeft</asp:ListItem><asp:ListItem>bottomCenter</asp:ListItem><asp:ListItem>bottomRight</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label11" runat="server" Text="Transitions (fx)" />
        <asp:TextBox ID="txtTransitions" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label3" runat="server" Text="Height" />
        <asp:TextBox ID="txtHeight" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label4" runat="server" Text="Pause on hover" />
        <asp:DropDownList ID="drpHover" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label12" runat="server" Text="Loader" />
        <asp:DropDownList ID="drpLoader" runat="server">
            <asp:ListItem>pie</asp:ListItem><asp:ListItem>bar</asp:ListItem><asp:ListItem>none</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label13" runat="server" Text="Loader color" />
        <asp:TextBox ID="txtLoaderColor" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label14" runat="server" Text="Loader background color" />
        <asp:TextBox ID="txtLoaderBgColor" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label15" runat="server" Text="Loader opacity" />
        <asp:TextBox ID="txtLoaderOpacity" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label16" runat="server" Text="Pie diameter" />
        <asp:TextBox ID="txtPieDiameter" runat="server" />
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label17" runat="server" Text="Pie position" />
        <asp:DropDownList ID="drpPiePosition" runat="server">
            <asp:ListItem>rightTop</asp:ListItem><asp:ListItem>leftTop</asp:ListItem><asp:ListItem>leftBottom</asp:ListItem><asp:ListItem>rightBottom</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label18" runat="server" Text="Portrait (no cropping)" />
        <asp:DropDownList ID="drpPortrait" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label19" runat="server" Text="Thumbnails" />
        <asp:DropDownList ID="drpThumbnails" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
    <div class="dnnFormItem">
        <dnn:Label ID="Label20" runat="server" Text="Pagination" />
        <asp:DropDownList ID="drpPagination" runat="server">
            <asp:ListItem>True</asp:ListItem><asp:ListItem>False</asp:ListItem>
        </asp:DropDownList>
    </div>
</fieldset>
