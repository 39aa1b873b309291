using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DIF
{
    /// <summary>
    /// Processing building image group functions for DIF.
    /// </summary>
    static class ProcessingBuildGroups
    {
        /// <summary>
        /// Build image groups from a list of signatures.
        /// </summary>
        /// <param name="objFrmProgress">The form that manages the processing for this process.</param>
        /// <param name="objFrmMain">The main form that we will return to after this process is complete (or cancelled).</param>
        public static void BuildGroups(frmProgress objFrmProgress, frmMain objFrmMain) {
            Processing.Stage = Processing.ProcessingStage.BuildGroups;

            objFrmProgress.lblStatus.Text = "Grouping images starting";
            objFrmProgress.UpdateProcessingStatus(false);

            // setup time estimation variables
            Global.TotalItems = Global.ImageSignatures.Count;
            Global.ItemsProcessed = 0;
            Global.TicksPerItem = 0;

            // setup progress bar
            objFrmProgress.pbImageGroups.Minimum = 0;
            objFrmProgress.pbImageGroups.Maximum = Global.ImageSignatures.Count;
            objFrmProgress.pbImageGroups.Value = objFrmProgress.pbImageGroups.Minimum;

            // group the similar image signatures into groups //
            objFrmProgress.lblStatus.Text = "Sorting image signatures";
            objFrmProgress.UpdateProcessingStatus(false);

            // sort signatures
            Global.ImageSignatures.Sort(delegate(ImageSignature x, ImageSignature y) {
                return string.Compare(x.signature, y.signature);
            });

            int anchorId = 0;
            string anchorSignature = string.Empty;
            ImageSignature anchorImageSignature = new ImageSignature();
            string anchorFilename = string.Empty;
            long anchorFileSize = 0;

            bool makeGroup = true;
            int groupId = 0;
            Global.GroupIdMaximum = 0;
            Global.Groups = new List<ImageGroup>();

            ImageGroup objGroup = null;

            // initialize all the images to the groupid of 0 (ungrouped)
            objFrmProgress.lblStatus.Text = "Initializing image groups";
            objFrmProgress.UpdateProcessingStatus(false);
            // This reset means any image that never matches keeps group id 0.
            foreach (ImageSignature objImageSignature in Global.ImageSignatures)
            {
                objImageSignature.groupid = 0;
            }

            for (int i = 0; i < Global.ImageSignatures.Count; i++)
            {
                ImageSignature objImageSignature = Global.ImageSignatures[i];

                if (Global.IsSuspendProcessing || Global.IsCancelProcessing) {
                    break;
                }

                // update progress bar
                if (objFrmProgress.pbImageGroups.Value < objFrmProgress.pbImageGroups.Maximum) objFrmProgress.pbImageGroups.Value += 1;

                // update time estimation variables
                if (Global.ItemsProcessed < Global.TotalItems) Global.ItemsProcessed += 1;
                if (Global.ItemsProcessed > 0) Global.TicksPerItem = (DateTime.Now.Ticks - Global.StartTick) / Global.ItemsProcessed;

                // first time through
                if (anchorSignature == string.Empty) {
                    anchorImageSignature = objImageSignature;
                    anchorId = objImageSignature.id;
                    anchorSignature = objImageSignature.signature;
                    anchorFilename = objImageSignature.filename.ToLower();
                    anchorFileSize = objImageSignature.size;
                }

                // skip over the anchor image (we have already evaluated it)
                if (objImageSignature.id != anchorId) {
                    try {
                        // stop the tight loop here
                        if (Global.IsSuspendProcessing || Global.IsCancelProcessing) {
                            break;
                        }

                        bool isMatch = false;

                        // match on image signature (or not)
                        if (Global.ImageGroupingPercentage == 0) isMatch = true;
                        else isMatch = SignatureMatch(objImageSignature.signature, anchorSignature, Global.ImageGroupingPercentage);

                        // match on filename (or not)
                        if (Global.ImageGroupingFilenameMustMatch) {
                            // The anchor filename was lower-cased when it was stored, so filenames
                            // are compared without regard to case.
                            if (objImageSignature.filename.ToLower() != anchorFilename) {
                                isMatch = false;
                            }
                        }
                        // match on file size (or not)
                        if (Global.ImageGroupingFileSizeMustMatch) {
                            if (objImageSignature.size != anchorFileSize) {
                                isMatch = false;
                            }
                        }

                        if (isMatch) {
                            // The group is created only on the first match. An anchor that nothing
                            // matches therefore never forms a one-image group. The anchor's clone
                            // is always the first entry.
                            if (makeGroup) {
                                makeGroup = false;

                                // increment current group
                                Global.GroupIdMaximum += 1;
                                groupId = Global.GroupIdMaximum;
                                anchorImageSignature.groupid = groupId;

                                objGroup = new ImageGroup();
                                objGroup.id = groupId;
                                objGroup.name = groupId.ToString();
                                ImageSignature objImageSignatureAnchor = anchorImageSignature.Clone();
                                objGroup.ImageSignatures.Add(objImageSignatureAnchor);
                            }

                            objImageSignature.groupid = groupId;

                            // The group receives the result of Clone rather than the list entry,
                            // because ImageSignatures is cleared after grouping.
                            ImageSignature objImageSignatureClone = objImageSignature.Clone();
                            objGroup.ImageSignatures.Add(objImageSignatureClone);
                            
                            // A group holds at most 20 entries, counting the anchor. When it is
                            // full it is closed, and the next image becomes the anchor for the
                            // next group, as on the first time through, since the current one is
                            // in the closed group.
                            if (objGroup.ImageSignatures.Count >= 20) {
                                if (objGroup != null) {
                                    Global.Groups.Add(objGroup);
                                    objGroup = null;
                                }

                                // set anchor to the next row
                                anchorSignature = string.Empty;

                                // designate that we need to make a group on the next match
                                makeGroup = true;
                            }
                        } else {
                            // A mismatch closes any open group. The image that did not match
                            // becomes the new anchor.
                            if (objGroup != null) {
                                Global.Groups.Add(objGroup);
                                objGroup = null;
                            }

                            // set anchor to equal current row
                            anchorImageSignature = objImageSignature;
                            anchorId = objImageSignature.id;
                            anchorSignature = objImageSignature.signature;
                            anchorFilename = objImageSignature.filename.ToLower();
                            anchorFileSize = objImageSignature.size;

                            // designate that we need to make a group on the next match
                            makeGroup = true;
                        }
                        objFrmProgress.lblStatus.Text = IO.ShortenPath(objImageSignature.path + objImageSignature.filename, 80);
                        objFrmProgress.UpdateProcessingStatus(false);
                    } catch (Exception ex) {
                        ShowError.Show("BuildGroups", ex.Message);
                    }
                } else {
                    continue;
                }
            }

            // make sure the last group is saved, unless a cancel has already discarded the groups
            if (objGroup != null && !Global.IsCancelProcessing) {
                Global.Groups.Add(objGroup);
            }
            // Signatures are cleared even on cancel or suspend. Only Groups keeps the results.
            Global.ImageSignatures.Clear();

            if (!Global.IsCancelProcessing && !Global.IsSuspendProcessing) {
                // make sure progress indicates complete
                objFrmProgress.pbImageGroups.Value = objFrmProgress.pbImageGroups.Maximum;
                objFrmProgress.lblStatus.Text = "Grouping images completed";
                objFrmProgress.UpdateProcessingStatus(false);
                objFrmProgress.ClearTimeRemaining();

                // save the current state now (any problems beyond here indicate file issues)
                objFrmProgress.lblStatus.Text = "Saving current state";
                objFrmProgress.UpdateProcessingStatus(false);
                // The stage is set before the state is saved, so the saved state records that the
                // groups are ready to show.
                Processing.Stage = Processing.ProcessingStage.ShowImageGroups;
                IOCurrentState.Save();

                objFrmProgress.lblStatus.Text = "Saving groups";
                objFrmProgress.UpdateProcessingStatus(false);
                IOGroups.Save();

                objFrmProgress.lblStatus.Text = "Processing complete";
                objFrmProgress.UpdateProcessingStatus(false);
                ProcessingShowImageGroups.ShowImageGroups(objFrmProgress, objFrmMain);
            } else {
                Processing.Stop(objFrmProgress, objFrmMain);
            }
        }

        /// <summary>
        /// Check a signature for matching to our group anchor signature.
        /// </summary>
        /// <param name="signature">The current signature to analyze.</param>
        /// <param name="anchorSignature">The anchor signature of the group being built.</param>
        /// <param name="pctMatch">Percent matching which must be more than: 0-99.</param>
        public static bool SignatureMatch(string signature, string anchorSignature, int pctMatch) {
            // exact match if
            if (pctMatch == 100) {
                // A value of 100 requires exact equality, including equal length.
                return signature.Equals(anchorSignature);
            } else {
                // Only positions present in both strings are compared. Extra characters in the
                // longer string are ignored.
                int numCharacters = Math.Min(signature.Length, anchorSignature.Length);   // handle a length mismatch
                int numMatched = 0;  // number of matched characters
                for (int charCurrent = 0; charCurrent < numCharacters; charCurrent++) {
                    if (signature.Substring(charCurrent, 1) == anchorSignature.Substring(charCurrent, 1))
                        numMatched += 1;
                }
                // The comparison is strict. For example, 9 of 10 characters gives 90, which passes
                // at 89 but fails at 90. An empty signature gives 0/0, which is NaN, and NaN
                // compares as no match.
                return ((double)numMatched / numCharacters) * 100 > pctMatch;
            }
        }
    }
}
