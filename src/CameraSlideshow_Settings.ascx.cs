/*
 * Edits one slideshow module's stored display options. On the first request, LoadSettings copies
 * the first row from cObjectController.getObject(ModuleId) into the form's dropdowns and text
 * boxes. On save, UpdateSettings reads every control back into a new cObject and passes it with
 * ModuleId to cObjectController.updateObject. Yes/no options are dropdowns whose selected value is
 * compared with "True", and numeric options are text boxes parsed with Convert. Errors on either
 * path go to DotNetNuke's module exception handling. The column names match the ones the View
 * control reads.
 */
namespace net.ixlavio.CameraSlideshow
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DotNetNuke;
    using DotNetNuke.Services.Exceptions;
    using DotNetNuke.Entities.Modules;
    using DotNetNuke.Common.Utilities;
    using DotNetNuke.Common;
    using DotNetNuke.UI.UserControls;
    using net.ixlavio.CameraSlideshow.Components;

    public class Settings : CameraSlideshowSettingsBase
    {
        /// <summary>
        /// The page framework assigns each of these protected fields the server control in the
        /// markup whose ID matches the field name, so renaming a field or an ID breaks that link.
        /// </summary>
        protected global::DotNetNuke.UI.UserControls.LabelControl Label2;

        protected global::System.Web.UI.WebControls.DropDownList drpAutoAdvance;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label1;

        protected global::System.Web.UI.WebControls.DropDownList drpNavigation;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label5;

        protected global::System.Web.UI.WebControls.DropDownList drpNavigationHover;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label6;

        protected global::System.Web.UI.WebControls.DropDownList drpPlayPause;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label7;

        protected global::System.Web.UI.WebControls.DropDownList drpPauseOnClick;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label8;

        /// <summary>
        /// txtTime, txtTransPeriod and txtPieDiameter must hold whole numbers, because
        /// UpdateSettings parses them with Convert.ToInt32.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtTime;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label9;

        protected global::System.Web.UI.WebControls.TextBox txtTransPeriod;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label10;

        protected global::System.Web.UI.WebControls.DropDownList drpAlignment;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label11;

        protected global::System.Web.UI.WebControls.TextBox txtTransitions;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label3;

        protected global::System.Web.UI.WebControls.TextBox txtHeight;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label4;

        protected global::System.Web.UI.WebControls.DropDownList drpHover;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label12;

        protected global::System.Web.UI.WebControls.DropDownList drpLoader;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label13;

        protected global::System.Web.UI.WebControls.TextBox txtLoaderColor;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label14;

        protected global::System.Web.UI.WebControls.TextBox txtLoaderBgColor;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label15;

        /// <summary>
        /// Parsed as a double and narrowed to float on save, so "0.8" is stored as 0.8f.
        /// </summary>
        protected global::System.Web.UI.WebControls.TextBox txtLoaderOpacity;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label16;

        protected global::System.Web.UI.WebControls.TextBox txtPieDiameter;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label17;

        protected global::System.Web.UI.WebControls.DropDownList drpPiePosition;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label18;

        protected global::System.Web.UI.WebControls.DropDownList drpPortrait;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label19;

        protected global::System.Web.UI.WebControls.DropDownList drpThumbnails;

        protected global::DotNetNuke.UI.UserControls.LabelControl Label20;

        protected global::System.Web.UI.WebControls.DropDownList drpPagination;

        public override void LoadSettings()
        {
            try
            {
                // Filling the controls only on the first request keeps the values a user posted
                // back from being overwritten by the stored ones before UpdateSettings reads them.
                if (!Page.IsPostBack)
                {
                    System.Data.DataTable data = new System.Data.DataTable();
                    // Load consumes the reader from getObject. Only row 0 is used below, so the
                    // code expects one settings row per module and ignores any extra rows.
                    data.Load(cObjectController.getObject(ModuleId));

                    // With no row, the controls keep whatever values the markup gives them.
                    if (data.Rows.Count > 0)
                    {
                        drpAlignment.SelectedValue = data.Rows[0]["objectAlignment"].ToString();
                        // If the column holds a Boolean, ToString gives "True" or "False", and
                        // those strings must exist as item values in the dropdown.
                        drpAutoAdvance.SelectedValue = data.Rows[0]["objectAutoAdvance"].ToString();
                        txtTransitions.Text = data.Rows[0]["objectTransitions"].ToString();
                        txtHeight.Text = data.Rows[0]["objectHeight"].ToString();
                        drpHover.SelectedValue = data.Rows[0]["objectHover"].ToString();
                        drpLoader.SelectedValue = data.Rows[0]["objectLoader"].ToString();
                        txtLoaderColor.Text = data.Rows[0]["objectLoaderColor"].ToString();
                        txtLoaderBgColor.Text = data.Rows[0]["objectLoaderBgColor"].ToString();
                        txtLoaderOpacity.Text = data.Rows[0]["objectLoaderOpacity"].ToString();
                        drpNavigation.SelectedValue = data.Rows[0]["objectNavigation"].ToString();
                        drpNavigationHover.SelectedValue = data.Rows[0]["objectNavigationHover"].ToString();
                        drpPlayPause.SelectedValue = data.Rows[0]["objectPlayPause"].ToString();
                        drpPauseOnClick.SelectedValue = data.Rows[0]["objectPauseOnClick"].ToString();
                        txtPieDiameter.Text = data.Rows[0]["objectPieDiameter"].ToString();
                        // ListControl.Text sets SelectedValue, so this selects the item whose
                        // value equals the stored position, just like the other dropdowns.
                        drpPiePosition.Text = data.Rows[0]["objectPiePosition"].ToString();
                        drpPortrait.SelectedValue = data.Rows[0]["objectPortrait"].ToString();
                        drpThumbnails.SelectedValue = data.Rows[0]["objectThumbnails"].ToString();
                        drpPagination.SelectedValue = data.Rows[0]["objectPagination"].ToString();
                        txtTime.Text = data.Rows[0]["objectTime"].ToString();
                        txtTransPeriod.Text = data.Rows[0]["objectTransPeriod"].ToString();
                    }
                }
            }
            catch (Exception exc) //Module failed to load
            {
                // The exception is passed to DotNetNuke's module error handling instead of being
                // rethrown to the page.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }

        public override void UpdateSettings()
        {
            try
            {
                // A fresh object is filled from every control, so the whole row is written on each
                // save. moduleId is not set on it, because the module is identified by the
                // separate ModuleId argument.
                cObject obj = new cObject();
                obj.objectAlignment = drpAlignment.SelectedValue;
                // Only an exact, case-sensitive "True" gives true. Any other value, such as "true"
                // or "False", gives false.
                obj.objectAutoAdvance = drpAutoAdvance.SelectedValue == "True" ? true : false;
                obj.objectTransitions = txtTransitions.Text;
                obj.objectHeight = txtHeight.Text;
                obj.objectHover = drpHover.SelectedValue == "True" ? true : false;
                obj.objectLoader = drpLoader.SelectedValue;
                obj.objectLoaderColor = txtLoaderColor.Text;
                obj.objectLoaderBgColor = txtLoaderBgColor.Text;
                obj.objectLoaderOpacity = (float)Convert.ToDouble(txtLoaderOpacity.Text);
                obj.objectNavigation = drpNavigation.SelectedValue == "True" ? true : false;
                obj.objectNavigationHover = drpNavigationHover.SelectedValue == "True" ? true : false;
                obj.objectPlayPause = drpPlayPause.SelectedValue == "True" ? true : false;
                obj.objectPauseOnClick = drpPauseOnClick.SelectedValue == "True" ? true : false;
                // "38" becomes 38, while "38.5" or "" throws FormatException and stops the save.
                obj.objectPieDiameter = Convert.ToInt32(txtPieDiameter.Text);
                obj.objectPiePosition = drpPiePosition.Text;
                obj.objectPortrait = drpPortrait.SelectedValue == "True" ? true : false;
                obj.objectThumbnails = drpThumbnails.SelectedValue == "True" ? true : false;
                obj.objectPagination = drpPagination.SelectedValue == "True" ? true : false;
                obj.objectTime = Convert.ToInt32(txtTime.Text);
                obj.objectTransPeriod = Convert.ToInt32(txtTransPeriod.Text);
                // Runs only after every field has been converted without error.
                cObjectController.updateObject(obj, ModuleId);
            }
            catch (Exception exc)
            {
                // Save failures go through the same module-load exception handler as LoadSettings.
                Exceptions.ProcessModuleLoadException(this, exc);
            }
        }
    }
}
