namespace DraviVex
{
    /// <summary>
    /// Handler of MenuPersonalizado.BeforeShowMenu.
    /// </summary>
    public delegate void BeforeShowMenuEventHandler(object sender, BeforeShowMenuEventArgs e);
}
