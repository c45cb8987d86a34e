/*
 * Builds Windows icon data holding 256, 48, 32 and 16 pixel PNG frames from one image. ResizeImage
 * scales the source with high-quality bicubic drawing, and each frame is saved as PNG in memory.
 * ConvertToIcon then writes the icon header, one 16-byte directory entry per frame and the PNG
 * payloads in that same order. The file-path overload opens the file and delegates to the stream
 * overload.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace LorlaRo {
	public static class ImagingHelper {
		#region Métodos públicos

		public static bool ConvertToIcon(Bitmap inputBitmap, Stream output) {
			if (inputBitmap == null) {
				return false;
			}
			int[] tamaños = new int[] { 256, 48, 32, 16 };
			List<MemoryStream> imagenes = new List<MemoryStream>();
			foreach (int tamaño in tamaños) {
				Bitmap redimensionada = ResizeImage(inputBitmap, tamaño, tamaño);
				if (redimensionada == null) {
					return false;
				}
				MemoryStream stream = new MemoryStream();
				redimensionada.Save(stream, ImageFormat.Png);
				imagenes.Add(stream);
			}
			BinaryWriter writer = new BinaryWriter(output);
			if (output == null || writer == null) {
				return false;
			}
			int offset = 0;
			writer.Write((byte)0);
			writer.Write((byte)0);
			writer.Write((short)1);
			writer.Write((short)tamaños.Length);
			// Image data starts after the 6-byte header and the 16-byte entries: with four sizes
			// the first offset is 6 + 64 = 70.
			offset += 6 + 16 * tamaños.Length;
			for (int i = 0; i < tamaños.Length; i++) {
				// Width and height are written as bytes, so 256 wraps to 0, which the icon format
				// reads as 256.
				writer.Write((byte)tamaños[i]);
				writer.Write((byte)tamaños[i]);
				writer.Write((byte)0);
				writer.Write((byte)0);
				writer.Write((short)0);
				writer.Write((short)32);
				writer.Write((int)imagenes[i].Length);
				writer.Write(offset);
				offset += (int)imagenes[i].Length;
			}
			for (int i = 0; i < tamaños.Length; i++) {
				writer.Write(imagenes[i].ToArray());
				imagenes[i].Close();
			}
			writer.Flush();
			return true;
		}

		public static bool ConvertToIcon(Image inputImage, string outputPath) {
			using (FileStream stream = new FileStream(outputPath, FileMode.OpenOrCreate)) {
				return ConvertToIcon(new Bitmap(inputImage), stream);
			}
		}

		public static Bitmap ResizeImage(Image image, int width, int height) {
			Rectangle destino = new Rectangle(0, 0, width, height);
			Bitmap resultado = new Bitmap(width, height);
			resultado.SetResolution(image.HorizontalResolution, image.VerticalResolution);
			using (Graphics graphics = Graphics.FromImage(resultado)) {
				graphics.CompositingMode = CompositingMode.SourceCopy;
				graphics.CompositingQuality = CompositingQuality.HighQuality;
				graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				graphics.SmoothingMode = SmoothingMode.HighQuality;
				graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
				using (ImageAttributes atributos = new ImageAttributes()) {
					// TileFlipXY mirrors edge pixels, so bicubic sampling at the borders doesn't
					// blend in transparent background.
					atributos.SetWrapMode(WrapMode.TileFlipXY);
					graphics.DrawImage(image, destino, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, atributos);
				}
			}
			return resultado;
		}

		#endregion Métodos públicos
	}
}
