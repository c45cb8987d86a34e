/*
 * Declares a phase contract. It raises plain EventHandler events for component, operation and
 * phase changes, and typed events for repaint, new escandallo, new phase and escandallo removal.
 * It also saves XML and inserts steps.
 */
using System;
using DraviVex;
using TorvoDex;
using AhoraProduccion;
using LorlaRo;

namespace AhoraProduccion
{
	public interface IFase : IItem, IItemColeccion, ICapturador
	{

		// Eventos
		event EventHandler ActualizaComponentesFase;
		event EventHandler ActualizaOperacionesFase;
		event EventHandler EliminaFase;
		event FaseRepaintEventHandler Repaint;
		event FaseNuevoEscandalloEventHandler NuevoEscandallo;
		event FaseNuevaFaseEventHandler NuevaFase;
		event FaseEliminaEscandalloEventHandler EliminaEscandallo;

		// Propiedades y métodos

		string DescripcionEscandallos
		{
			get;
		}
		bool GrabarArbolXML(XMLTag aNodo);
		void GrabarOperacion(XMLTag aNodoTrabajo, IItem aTrabajo);
		void GrabarPropiedades(XMLTag aNodoOper, IItemColeccion aObjeto);
		string IdAlmacen
		{
			get;
		}
		void InsertarPaso(XMLTag aNodoPaso, IItemColeccion aTrabajo);
		/// <summary>
		/// Both aIdArticulo and aIdFase are optional, so an event can be raised by name alone.
		/// </summary>
		void LanzaEvento(string aEvento, string aIdArticulo = "", int aIdFase = 0);
		bool NoMsgbox
		{
			get;
			set;
		}

		bool RevisionActualFase(ref string aStr);
	}
}
