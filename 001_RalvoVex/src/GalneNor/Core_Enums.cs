/*
 * Two enums with explicit integer values: EAnticiposEstados numbers its states 0 to 4, and
 * EEfectoApunte_Tipo has only 0 and 1.
 */
namespace GalneNor
{
    public enum EAnticiposEstados
    {
        AnEGenerado = 0, AnEDescontado = 1, AnESustituido = 2, AnEDevuelto = 3, AnEGeneradoSinActualizar = 4
    }

    public enum EEfectoApunte_Tipo
    {
        eatCliente = 0, eatProveedor = 1
    }
}
