/*
 * Declares a form whose Ver is tied to a given control, with optional right and modal flags.
 */
using JalsaVel;
using DraviVex;


namespace JalsaVel
{
	 
	public interface IFrmFechas : IForm
	{
        public void Ver(IControl Control, bool aRight = false, bool aModal = false);
    }
}
