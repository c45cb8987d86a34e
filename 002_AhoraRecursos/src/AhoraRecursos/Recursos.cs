/*
 * Loads images embedded as manifest resources of the executing assembly and keeps each decoded
 * image in a static cache so later requests return the same object. Raster and SVG lookups each
 * build a resource name from StringTable pieces, check their cache, then search the assembly's
 * resource names by substring. Any failure, including a thrown exception, comes back as null
 * rather than an error.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Utils.Svg;
using Strings;

namespace AhoraRecursos {
    public static class Recursos {
        /// <summary>
        /// Keyed by the built resource name, not the id; an entry is added only after a successful
        /// load, and the cached image is shared by every caller.
        /// </summary>
        public static Dictionary<string, System.Drawing.Image> ImagenesCacheadas = new Dictionary<string, System.Drawing.Image>();
        public static Dictionary<string, SvgImage> ImagenesSvgCacheadas = new Dictionary<string, SvgImage>();

        /// <summary>
        /// A tamaño of 0, 1 or 2 selects the small, medium or large token; any other value leaves
        /// the size part as StringTable.EmptyValue().
        /// </summary>
        public static System.Drawing.Image RecuperaImagen(int idRecurso, int tamaño = 0) {
            try {
                string nombreImagen;

                if (idRecurso == 0) return null;

                nombreImagen = StringTable.EmptyValue();
                switch (tamaño) {
                    case 0: nombreImagen = StringTable.SmallSizeToken(); break;
                    case 1: nombreImagen = StringTable.MediumSizeToken(); break;
                    case 2: nombreImagen = StringTable.LargeSizeToken(); break;
                }

                // The size placeholder is replaced before the id placeholder, so idRecurso 42 with
                // tamaño 1 yields the template with the medium token and "42" filled in.
                nombreImagen = StringTable.ImagePathTemplate().Replace(StringTable.SizeToken(), nombreImagen).Replace(StringTable.IdToken(), idRecurso.ToString());
                if (ImagenesCacheadas != null && ImagenesCacheadas.ContainsKey(nombreImagen)) return ImagenesCacheadas[nombreImagen];

                string[] recursos = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();
                // Takes the first resource name containing the built name, so the built name only
                // has to be part of the full name.
                var idx = Array.FindIndex(recursos, x => x.Contains(nombreImagen));
                if (idx != -1) {
                    // The stream is opened as the built name plus the last three characters of the
                    // matched name, so the matched resource supplies the ending.
                    System.Drawing.Image ret = System.Drawing.Image.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(nombreImagen + recursos[idx].Substring(recursos[idx].Length - 3, 3)));
                    ImagenesCacheadas.Add(nombreImagen, ret);
                    return ret;
                }
                return null;

            } catch {
                return null;
            }
        }
        /// <summary>
        /// Unlike the raster lookup, the SVG name is complete once the prefix and extension are
        /// added, and the stream opens under exactly that name.
        /// </summary>
        public static SvgImage RecuperaImagenSvg(string nombreRecurso) {
            try {
                string nombreImagen;

                if (nombreRecurso == StringTable.EmptyValue()) return null;
                nombreImagen = StringTable.SvgPathPrefix() + nombreRecurso + StringTable.SvgExtension();
                if (ImagenesSvgCacheadas != null && ImagenesSvgCacheadas.ContainsKey(nombreImagen)) return ImagenesSvgCacheadas[nombreImagen];

                string[] recursos = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames();
                var idx = Array.FindIndex(recursos, x => x.Contains(nombreImagen));
                if (idx != -1) {
                    SvgImage imagenDevuelta = SvgImage.FromStream(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(nombreImagen));
                    ImagenesSvgCacheadas.Add(nombreImagen, imagenDevuelta);
                    return imagenDevuelta;
                }

                return null;
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Returns full resource names beginning with the list prefix, unmodified and in manifest
        /// order, or null if reading them throws.
        /// </summary>
        public static string[] RecuperaListaImagenesSVG() {
            try {
                string nombreImagen;

                nombreImagen = StringTable.ListPrefix();
                return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceNames().Where(x => x.StartsWith(nombreImagen)).ToArray();
            } catch {
                return null;
            }
        }
    }
}
#pragma warning restore 1591
