namespace AhoraScript
{
    /// <summary>
    /// Script hook points of the screens; Entorno.Script.Scripts gives the script procedure run at
    /// each one (pEscPreBotonera: after a toolbar's buttons are set up, before it is shown).
    /// </summary>
    public enum EScript
    {
        pEscPreBotonera
    }
}
