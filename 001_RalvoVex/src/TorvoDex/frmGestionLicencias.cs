namespace TorvoDex
{
    /// <summary>
    /// The licence management screen the connection opens when no valid licence is found.
    /// </summary>
    internal class frmGestionLicencias : Form
    {
        /// <summary>
        /// Set by E(true) when the screen is opened because the licence is missing.
        /// </summary>
        internal bool Obligatoria { get; private set; }

        internal void E(bool k)
        {
            Obligatoria = k;
        }
    }
}
