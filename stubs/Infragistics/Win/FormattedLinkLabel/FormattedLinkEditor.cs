// Stand-in for Infragistics' Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor (commercial WinForms library, served by no
// registry): encodes an image for the data attribute of an img element in formatted text.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Infragistics.Win.FormattedLinkLabel
{
    public static class FormattedLinkEditor
    {
        /// <summary>The image as base64 PNG.</summary>
        public static string EncodeImage(Image image)
        {
            if (image == null)
                return string.Empty;
            using (MemoryStream stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
