<%@ Control Language="C#" Inherits="DotNetNuke.UI.UserControls.LabelControl" AutoEventWireup="false" %>
<label class="dnnLabel"><%: Text %></label>
