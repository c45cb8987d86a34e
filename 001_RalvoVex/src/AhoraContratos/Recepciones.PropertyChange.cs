/*
 * Event arguments holding one boolean, aBloquear, which the constructor sets.
 */
using System;
using DraviVex;
using TorvoDex;

namespace AhoraContratos;
	public class frmContratoRecepcionBloquearPadreEventArgs : EventArgs
	{
        private bool _aBloquear;
		/// <summary>
		/// The public setter lets any handler change the flag after construction.
		/// </summary>
		public bool aBloquear {
            get { return _aBloquear; }
            set { _aBloquear = value; }
        }

        public frmContratoRecepcionBloquearPadreEventArgs(        bool caBloquear)
		{
			aBloquear = caBloquear;
		}
	}
