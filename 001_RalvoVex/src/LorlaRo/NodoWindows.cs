/*
 * Creates Windows desktop shortcuts. CrearIcono renders an SVG image at 256×256 with the current
 * DevExpress skin palette and saves it through ImagingHelper as an icon in a folder under the
 * working directory. CrearAhr writes a data file into a second folder there. CrearLink then uses
 * the shell's COM ShellLink object to put a shortcut on the desktop, taking a target path and an
 * icon path such as those two return. Both folders depend on the process's current directory at
 * call time.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Text;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace LorlaRo {
	public partial class NodoWindows {
		#region Métodos públicos

		public static string CrearIcono(SvgImage icono, int nombre) {
			string directorio = DameDirectorioTemp();
			string rutaIcono = Path.Combine(directorio, nombre.ToString() + aou.atu.dD());
			if (!Directory.Exists(directorio)) {
				Directory.CreateDirectory(directorio);
			}
			// Deleting first keeps OpenOrCreate from leaving bytes of an older, longer icon after
			// the new data.
			if (File.Exists(rutaIcono)) {
				File.Delete(rutaIcono);
			}
			System.Drawing.Image imagen = SvgImageExtension.Render(icono, new System.Drawing.Size(256, 256), SvgPaletteHelper.GetSvgPalette(UserLookAndFeel.Default, DevExpress.Utils.Drawing.ObjectState.Normal), DefaultBoolean.Default, DefaultBoolean.Default);
			using (FileStream stream = new FileStream(rutaIcono, FileMode.OpenOrCreate)) {
				ImagingHelper.ConvertToIcon((System.Drawing.Bitmap)imagen, stream);
			}
			return rutaIcono;
		}

		public static string CrearAhr(string nombreArchvio, string datos) {
			string directorio = DameDirectorio();
			// The suffix is appended after Path.Combine, so it extends the given file name.
			string rutaArchivo = Path.Combine(directorio, nombreArchvio) + aou.atu.dd();
			if (!Directory.Exists(directorio)) {
				Directory.CreateDirectory(directorio);
			}
			using (StreamWriter writer = new StreamWriter(rutaArchivo)) {
				writer.WriteLine(datos);
			}
			return rutaArchivo;
		}

		public static void CrearLink(string nombreLink, string rutaAhr, string icoFilePath) {
			try {
				string escritorio = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				string rutaLink = Path.Combine(escritorio, nombreLink + aou.atu.dE());
				// Creating the coclass instance and casting it yields the shell link's IShellLinkW
				// interface; the later cast to IPersistFile writes the shortcut file.
				IShellLinkW link = (IShellLinkW)new A();
				if (link == null) {
					return;
				}
				link.SetPath(rutaAhr);
				link.SetIconLocation(icoFilePath, 0);
				((IPersistFile)link).Save(Path.Combine(escritorio, rutaLink), false);
			}
			catch (Exception ex) {
				// Failures are logged through the tracing service and not rethrown, so callers get
				// no signal that the shortcut was not created.
				DraviVex.GalmeTix.Current.GetService<TorvoDex.IConexion>().Tr.Trace(TorvoDex.TracerOrigen.TError, aou.atu.de(), aou.atu.dF(), 0, ex.Message, false);
			}
		}

		public static string DameDirectorio() {
			return Path.Combine(Directory.GetCurrentDirectory(), aou.atu.df());
		}

		public static string DameDirectorioTemp() {
			return Path.Combine(Directory.GetCurrentDirectory(), aou.atu.dG());
		}

		#endregion Métodos públicos

		/// <summary>
		/// COM interface declaration: the method order must match the native vtable, so members
		/// cannot be reordered or removed.
		/// </summary>
		[ComImport]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		[Guid("000214F9-0000-0000-C000-000000000046")]
		internal interface IShellLinkW {
			void GetPath([Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder file, int maxLength, out IntPtr findData, int flags);
			void GetIDList(out IntPtr idList);
			void SetIDList(IntPtr idList);
			void GetDescription([Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder name, int maxLength);
			void SetDescription([MarshalAs(UnmanagedType.LPWStr)] string name);
			void GetWorkingDirectory([Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder dir, int maxLength);
			void SetWorkingDirectory([MarshalAs(UnmanagedType.LPWStr)] string dir);
			void GetArguments([Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder args, int maxLength);
			void SetArguments([MarshalAs(UnmanagedType.LPWStr)] string args);
			void GetHotkey(out short hotkey);
			void SetHotkey(short hotkey);
			void GetShowCmd(out int showCmd);
			void SetShowCmd(int showCmd);
			void GetIconLocation([Out] [MarshalAs(UnmanagedType.LPWStr)] StringBuilder iconPath, int maxLength, out int iconIndex);
			void SetIconLocation([MarshalAs(UnmanagedType.LPWStr)] string iconPath, int iconIndex);
			void SetRelativePath([MarshalAs(UnmanagedType.LPWStr)] string relativePath, int reserved);
			void Resolve(IntPtr hwnd, int flags);
			void SetPath([MarshalAs(UnmanagedType.LPWStr)] string file);
		}

		/// <summary>
		/// The shell's ShellLink coclass; CrearLink creates it to get an IShellLinkW.
		/// </summary>
		[ComImport]
		[Guid("00021401-0000-0000-C000-000000000046")]
		internal class A {
		}
	}
}
