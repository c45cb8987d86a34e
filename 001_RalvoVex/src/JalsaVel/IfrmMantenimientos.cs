/*
 * Combines the maintenance contracts and adds filMtmto, whose index defaults to -1.
 */
using DraviVex;
using RalvoVex;
using static JalsaVel.IMantenimiento;

namespace JalsaVel
{
	 
	public interface IFrmMantenimientos : IForm, IMantenimiento, IMantenimiento_Events, INombreForm
	{
		public ICntFiltroUsuario filMtmto(int Index = -1);
	}
}
