namespace TorvoDex
{
    /// <summary>
    /// The body of the API's authentication request: user, password, client id, session document,
    /// and the single sign-on login and password with the Windows security flag. The field names are
    /// the ones the e-invoice login body sends for the same values.
    /// </summary>
    public record ParametrosAutenticacion<T1, T2, T3, T4, T5, T6, T7>(T1 iUsuario, T2 iPwd, T3 iProveedorServicio, T4 iIDDocSesion, T5 iLoginSSO, T6 iPwdSSO, T7 iSeguridadWindows);
}
