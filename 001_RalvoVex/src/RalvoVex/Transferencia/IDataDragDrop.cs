using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DraviVex;
using DrariNo;

namespace RalvoVex.Transferencia
{
	/// <summary>
	/// Contenido de un objeto de transferencia de datos
	/// </summary>
	internal class DataDragDrop : IDataObject, RalvoVex.IDataDragDrop
	{
		/// <summary>
		/// Null after Clear, so every pass-through member below throws until SetData(Valor,
		/// ClipBoardConstants) assigns a new object.
		/// </summary>
		private IDataObject _dataObject;
		private DataDragDropFiles _files;
		private IDoc _doc;
		private Control _control;

		public DataDragDrop(IDataObject fo, Control ctrlExt, IDoc ado, bool dontUserIDoc = false)
		{
			_dataObject = fo;
			_control = ctrlExt;

			/* Visual Basic no ejecuta este codigo pero a nosotros nos conviene para
			 * que se nos aun valor incluso cuando no se ha enviado un iDoc
			 */
			if (ado == null && !dontUserIDoc)
			{
				GalmeTix sl = GalmeTix.Current;
				if (sl != null)
				{
					ado = sl.GetScopedService<IDoc>();
				}
			}

			_doc = ado;
		}

		/// <summary>
		/// Built on first read and cached, so later SetData calls do not change the file list
		/// already returned.
		/// </summary>
		public RalvoVex.IDataDragDropFiles Files
		{
			get
			{
				if (_files == null)
				{
					_files = new DataDragDropFiles(_dataObject, _control, _doc);
				}
				return _files;
			}
		}

		public object GetData(string format, bool autoConvert)
		{
			object ret = _dataObject.GetData(format, autoConvert);
			return ret;
		}

		public object GetData(string format)
		{
			object ret = _dataObject.GetData(format);
			return ret;
		}

		public object GetData(Type format)
		{
			object ret = _dataObject.GetData(format);
			return ret;
		}

		public bool GetDataPresent(string format, bool autoConvert)
		{
			bool ret = _dataObject.GetDataPresent(format, autoConvert);
			return ret;
		}

		public bool GetDataPresent(string format)
		{
			bool ret = _dataObject.GetDataPresent(format);
			return ret;
		}

		public bool GetDataPresent(Type format)
		{
			bool ret = _dataObject.GetDataPresent(format);
			return ret;
		}

		public string[] GetFormats(bool autoConvert)
		{
			string[] ret = _dataObject.GetFormats(autoConvert);
			return ret;
		}

		public string[] GetFormats()
		{
			string[] ret = _dataObject.GetFormats();
			return ret;
		}

		public void SetData(string format, bool autoConvert, object data)
		{
			_dataObject.SetData(format, autoConvert, data);
		}

		public void SetData(string format, object data)
		{
			_dataObject.SetData(format, data);
		}

		public void SetData(Type format, object data)
		{
			_dataObject.SetData(format, data);
		}

		public void SetData(object data)
		{
			_dataObject.SetData(data);
		}

		public void Clear()
		{
			_dataObject = null;
		}

		public void SetData(Valor value, ClipBoardConstants format)
		{
			_dataObject = null;
			// Stored under the enum's name, which GetData(ClipBoardConstants) also reads.
			_dataObject = new DataObject(format.ToString(), value);
		}

		public bool GetFormat(ClipBoardConstants format)
		{
			if (_dataObject == null)
				return false;
			// Only the first format reported counts; an object holding the asked format in second
			// place returns false, and an empty format list throws.
			return (_dataObject.GetFormats()[0].ToString() == format.ToString());
		}

		public OLEDropEffectConstants ToOLEDropEffect(DragDropEffects effects)
		{
			OLEDropEffectConstants ret = OLEDropEffectConstants.vbDropEffectNone;

			// Exact matches only: a combined value such as Copy | Move falls through to
			// vbDropEffectNone, as does Link.
			switch (effects)
			{
				case DragDropEffects.Scroll:
					{
						ret = OLEDropEffectConstants.vbDropEffectScroll;
						break;
					}
				case DragDropEffects.Copy:
					{
						ret = OLEDropEffectConstants.vbDropEffectCopy;
						break;
					}
				case DragDropEffects.Move:
					{
						ret = OLEDropEffectConstants.vbDropEffectMove;
						break;
					}
			}

			return ret;
		}

		public Valor GetData(ClipBoardConstants format)
		{
			// The format key is the enum's name as text, so data must have been stored under
			// that same string to be found.
			return new Valor(_dataObject.GetData(format.ToString()));
		}
	}

	/// <summary>
	/// Contenido de un objeto de transferencia de datos
	/// REEMPLAZA A IDataObject EN CUANTO A LA TAREA DE GESTIONAR DRAG&amp;DROP DE FICHEROS
	/// 
	/// Clase adatapada. Aqui el método Files no devuelve un POINTER de un objeto con 
	/// nombre D_O que permite usar la coleccion de ficheros como mas le plazca,
	/// en su lugar devuelve un objeto que ya tiene que estar interpretado
	/// </summary>
	internal class DataDragDropFiles : RalvoVex.IDataDragDropFiles, IEnumerable<string> 
	{
		private IDataObject _dataObject; //Data object del que vienen lso datos
		private string[] _files = null; //Array con las rutas de los ficheros
		private IDoc _doc;
		private Control _control;

		public DataDragDropFiles(IDataObject fo, Control ctrlExt, IDoc ado)
		{
			_dataObject = fo;
			_control = ctrlExt;

			//Sacar el array de ficheros del Data Object
			object datosFicheros = _dataObject.GetData(DataFormats.FileDrop);

			//¿hay ficheros?
			if (datosFicheros != null)
			{
				// Each dropped entry is turned into a string, whatever type the data object
				// returned.
				var varFiles = from archivos in ((IEnumerable) datosFicheros).Cast<object>() select archivos.ToString();
				_files = varFiles.ToArray();
			}
			else
			{
				//Comprobar si es un documento
				if (ado == null)
				{
					GalmeTix sl = GalmeTix.Current;
					if (sl != null)
					{
						ado = sl.GetScopedService<IDoc>();
					}
				}

				// Left null when no service scope supplies an IDoc.
				_doc = ado != null ? (IDoc) _dataObject.GetData(ado.GetType()) : null;

				// A dropped document counts as one file, named by its document name.
				if (_doc != null)
				{
					this.AddFile(_doc.NombreDocumento);
				}
			}
		}

		public string this[int index] //Lectura de una ruta de fichero determinada
		{
			get 
			{
				// One-based: index 1 is the first path, and index 0 throws.
				return _files[index-1];
			}
		}

		public int Count  //Número de ficheros O rutas en la coleccion
		{
			get
			{
				if (_files == null)
					return 0;
				return _files.Count();
			}
		}

		//Añade una ruta a la coleccion
		public void Add(string rutaFichero)
		{
			this.AddFile(rutaFichero);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Both enumerators yield nothing while no files or document were found, matching
			// Count, which reports 0.
			return (_files ?? new string[0]).GetEnumerator();
		}

		#region IEnumerable<string> Members

		IEnumerator<string> IEnumerable<string>.GetEnumerator()
		{
			return ((IEnumerable<string>)_files ?? Enumerable.Empty<string>()).GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Copies into a fresh array each time, so adding n paths costs O(n²) copies; the order of
		/// arrival is kept.
		/// </summary>
		private void AddFile(string rutaFichero)
		{
			List<string> rutas = new List<string>();
			if (_files != null)
			{
				foreach (string ruta in _files)
				{
					rutas.Add(ruta);
				}
			}
			rutas.Add(rutaFichero);
			_files = rutas.ToArray();
		}
	}
}
