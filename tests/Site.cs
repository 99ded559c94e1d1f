/*
 * Gives tests a browser-like client for one module on the running site, found through
 * CAMERASLIDESHOW_URL, with its files under CAMERASLIDESHOW_SITE. Open loads a control by key
 * through Default.aspx and keeps the page in Html. Submit rebuilds that page's form, applies the
 * changes, posts it and replaces Html with the response, so each Submit acts on the page left by
 * the call before it. Option and Selected read drop-downs from Html, Folder writes test images to
 * disk, and Import chains these calls through the Edit control. Test parallelization is turned off
 * for the whole assembly.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace net.ixlavio.CameraSlideshow.Tests
{
    /// <summary>
    /// One new module on the running site (./run.sh test), driven over HTTP as a browser would:
    /// opens its controls through the host page and posts their form back.
    /// </summary>
    public class Module
    {
        /// <summary>
        /// Url must end in a slash, since Default.aspx and form actions are appended to it
        /// directly.
        /// </summary>
        public static readonly string Url = Environment.GetEnvironmentVariable("CAMERASLIDESHOW_URL");
        public static readonly string SiteDir = Environment.GetEnvironmentVariable("CAMERASLIDESHOW_SITE");
        private static int lastId = 100;
        /// <summary>
        /// Each Module has its own cookie container, so cookies the site sets for one module's
        /// pages are not sent with another's.
        /// </summary>
        private readonly HttpClient client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

        /// <summary>
        /// lastId starts at 100, so the first Module gets id 101, the next 102, and so on;
        /// Interlocked keeps the ids distinct even across threads.
        /// </summary>
        public readonly int Id = Interlocked.Increment(ref lastId);
        public string Html;

        public string Open(string controlKey, string query = "")
        {
            return Html = client.GetStringAsync(Url + "Default.aspx?tabid=1&ctl=" + controlKey + "&mid=" + Id + query).Result;
        }

        /// <summary>Posts the page's form with the changes ("ControlID=value") through a button or link button.</summary>
        public string Submit(string button, params string[] changes)
        {
            var form = new Dictionary<string, string>();
            // Only hidden and text inputs are collected, which takes in ASP.NET's hidden state
            // fields; checkboxes and buttons are not posted.
            foreach (Match m in Regex.Matches(Html, "<input (?=[^>]*type=\"(?:hidden|text)\")[^>]*>"))
            {
                form[Attribute(m.Value, "name")] = Attribute(m.Value, "value");
            }
            foreach (Match m in Regex.Matches(Html, "<select name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                Match option = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                // A select posts its option marked selected or, when none is marked, its first
                // option's value, as a browser does.
                form[m.Groups[1].Value] = option.Success ? option.Groups[1].Value : Regex.Match(m.Groups[2].Value, "value=\"([^\"]*)\"").Groups[1].Value;
            }
            foreach (Match m in Regex.Matches(Html, "<textarea [^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            {
                // A line break right after the opening tag is dropped, as browsers drop it, before
                // the text is decoded.
                form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            }
            foreach (string change in changes)
            {
                string id = change.Substring(0, change.IndexOf('='));
                // A change names a control by its ID and goes to the form key ending in $ID: for
                // module 101, txtTime matches ctr101$txtTime. Single throws if no key matches or
                // more than one does.
                form[form.Keys.Single(k => k.EndsWith("$" + id))] = change.Substring(id.Length + 1);
            }
            // cmdUpdate is the host page's own button and is posted by name and value. Other
            // buttons are link buttons, posted through __EVENTTARGET, so LinkButton2 on module 101
            // gives ctr101$LinkButton2.
            if (button == "cmdUpdate")
            {
                form[button] = "Update";
            }
            else
            {
                form["__EVENTTARGET"] = "ctr" + Id + "$" + button;
            }
            // The form's action is HTML-encoded in the page, so entities such as &amp; are decoded
            // before the form is posted to it.
            string action = WebUtility.HtmlDecode(Regex.Match(Html, "<form [^>]*action=\"([^\"]*)\"").Groups[1].Value);
            HttpResponseMessage response = client.PostAsync(Url + action.TrimStart('/'), new FormUrlEncodedContent(form)).Result;
            // Any status other than OK fails the test. HttpClient follows redirects, such as the
            // one after Update, so the page they lead to is what is returned.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return Html = response.Content.ReadAsStringAsync().Result;
        }

        /// <summary>The value of the drop-down option with this text.</summary>
        public string Option(string text)
        {
            // The optional selected attribute lets an option that is already chosen match too, and
            // the text is escaped so that folder paths match literally.
            return Regex.Match(Html, "<option (?:selected=\"selected\" )?value=\"([^\"]*)\">" + Regex.Escape(text) + "</option>").Groups[1].Value;
        }

        public string Selected(string id)
        {
            // Finds the select whose name ends in $id and returns its selected option's value, or
            // an empty string if no option is marked.
            string options = Regex.Match(Html, "\\$" + id + "\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            return Regex.Match(options, "selected=\"selected\" value=\"([^\"]*)\"").Groups[1].Value;
        }

        /// <summary>Makes the folder Portals/0/name/ on disk with these files: images for .png and .jpg, text for the rest.</summary>
        public static string Folder(string name, params string[] files)
        {
            string folder = Path.Combine(SiteDir, "Portals", "0", name);
            Directory.CreateDirectory(folder);
            foreach (string file in files)
            {
                if (file.EndsWith(".txt"))
                {
                    File.WriteAllText(Path.Combine(folder, file), "not an image");
                    continue;
                }
                // A blank 40 by 30 bitmap is saved as PNG for .png names and as JPEG for any other
                // name, including .jpg.
                using (var image = new Bitmap(40, 30))
                {
                    image.Save(Path.Combine(folder, file), file.EndsWith(".png") ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
            return folder;
        }

        /// <summary>Through the Edit control: has the portal pick up its files, and imports or replaces with the folder's images.</summary>
        public void Import(string folder, string button = "LinkButton1")
        {
            Open("Edit");
            // LinkButton2 makes the portal pick up the new files. The folder is then chosen in
            // DropDownList1 by its text /name/, and the given button is clicked: LinkButton1
            // imports, and the tests use LinkButton3 to replace.
            Submit("LinkButton2");
            Submit(button, "DropDownList1=" + Option("/" + folder + "/"));
        }

        private static string Attribute(string tag, string name)
        {
            // Returns the decoded value of the attribute, or an empty string when the tag lacks
            // it.
            return WebUtility.HtmlDecode(Regex.Match(tag, " " + name + "=\"([^\"]*)\"").Groups[1].Value);
        }
    }
}
