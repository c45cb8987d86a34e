/*
 * Declares an icon management form that has the single method CargaIconos.
 */
using JalsaVel;
using DraviVex;

namespace JalsaVel
{
	public interface IfrmGestionIconos : IForm
	{
		public void CargaIconos();
	}
}
