/*
 * ISIIHelper passes four results for an invoice id back through out parameters; IFrmSIIConfig
 * works by company id.
 */
namespace DraviVex.Otros
{
	public interface ISIIHelper
	{
		void DameSistemaCertificacion(int idFactura, out bool verificable, out int idTipoCertificacion, out bool laf_canarias, out int impuesto);
	}
	
	public interface IFrmSIIConfig
	{
		void Nuevo(int idEmpresa);
		void CargarDatos(int idEmpresa);
		void Mostrar();
	}
}
