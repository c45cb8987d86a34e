/*
 * Declares a VB6-style collection typed to ICampoClave items, and an event argument that holds one
 * ICampoClave, fixed when it is constructed.
 */
using System;
namespace TorvoDex
{
	public class CampoClaveCollection : DraviVex.VB6Collection<ICampoClave>, ICampoClaveCollection
	{
	}
	
	public class PropertyChangedEventArgs : System.EventArgs
	{
		private readonly ICampoClave _propiedad;

		public PropertyChangedEventArgs(ICampoClave propiedad)
		{
			this._propiedad = propiedad;
		}

		public ICampoClave Propiedad
		{
			get
			{
				return this._propiedad;
			}
		}
	}
}
