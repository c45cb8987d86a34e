/*
 * Names the assistant controls that can take focus; the values run from 1 to 5, and no member is
 * 0.
 */
using JalsaVel;
using DraviVex;
using RalvoVex;

namespace JalsaVel
{
	public enum EAsistenteFoco
	{
		ETexto = 1,
		EBotFiltrar = 2,
		EFiltrarPor = 3,
		ECoincidir = 4,
		EGrid = 5,
	}
}
