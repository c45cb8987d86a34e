using RalvoVex;

namespace Start;

/// <summary>
/// The main window: the smallest screen that is the IMainForm the session and the objects are handed. The
/// pipe messages belong to the host's own helper programs, which are not part of this program.
/// </summary>
internal class MainForm : RalvoVex.Form, IMainForm {
    public void EnvioSimpleTF(string aEnviar) { }

    public void RecepcionSimpleTF(string aRecibir) { }

    public void ReiniciaServidorPipe() { }
}
