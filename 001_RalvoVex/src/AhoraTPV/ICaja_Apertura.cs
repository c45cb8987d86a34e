using DraviVex;
using RalvoVex;
using System;

namespace AhoraTPV
{
    // Interface de la Entidad ICaja_Apertura
    public interface ICaja_Apertura : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {

        // Métodos específicos de la Entidad Caja_Apertura
        
        int DameEjercicio(DateTime aFecha);
        DraviVex.IForm FrmPropietario { get; }
    }
}
