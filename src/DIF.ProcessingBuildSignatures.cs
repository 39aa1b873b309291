/*
 * Turns each queued image file into an ImageSignature for later grouping. BuildSignatures drains
 * Global.lstFoundFiles from the front, updating the progress bar and time estimate, loads each
 * image, and either records file details only (when ImageGroupingPercentage is 0) or calls
 * CalculateSignature, which shrinks the image to 15 by 15 and has EncodePixel write one character
 * per pixel into a shared 225-slot array. CalculateOverallRGB then folds the per-channel totals
 * into one number. The working values are static fields shared by these methods, so one image is
 * handled at a time, in that order. A finished pass saves state and starts grouping; a cancelled
 * or suspended one calls Processing.Stop.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace DIF
{
    class ProcessingBuildSignatures
    {
        #region working variables
        private static int ImageRed = 0;
        private static int ImageBlue = 0;
        private static int ImageGreen = 0;
        private static int PixelRed = 0;
        private static int PixelGreen = 0;
        private static int PixelBlue = 0;
        private static int RGB = 0;
        private static int PixelRGB = 0;
        /// <summary>
        /// One slot per pixel of the 15 by 15 copy; the array is reused for every image, and new
        /// string(...) copies it into each signature.
        /// </summary>
        private static char[] signaturearray = new char[225];
        private static int signaturearrayindex = 0;
        /// <summary>
        /// IsBW is first set from the file's pixel format, then CalculateSignature resets it and
        /// EncodePixel clears it on any pixel that is not black or white; IsGray is cleared on any
        /// pixel whose channels differ.
        /// </summary>
        private static bool IsBW = false;
        private static bool IsGray = false;
        #endregion working variables
        public static void BuildSignatures(frmProgress objFrmProgress, frmMain objFrmMain)
        {
            Processing.Stage = Processing.ProcessingStage.BuildSignatures;

            objFrmProgress.lblStatus.Text = "Analyzing images starting";
            objFrmProgress.UpdateProcessingStatus(false);

            // TotalItems is the queue length at the start, so a resumed run counts only the files
            // still queued.
            Global.TotalItems = Global.lstFoundFiles.Count;
            Global.ItemsProcessed = 0;
            Global.TicksPerItem = 0;

            objFrmProgress.pbImageSignatures.Minimum = 0;
            objFrmProgress.pbImageSignatures.Maximum = Global.lstFoundFiles.Count;
            objFrmProgress.pbImageSignatures.Value = objFrmProgress.pbImageSignatures.Minimum;

            ImageSignature imagesignature;

            while (Global.lstFoundFiles.Count > 0
                && Global.IsSuspendProcessing == false
                && Global.IsCancelProcessing == false)
            {
                // Past 500 stored signatures an unlicensed copy shows frmNag and leaves the loop
                // before taking the next file, so that file stays queued.
                if (Global.ImageSignatures.Count > 500)
                {
                    if (License.IsLicensed == false)
                    {
                        frmNag nag = new frmNag();
                        nag.ShowDialog();
                        break;
                    }
                }

                // Update the status
                if (objFrmProgress.pbImageSignatures.Value < objFrmProgress.pbImageSignatures.Maximum)
                    objFrmProgress.pbImageSignatures.Value += 1;

                // Update the time remaining
                if (Global.ItemsProcessed < Global.TotalItems)
                    Global.ItemsProcessed++;
                // ItemsProcessed was already raised for the current file before it is analyzed;
                // the guard avoids a division by zero.
                if (Global.ItemsProcessed > 0)
                    Global.TicksPerItem = (DateTime.Now.Ticks - Global.StartTick) / Global.ItemsProcessed;

                // Files leave the queue from the front, so a suspended run resumes with the next
                // unprocessed file.
                string filename = Global.lstFoundFiles[0];
                Global.lstFoundFiles.RemoveAt(0);

                FileInfo fi;
                System.Drawing.Image img = null;
                Bitmap bmp = null;

                try
                {
                    if (Global.IsSuspendProcessing || Global.IsCancelProcessing)
                    {
                        // The file goes back to the queue, so a resumed run still analyzes it.
                        Global.lstFoundFiles.Insert(0, filename);
                        break;
                    }
                    fi = new FileInfo(filename);
                    // Image.FromFile keeps the file locked until it is disposed; after an exception
                    // here the catch disposes what was made.
                    img = System.Drawing.Image.FromFile(filename);
                    bmp = new Bitmap(img);

                    IsBW = false;
                    // The copy in bmp is always 32-bit, so the loaded image tells a one-bit file.
                    if (img.PixelFormat == PixelFormat.Format1bppIndexed)
                        IsBW = true;
                    // With IgnoreBW set, a one-bit file is dropped here before any pixels are
                    // read.
                    if (Ignore.IgnoreBW == true && IsBW == true)
                    {
                        // Just skip it
                    }
                    else
                    {
                        // If ImageGroupingPercentage is 0, then no need to calc the image signature - much faster
                        if (Global.ImageGroupingPercentage == 0)
                        {
                            // Metadata-only entry: rgb is 0 and the signature is the fixed text
                            // EmptySignature, so every such image carries the same signature.
                            Global.ImageSignaturesIdMaximum++;
                            imagesignature = new ImageSignature();
                            imagesignature.createdate = fi.CreationTime;
                            imagesignature.dpi = img.HorizontalResolution;
                            imagesignature.filename = fi.Name;
                            imagesignature.groupid = -1;
                            imagesignature.height = img.Height;
                            imagesignature.id = Global.ImageSignaturesIdMaximum;
                            imagesignature.marked = false;
                            imagesignature.modifydate = fi.LastWriteTime;
                            imagesignature.path = fi.DirectoryName;
                            imagesignature.pixelformat = img.PixelFormat;
                            imagesignature.rgb = 0;
                            imagesignature.signature = "EmptySignature";
                            imagesignature.size = fi.Length;
                            imagesignature.width = img.Width;
                            Global.ImageSignatures.Add(imagesignature);
                        }
                        else
                        {
                            // CalculateSignature swaps bmp for the 15 by 15 copy through the ref
                            // parameter and returns false on error, in which case nothing is
                            // stored.
                            if (CalculateSignature(ref objFrmProgress, ref img, ref bmp))
                            {
                                // IsBW now reflects the sampled pixels, so with IgnoreBW set an
                                // image in any format whose samples are all black or white is
                                // dropped.
                                if (Ignore.IgnoreBW == true && IsBW == true)
                                {
                                    // Just skip it
                                }
                                else
                                {
                                    if (Ignore.IgnoreGray == true && IsGray == true)
                                    {
                                        // Just skip it
                                    }
                                    else
                                    {
                                        // Create overall image RGB...
                                        CalculateOverallRGB();

                                        // Same fields as the metadata-only entry, plus the overall
                                        // RGB and the 225-character signature.
                                        Global.ImageSignaturesIdMaximum++;
                                        imagesignature = new ImageSignature();
                                        imagesignature.createdate = fi.CreationTime;
                                        imagesignature.dpi = img.HorizontalResolution;
                                        imagesignature.filename = fi.Name;
                                        imagesignature.groupid = -1;
                                        imagesignature.height = img.Height;
                                        imagesignature.id = Global.ImageSignaturesIdMaximum;
                                        imagesignature.marked = false;
                                        imagesignature.modifydate = fi.LastWriteTime;
                                        imagesignature.path = fi.DirectoryName;
                                        imagesignature.pixelformat = img.PixelFormat;
                                        imagesignature.rgb = RGB;
                                        imagesignature.signature = new string(signaturearray);
                                        imagesignature.size = fi.Length;
                                        imagesignature.width = img.Width;
                                        Global.ImageSignatures.Add(imagesignature);
                                    }
                                }
                            }
                        }
                    }

                    // Disposes the loaded image, which releases the file, and the bitmap, then
                    // forces a full collection after each file.
                    img.Dispose();
                    bmp.Dispose();
                    GC.Collect();

                    objFrmProgress.lblStatus.Text = IO.ShortenPath(filename);
                    objFrmProgress.UpdateProcessingStatus(false);
                }
                catch
                {
                    // Just skip...
                    if (img != null) img.Dispose();
                    if (bmp != null) bmp.Dispose();
                }
            }

            // Also reached when the licence limit breaks the loop; state is saved before grouping
            // starts.
            if (Global.IsCancelProcessing == false && Global.IsSuspendProcessing == false)
            {
                objFrmProgress.pbImageSignatures.Value = objFrmProgress.pbImageSignatures.Maximum;

                objFrmProgress.lblStatus.Text = "Analyzing images completed";
                objFrmProgress.UpdateProcessingStatus(false);

                objFrmProgress.ClearTimeRemaining();

                objFrmProgress.lblStatus.Text = "Saving current state";
                objFrmProgress.UpdateProcessingStatus(false);

                IOCurrentState.Save();

                ProcessingBuildGroups.BuildGroups(objFrmProgress, objFrmMain);
            }
            else
            {
                Processing.Stop(objFrmProgress, objFrmMain);
            }
        }
        private static bool CalculateSignature(ref frmProgress objFrmProgress, ref System.Drawing.Image img, ref System.Drawing.Bitmap bmp)
        {
            try
            {
                // Both start true and EncodePixel clears them, so they stay true only when every
                // one of the 225 samples qualifies.
                IsBW = true;
                IsGray = true;

                ImageRed = 0;
                ImageBlue = 0;
                ImageGreen = 0;

                // The earlier full-size bitmap passed in is disposed before it is replaced.
                bmp.Dispose();
                // Scaling to 15 by 15 gives exactly one pixel per signature slot, so an image of
                // any size yields 225 characters.
                bmp = new Bitmap(img, new Size(15, 15));

                signaturearrayindex = 0;

                for (int y = 0; y < 15; y++)
                {
                    for (int x = 0; x < 15; x++)
                    {
                        // EncodePixel does not change x or y, so the loops advance normally
                        // despite the ref parameters.
                        EncodePixel(ref x, ref y, ref signaturearrayindex, ref bmp);
                        signaturearrayindex++;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                ShowError.Show("CalculateSignature", ex.Message);
                return false;
            }
        }
        private static void EncodePixel(ref int x, ref int y, ref int signaturearrayindex, ref System.Drawing.Bitmap bmp)
        {
            // Preset to 0 so that a pixel whose read fails leaves 0 in its slot rather than the
            // previous image's value.
            signaturearray[signaturearrayindex] = (char)0;

            try
            {
                Color px;
                px = bmp.GetPixel(x, y);

                #region BW GRAY

                if (IsBW)
                {
                    if (px == Color.Black || px == Color.White || px.Name == "fdfefefe" || px.Name == "fefefefe" || px.Name == "ffffffff" || px.Name == "ff000000")
                    {
                        // Black & White... don't change anything
                    }
                    else
                    {
                        IsBW = false;
                    }
                }
                if (IsGray)
                {
                    if (px.R == px.G && px.R == px.B)
                    {
                        // Gray... don't change anything
                    }
                    else
                    {
                        IsGray = false;
                    }
                }
                #endregion BW GRAY

                // Each channel is split into bands of 51 values, the last (204 to 255) holding 52,
                // giving a level from 0 to 4.
                if (px.R >= 0 && px.R <= 50) PixelRed = 0;
                else if (px.R >= 51 && px.R <= 101) PixelRed = 1;
                else if (px.R >= 102 && px.R <= 152) PixelRed = 2;
                else if (px.R >= 153 && px.R <= 203) PixelRed = 3;
                else PixelRed = 4;

                if (px.G >= 0 && px.G <= 50) PixelGreen = 0;
                else if (px.G >= 51 && px.G <= 101) PixelGreen = 1;
                else if (px.G >= 102 && px.G <= 152) PixelGreen = 2;
                else if (px.G >= 153 && px.G <= 203) PixelGreen = 3;
                else PixelGreen = 4;

                if (px.B >= 0 && px.B <= 50) PixelBlue = 0;
                else if (px.B >= 51 && px.B <= 101) PixelBlue = 1;
                else if (px.B >= 102 && px.B <= 152) PixelBlue = 2;
                else if (px.B >= 153 && px.B <= 203) PixelBlue = 3;
                else PixelBlue = 4;

                // Over 225 pixels each sum reaches at most 900, which still fits the three digits
                // used in CalculateOverallRGB.
                ImageRed += PixelRed;
                ImageGreen += PixelGreen;
                ImageBlue += PixelBlue;

                // A base-5 code of the three levels offset by 40, ranging from 40 to 164; e.g. R
                // 120, G 30, B 220 give levels 2, 0, 4 and 40 + 100 + 0 + 2 = 142.
                PixelRGB = 40 + ((PixelBlue * 5 * 5) + (PixelGreen * 5) + PixelRed);
                signaturearray[signaturearrayindex] = (char)PixelRGB;
            }
            catch (Exception ex)
            {
                ShowError.Show("EncodePixel", ex.Message);
            }
        }
        private static void CalculateOverallRGB()
        {
            try
            {
                // Concatenates the zero-padded totals in red, blue, green order: red 123, blue 45,
                // green 6 give "123045006", so 123045006, and the largest, 900900900, fits an int.
                RGB = Convert.ToInt32(ImageRed.ToString("000") + ImageBlue.ToString("000") + ImageGreen.ToString("000"));
            }
            catch (Exception ex)
            {
                ShowError.Show("CalculateOverallRGB", ex.Message);
            }
        }
    }

}
