<%@ Control Language="C#" Inherits="net.ixlavio.CameraSlideshow.ReArrange" AutoEventWireup="false" %>
