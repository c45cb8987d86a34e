/*
 * Defines three follow-up kinds numbered 0 to 2, and two notice modes numbered 0 and 1.
 */
namespace AhoraProyectos
{
    public enum eSeguimientosTipos
    {
        eSegTip_Seguimiento = 0,
        eSegTip_Aviso = 1,
        eSegTip_Incidencia = 2
    }

    public enum eSeguimientosTiposAviso
    {
        eSTANoModoEmpleado = 0,
        eSTACualquierModo = 1,
    }

}
