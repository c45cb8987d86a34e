using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DraviVex;
using WelveRia;

namespace RalvoVex
{
    /// <summary>
    /// The images of a CntImageList: each image added also goes into the list's bitmap or vector
    /// collection, and its key maps to its place there. Built with no list it only keeps the items.
    /// </summary>
    public class CntImageListImageCollection : VB6Collection<ICntImageListImage>, ICntImageListImageCollection
    {
        private readonly CntImageList owner;
        private readonly ImageCollection images;
        private readonly SvgImageCollection svgImages;
        private readonly Dictionary<string, Valor> imageKeys;

        public CntImageListImageCollection()
        {
        }

        public CntImageListImageCollection(CntImageList owner, ImageCollection images, SvgImageCollection svgImages, Dictionary<string, Valor> imageKeys)
        {
            this.owner = owner;
            this.images = images;
            this.svgImages = svgImages;
            this.imageKeys = imageKeys;
        }

        /// <summary>
        /// A null key stores the image under a generated one.
        /// </summary>
        public ICntImageListImage Add(string key = null, IBelbeRia value = null)
        {
            var imagen = new CntImageListImage { Index = Count + 1, Key = key ?? Guid.NewGuid().ToString(), Picture = value };
            if (owner != null && value != null)
            {
                if (value.IsSvg)
                {
                    svgImages.Add(imagen.Key, value.ToSvg());
                    imageKeys[imagen.Key] = svgImages.Count - 1;
                }
                else
                {
                    images.AddImage(value.ToBitmap());
                    imageKeys[imagen.Key] = images.Images.Count - 1;
                }
            }
            Add(imagen, imagen.Key);
            return imagen;
        }
    }
}
