/*
 * Declares a lookup assistant and a lot selection assistant. IAsistente describes its columns
 * through AddField, and Carga takes a source, where and order strings plus optional where
 * parameters and returns a Valor. FieldValue reads a single field by name.
 */
using JalsaVel;
using DraviVex;
using System.Windows.Forms;
using TorroLio;
using RalvoVex;

namespace JalsaVel
{
	public interface IAsistente : IForm, INombreForm
	{
		 
		public void AddField(string nombre, string descripcion = "", ETipoDato tipo = ETipoDato.NoEstablecido, Valor tamaño = null, bool autosize = false, bool datafield = false, bool searchfiled = false, EFormatoCampo format = EFormatoCampo.NoEstablecido);

		public Valor Carga(string source, string where, string order, string datafield = "", Valor value = null, int width = 0, int height = 0, IForm propietario = null, bool load = false, EAsistenteFoco control = EAsistenteFoco.EFiltrarPor, Valor[] whereParams = null);

		public Valor FieldValue(string fieldName);
	}

	/// <summary>
	/// The almacen and articulo filters accept an aBloqueado flag, but the lote filter does not.
	/// seleccionar returns a bool, and the chosen ubicacion, articulo and lote are exposed as
	/// read-only strings.
	/// </summary>
	public interface IAsistenteSeleccionLote
	{
		public void setAlmacenFiltro(int aIdAlmacenFiltro, bool aBloqueado = false);

		public void setArticuloFiltro(string aIdArticuloFiltro, bool aBloqueado = false);

		public void setNumLoteFiltro(string aNumLoteFiltro);

		public bool seleccionar(IForm aPropietario);

		public string IdUbicacionSeleccionada
		{
			get;
		}

		public string IdArticuloSeleccionado
		{
			get;
		}

		public string NumLoteSeleccionado
		{
			get;
		}
	}
}
