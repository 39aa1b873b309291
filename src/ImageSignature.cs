/*
 * Holds what is known about one image file, its group, signature text, mark flag, name, folder,
 * size, dimensions, pixel format, dpi and dates, and converts it to and from one '&'-separated
 * line that IOCurrentState stores. Numeric fields start at -1, strings empty and dates at MinValue
 * until filled. Clone makes a field-by-field copy.
 */
using System;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace DIF
{
    public class ImageSignature
    {
        public int id = -1;
        public int groupid = -1;
        public string signature = string.Empty;
        public bool marked = false;

        public string filename = string.Empty;
        public string path = string.Empty;
        public int rgb = -1;
        public long size = -1;
        public int width = -1;
        public int height = -1;
        public PixelFormat pixelformat = PixelFormat.Undefined;
        public float dpi = -1;
        public DateTime createdate = DateTime.MinValue;
        public DateTime modifydate = DateTime.MinValue;

        public string ToOutputString()
        {
            try
            {
                // Fourteen fields in fixed order, each followed by '&', so splitting yields
                // fifteen parts and FromInputString reads parts 0 to 13 by position. Only filename
                // and path have '&' replaced by <amp>, so the signature text must not contain '&'.
                // E.g. id 7, group 2, marked, file a&b.jpg starts as "7&2&", then the signature,
                // then "&Y&a<amp>b.jpg&".
                return id.ToString() + "&" +
                    groupid.ToString() + "&" +
                    signature + "&" +
                    (marked ? "Y" : "N") + "&" +
                    filename.Replace("&", "<amp>") + "&" +
                    path.Replace("&", "<amp>") + "&" +
                    rgb.ToString() + "&" +
                    size.ToString() + "&" +
                    width.ToString() + "&" +
                    height.ToString() + "&" +
                    pixelformat.ToString() + "&" +
                    dpi.ToString() + "&" +
                    createdate.Ticks.ToString() + "&" +
                    modifydate.Ticks.ToString() + "&";
            }
            catch (Exception ex)
            {
                ShowError.Show("ImageSignature.ToOutputString", ex.Message);
            }
            return null;
        }

        public void FromInputString(string s)
        {
            try
            {
                string[] parts = s.Split('&');
                id = int.Parse(parts[0]);
                groupid = int.Parse(parts[1]);
                signature = parts[2];
                marked = (parts[3] == "Y");
                filename = parts[4].Replace("<amp>", "&");
                path = parts[5].Replace("<amp>", "&");
                rgb = int.Parse(parts[6]);
                size = long.Parse(parts[7]);
                width = int.Parse(parts[8]);
                height = int.Parse(parts[9]);
                // The format is stored by enum member name and parsed back by that name.
                pixelformat = (PixelFormat)Enum.Parse(typeof(PixelFormat), parts[10]);
                dpi = float.Parse(parts[11]);
                // Dates are stored as tick counts; the DateTimeKind is not kept, so restored dates
                // come back as Unspecified.
                createdate = new DateTime(long.Parse(parts[12]));
                modifydate = new DateTime(long.Parse(parts[13]));
            }
            catch (Exception ex)
            {
                // A bad row is only printed to debug output: fields parsed before the failing part
                // keep their new values and the rest keep what they held.
                Debug.Print(ex.Message);
            }
        }

        public ImageSignature Clone()
        {
            try
            {
                // Every field is copied; the strings are shared, which is harmless because strings
                // are immutable.
                ImageSignature imgsig = new ImageSignature();
                imgsig.createdate = this.createdate;
                imgsig.dpi = this.dpi;
                imgsig.filename = this.filename;
                imgsig.groupid = this.groupid;
                imgsig.height = this.height;
                imgsig.id = this.id;
                imgsig.marked = this.marked;
                imgsig.modifydate = this.modifydate;
                imgsig.path = this.path;
                imgsig.pixelformat = this.pixelformat;
                imgsig.rgb = this.rgb;
                imgsig.signature = this.signature;
                imgsig.size = this.size;
                imgsig.width = this.width;
                return imgsig;
            }
            catch (Exception ex)
            {
                ShowError.Show("ImageSignature.Clone", ex.Message);
            }
            return null;
        }
    }
}
