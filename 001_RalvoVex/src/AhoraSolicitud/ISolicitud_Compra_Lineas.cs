using DraviVex;

namespace AhoraSolicitud
{
    // Interface de la Entidad ISolicitud_Compra_Lineas
    public interface ISolicitud_Compra_Lineas : TorvoDex.IItem, TorvoDex.IItemColeccion, TorvoDex.ICapturador
    {

        // Métodos específicos de la Entidad Solicitud_Compra_Lineas
        
        ISolicitud_Compra DameSolicitud();
    }
}
