/*
 * A named group of image signatures with a one-line text form that carries only id and name, and a
 * Clone that also copies each signature.
 */
using System;
using System.Collections.Generic;

namespace DIF
{
    class ImageGroup
    {
        public int id = -1;
        public string name = string.Empty;
        public List<ImageSignature> ImageSignatures = new List<ImageSignature>();

        public string ToOutputString()
        {
            // Id 4 and name Beach give "4;Beach;"; the signatures are not part of this text.
            return id.ToString() + ";" + name + ";";
        }

        public void FromInputString(string s)
        {
            // The name must not contain ';', or only the part before it is read back.
            string[] parts = s.Split(';');
            id = int.Parse(parts[0]);
            name = parts[1];
        }

        public ImageGroup Clone()
        {
            try
            {
                ImageGroup group = new ImageGroup();
                group.id = id;
                group.name = name;
                foreach (ImageSignature imgsig in ImageSignatures)
                {
                    ImageSignature imgsigClone = imgsig.Clone();
                    group.ImageSignatures.Add(imgsigClone);
                }
                return group;
            }
            catch(Exception ex)
            {
                ShowError.Show("ImageGroup.Clone",ex.Message);
            }
            return null;
        }
    }
}
