<%@ Control Language="C#" Inherits="DotNetNuke.UI.UserControls.TextEditor" AutoEventWireup="false" %>
<asp:TextBox ID="RichText" runat="server" TextMode="MultiLine" Rows="8" Columns="60" />
