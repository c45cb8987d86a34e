/*
 * Links editable application code (control code, screen scripts and DDAs) to an external debugger.
 * It writes the code into a temporary solution and project, opens the solution through the shell,
 * and watches that folder for saved changes. Watcher events run on Task.Run: each reads the file
 * with retries, checks it against the class parsed with Roslyn in ValidaFichero, and writes it
 * back through ActualizaScript. Depending on Seguimiento, that happens at once, after asking, or
 * later from m_pendientes when the debugger process exits. A Depurar* entry point starts a session
 * only while Sesion.Depurador is null, and it must call GeneraProyecto before MostrarDepurador,
 * because GeneraProyecto sets m_ficheroSolucion and enables the watcher.
 */
using DraviVex;
using DraviVex.VBA;
using RalvoVex;
using TorvoDex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.CodeAnalysis;
using Microsoft.CodeAnalysis.CSharp;
using System.Reflection;
using Microsoft.CodeAnalysis.CSharp.Syntax;
using System.Windows.Forms;
using System.Data.OleDb;

namespace DraviVex
{
    /// <summary>
    /// Serves one debug session per instance. FinalizarDepuracion disposes the watcher that the
    /// constructor created, and nothing in this class creates it again.
    /// </summary>
    internal class clsEnlaceDepurador : IEnlaceDepurador
    {
        /// <summary>
        /// Resolved in the constructor. It serves settings, SQL, caches, tracing and the
        /// Sesion.Depurador registration used by every entry point.
        /// </summary>
        protected IConexion m_conexion;
        /// <summary>
        /// Created in the constructor but silent until GeneraProyecto sets its Path and enables
        /// events; its four events run the Al* handlers.
        /// </summary>
        FileSystemWatcher m_watcher = null;                                                                             // Watcher de ficheros que hemos guardado como depuración
        /// <summary>
        /// Written by GeneraProyecto alongside the solution; nothing else in this class reads it.
        /// </summary>
        string m_ficheroProyecto = "";                                                                                  // Nombre del fichero del proyecto de Visual Visual Studio
        string m_ficheroSolucion = "";                                                                                  // Nombre del fichero de solución de Visual Visual Studio
        /// <summary>
        /// Set by MostrarDepurador. While it is null or has exited, the next MostrarDepurador
        /// starts a new process instead of focusing the old window.
        /// </summary>
        Process m_procesoDepurador;                                                                                     // Proceso del depurador abierto
        /// <summary>
        /// Set by each Depurar* method before GeneraProyecto. ActualizaScript reads it to choose
        /// how saved code is stored, and other instances compare it through
        /// Sesion.Depurador.Origen.
        /// </summary>
        EOrigenCodigoDepurador m_origen;                                                                                // Origen del pantalla o script que está siendo depurado
        /// <summary>
        /// Set only by DepurarDDA and DepurarScript. Control and project sessions leave it unset,
        /// and ActualizaScript then looks items up per class.
        /// </summary>
        IItem m_itemOrigen;                                                                                             // "Item" origen del origen que está siendo depurado
        ICntSyntaxEditor m_editor;                                                                                      // Editor de código visualizando el origen en edición
        /// <summary>
        /// Recreated by each Depurar* method that starts a session. Filled by the watcher handlers
        /// when Seguimiento is none of SinSeguimiento, PorArchivo or AutoGuardado, and drained by
        /// AlSalirDepurador.
        /// </summary>
        private List<FicheroPendiente> m_pendientes = null;                                                             // Lista de ficheros pendientes de actualizar por los cambios

        /// <summary>
        /// Raised with null event args after a new session's project is generated and the debugger
        /// is launched; it is not raised when an existing session is only shown again.
        /// </summary>
        public event EventHandler IniciaDepuracion;

        /// <summary>
        /// Raised last in FinalizarDepuracion, after Sesion.Depurador has been cleared, so handlers
        /// already see no session active.
        /// </summary>
        public event EventHandler FinalizaDepuracion;

        /// <summary>
        /// Only DepurarForm changes it, setting it to the library and class joined by the Fc
        /// separator. The other entry points leave the initial value in place.
        /// </summary>
        private string m_claveOrigen = aou.atu.c();
        /// <summary>
        /// Read from user settings in the constructor. DepurarDDA and DepurarScript overwrite it
        /// with AutoGuardado for their sessions.
        /// </summary>
        ESeguimientoFicherosDepuracion m_seguimiento;                                                                   // Gestiona si el Enlace Depurador detecta cambios en el
                                                                                                                        // código fuente y mostrar avisos de guardado

        public clsEnlaceDepurador()
        {
            GalmeTix l_svl;

            // GalmeTix.Current supplies the IConexion that every other member of the class goes
            // through.
            l_svl = GalmeTix.Current;
            m_conexion = l_svl.GetService<IConexion>();
            m_watcher = new FileSystemWatcher();                                                                        // Creamos el watcher
            // A 64 KB buffer instead of the 8 KB default makes bursts of save events from the
            // editor less likely to overflow the watcher and be dropped.
            m_watcher.InternalBufferSize = 64 * 1024;
            // Only names matching this filter raise events; each handler narrows further by name
            // suffix.
            m_watcher.Filter = aou.atu.Nn();
            // Handlers are attached now, but nothing fires until GeneraProyecto sets Path and
            // EnableRaisingEvents.
            m_watcher.Changed += new FileSystemEventHandler(AlModificar);
            m_watcher.Created += new FileSystemEventHandler(AlCrear);
            m_watcher.Deleted += new FileSystemEventHandler(AlEliminar);
            m_watcher.Renamed += new RenamedEventHandler(AlRenombrar);
            // Falls back to 1 when the setting is missing, and casts through int without a range
            // check. A stored value outside the named modes reaches the handlers' final else
            // branch, which queues changes.
            Seguimiento = (ESeguimientoFicherosDepuracion)(int)m_conexion.Sesion.GetSetting(aou.atu.NO(), aou.atu.No(), aou.atu.NP(), (Valor)1);        // Leemos el modo de seguimiento de fuentes en la depuración definido para este usuario
        }
        /// <summary>
        /// No validation. The handlers read m_seguimiento on every event, so a change during a
        /// session affects only events handled afterwards.
        /// </summary>
        public ESeguimientoFicherosDepuracion Seguimiento
        {
            get
            {
                return m_seguimiento;
            }
            set
            {
                m_seguimiento = value;
            }
        }
        /// <summary>
        /// Other entry points read it through Sesion.Depurador to decide whether a request matches
        /// the session already running.
        /// </summary>
        public EOrigenCodigoDepurador Origen
        {
            get
            {
                return m_origen;
            }
        }
        /// <summary>
        /// DepurarDDA and DepurarScript compare a key column of this item against the item they are
        /// asked to debug.
        /// </summary>
        public IItem ItemOrigen
        {
            get
            {
                return m_itemOrigen;
            }
        }
        /// <summary>
        /// DepurarForm compares this against library plus Fc plus class to tell whether the same
        /// control is already being debugged.
        /// </summary>
        public string ClaveOrigen
        {
            get
            {
                return m_claveOrigen;
            }
        }
        /// <summary>
        /// Treats a rename as a change to the file under its new name, since
        /// RenamedEventArgs.FullPath is the new path. The work runs on a pool thread so message
        /// boxes and database writes do not hold up the watcher.
        /// </summary>
        private void AlRenombrar(object sender, RenamedEventArgs args)
        {
            Task.Run(() => {
                int l_intentos;
                string l_mensaje;

                // The outer loop allows up to 50 attempts at the whole handling. Any exception in
                // the try, including a rethrown read failure, costs one attempt and a 100 ms
                // pause; l_mensaje keeps the text of the last error.
                l_intentos = 0;
                l_mensaje = aou.atu.c();
                do
                {
                    try
                    {
                        // Checked inside the loop, so on a retry the current mode is seen, not the
                        // one at the time of the event.
                        if (m_seguimiento == ESeguimientoFicherosDepuracion.SinSeguimiento)
                            return;

                        // Any path that contains the Vi fragment, compared in lower case, is
                        // ignored.
                        if (args.FullPath.ToLower().Contains(aou.atu.Vi()))
                            return;

                        // Only names ending in the NZ suffix count as code files here. Unlike the
                        // other handlers, this one does not check for the debug assembly name.
                        if (args.Name.ToLower().EndsWith(aou.atu.NZ()))
                        {
                            string l_namespace, l_libreria, l_clase, l_codigo;
                            l_namespace = l_libreria = l_clase = null;
                            l_codigo = null;
                            // The saving program may still hold the file. Starting at 5, the sixth
                            // failed read takes --l_cont to -1 and rethrows, which the outer catch
                            // then counts as one attempt.
                            int l_cont = 5;
                            while (true)
                            {
                                try
                                {
                                    l_codigo = System.IO.File.ReadAllText(args.FullPath);
                                    break;
                                }
                                catch (Exception)
                                {
                                    System.Threading.Thread.Sleep(100);
                                    if (--l_cont < 0)
                                        throw;
                                }
                            }

                            // PorArchivo asks about each file as it changes; answering No drops
                            // the change without queuing it.
                            if (m_seguimiento == ESeguimientoFicherosDepuracion.PorArchivo)
                            {
                                if (Interaction.MsgBox(aou.atu.NR() + args.FullPath + aou.atu.NS(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion) == VbMsgBoxResult.vbNo)
                                    return;

                                if (!ValidaFichero(args.FullPath, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                                    return;

                                ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                            }
                            else if (m_seguimiento == ESeguimientoFicherosDepuracion.AutoGuardado)
                            {
                                // AutoGuardado validates and writes back without asking.
                                if (!ValidaFichero(args.FullPath, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                                    return;

                                ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                            }
                            else
                            {
                                // Any other mode queues the change with the current time, so that
                                // AlSalirDepurador can keep only the latest event for each file.
                                m_pendientes.Add(new FicheroPendiente { Fecha = System.DateTime.Now, Modificado = true, Archivo = args.FullPath });
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        // In a do-while, continue jumps to the condition, so the loop ends after
                        // the 50th failure.
                        l_intentos++;
                        l_mensaje = e.Message;
                        System.Threading.Thread.Sleep(100);
                        continue;
                    }
                    // Reached when the try block finishes without an exception; a return inside
                    // the try leaves the whole lambda instead.
                    break;

                } while (l_intentos < 50);

                // Shown only after all 50 attempts failed, carrying the last exception message.
                if (l_intentos >= 50)
                {
                    Interaction.MsgBox(aou.atu.bx() + l_mensaje, VbMsgBoxStyle.vbCritical, aou.atu.VJ());
                }

            });            
        }
        /// <summary>
        /// Handles a deletion without reading the file. It also clears the session's debug assembly
        /// path when the assembly with the expected name is removed.
        /// </summary>
        private void AlEliminar(object sender, FileSystemEventArgs args)
        {
            Task.Run(() =>
            {
                if (m_seguimiento == ESeguimientoFicherosDepuracion.SinSeguimiento)
                    return;

                if (args.FullPath.ToLower().Contains(aou.atu.Vi()))
                    return;

                if (args.Name.ToLower().EndsWith(aou.atu.NZ()))
                {
                    string l_namespace, l_libreria;
                    l_namespace = l_libreria = null;
                    if (m_seguimiento == ESeguimientoFicherosDepuracion.PorArchivo)
                    {
                        if (Interaction.MsgBox(aou.atu.NR() + args.FullPath + aou.atu.Ns(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion) == VbMsgBoxResult.vbNo)
                            return;

                        // After confirmation in PorArchivo, and at once in AutoGuardado, it runs
                        // the NT statement and refreshes the LW session cache. GeneraProyecto
                        // reads control code from that same cache.
                        m_conexion.ExecuteSql(aou.atu.NT(), new Valor[] { l_namespace, l_libreria });
                        m_conexion.RefrescaCacheSesion(aou.atu.LW());
                    }
                    else if (m_seguimiento == ESeguimientoFicherosDepuracion.AutoGuardado)
                    {
                        m_conexion.ExecuteSql(aou.atu.NT(), new Valor[] { l_namespace, l_libreria });
                        m_conexion.RefrescaCacheSesion(aou.atu.LW());
                    }
                    else
                    {
                        // Queued with Eliminado set, for the exit prompt.
                        m_pendientes.Add(new FicheroPendiente { Fecha = System.DateTime.Now, Eliminado = true, Archivo = args.FullPath });
                    }
                }
                // Runs for every event that got past the early returns, whether or not the name
                // was a code file.
                if (args.Name.ToLower().EndsWith(aou.atu.kf()))                                    // Hay que revisar el fichero de desarrollo
                {
                    // The expected name is Bd, then the current BDA name with fh replaced by Fc
                    // (built like l_project in GeneraProyecto), then kf. Both sides are
                    // lowercased, so the match ignores case.
                    if (args.Name.ToLower().EndsWith(aou.atu.Bd() + m_conexion.BDAActual.Replace(aou.atu.fh(), aou.atu.Fc()).ToLower() + aou.atu.kf()))
                    {
                        // Cleared so the session stops pointing at an assembly that no longer
                        // exists.
                        m_conexion.Sesion.DebugAssemblyPath = null;
                    }
                }
            });
        }
        /// <summary>
        /// Follows the same flow as AlModificar, but queues with Creado and asks with the Nr text.
        /// There is no outer retry here, so a rethrown read failure ends the task.
        /// </summary>
        private void AlCrear(object sender, FileSystemEventArgs args)
        {
            Task.Run(() =>
            {
                if (m_seguimiento == ESeguimientoFicherosDepuracion.SinSeguimiento)
                    return;

                if (args.FullPath.ToLower().Contains(aou.atu.Vi()))
                    return;

                if (args.Name.ToLower().EndsWith(aou.atu.NZ()))
                {
                    string l_namespace, l_libreria, l_clase, l_codigo;
                    l_namespace = l_libreria = l_clase = null;
                    l_codigo = null;

                    // Allows six reads about 100 ms apart; the sixth failure rethrows out of the
                    // task.
                    int l_cont = 5;
                    while (true)
                    {
                        try
                        {
                            l_codigo = System.IO.File.ReadAllText(args.FullPath);
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (--l_cont < 0)
                                throw;
                            continue;
                        }
                        break;
                    }
                    // Same three-way choice by mode as in AlRenombrar: ask and write, write
                    // without asking, or queue.
                    if (m_seguimiento == ESeguimientoFicherosDepuracion.PorArchivo)
                    {
                        if (Interaction.MsgBox(aou.atu.NR() + args.FullPath + aou.atu.Nr(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion) == VbMsgBoxResult.vbNo)
                            return;

                        if (!ValidaFichero(args.FullPath, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                            return;

                        ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                    }
                    else if (m_seguimiento == ESeguimientoFicherosDepuracion.AutoGuardado)
                    {
                        if (!ValidaFichero(args.FullPath, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                            return;

                        ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                    }
                    else
                    {
                        m_pendientes.Add(new FicheroPendiente { Fecha = System.DateTime.Now, Creado = true, Archivo = args.FullPath });
                    }
                }
                if (args.Name.ToLower().EndsWith(aou.atu.kf()))                                    // Hay que revisar el fichero de desarrollo
                {
                    // Same name test as in AlEliminar.
                    if (args.Name.ToLower().EndsWith(aou.atu.Bd() + m_conexion.BDAActual.Replace(aou.atu.fh(), aou.atu.Fc()).ToLower() + aou.atu.kf()))
                    {
                        // A newly built assembly with the expected name becomes the session's
                        // debug assembly path.
                        m_conexion.Sesion.DebugAssemblyPath = args.FullPath;
                    }
                }
            });            
        }
        /// <summary>
        /// Handles a saved change to a code file, the usual event while the user edits in the
        /// debugger. A change to the debug assembly updates the session's assembly path.
        /// </summary>
        private void AlModificar(object sender, FileSystemEventArgs args)
        {
            Task.Run(() =>
            {
                if (m_seguimiento == ESeguimientoFicherosDepuracion.SinSeguimiento)
                    return;

                if (args.FullPath.ToLower().Contains(aou.atu.Vi()))
                    return;

                if (args.Name.ToLower().EndsWith(aou.atu.NZ()))
                {
                    string l_namespace, l_libreria, l_clase, l_codigo;
                    l_namespace = l_libreria = l_clase = null;
                    l_codigo = null;

                    // Allows six reads about 100 ms apart, as in AlCrear; the sixth failure
                    // rethrows out of the task.
                    int l_cont = 5;
                    while (true)
                    {
                        try
                        {
                            l_codigo = System.IO.File.ReadAllText(args.FullPath);
                        }
                        catch (Exception)
                        {
                            System.Threading.Thread.Sleep(100);
                            if (--l_cont < 0)
                                throw;
                            continue;
                        }
                        break;
                    }
                    // PorArchivo uses the NS confirmation text, the same one AlRenombrar uses for
                    // a change.
                    if (m_seguimiento == ESeguimientoFicherosDepuracion.PorArchivo)
                    {
                        if (Interaction.MsgBox(aou.atu.NR() + args.FullPath + aou.atu.NS(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion) == VbMsgBoxResult.vbNo)
                            return;

                        if (!ValidaFichero(args.FullPath, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                            return;

                        ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                    }
                    else if (m_seguimiento == ESeguimientoFicherosDepuracion.AutoGuardado)
                    {
                        if (!ValidaFichero(args.FullPath, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                            return;

                        ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                    }
                    else
                    {
                        // Queued; AlSalirDepurador re-reads the file at exit, so repeated saves
                        // end up as one write.
                        m_pendientes.Add(new FicheroPendiente { Fecha = System.DateTime.Now, Modificado = true, Archivo = args.FullPath });
                    }
                }
                if (args.Name.ToLower().EndsWith(aou.atu.kf()))                                    // Hay que revisar el fichero de desarrollo
                {
                    if (args.Name.ToLower().EndsWith(aou.atu.Bd() + m_conexion.BDAActual.Replace(aou.atu.fh(), aou.atu.Fc()).ToLower() + aou.atu.kf()))
                    {
                        // Runs after each rebuild, so the session keeps the path of the latest
                        // assembly written.
                        m_conexion.Sesion.DebugAssemblyPath = args.FullPath;
                    }
                }
            });
        }
        /// <summary>
        /// Entry point for a control's code, keyed by library plus Fc plus class. If a session is
        /// running, it is always brought forward; a trace error is also written when it is a
        /// control session for another key or a session of another non-project origin. Otherwise it
        /// starts a control session and keeps the user's Seguimiento.
        /// </summary>
        public void DepurarForm(string libreria, string clase, string codigo)
        {
            if (m_conexion.Sesion.Depurador != null)                                                                // Ya hay algo en depuración, lo muestro
            {
                if (m_conexion.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenControl)
                {
                    if (m_conexion.Sesion.Depurador.ClaveOrigen != libreria + aou.atu.Fc() + clase)
                    {
                        m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.NQ(), 0, aou.atu.Nq(), false);
                        m_conexion.Sesion.Depurador.MostrarDepurador();
                        return;
                    }

                    // Same control already open: just bring the debugger forward.
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
                else if (m_conexion.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenProyecto)
                {
                    // A project session already includes every control file, so it is shown
                    // without an error.
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
                else
                {
                    m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.NQ(), 0, aou.atu.Nq(), false);
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }

            }
            else
            {
                // Origin and key must be set before GeneraProyecto, which uses the key to pick the
                // control file that gets the passed codigo. m_pendientes must exist before
                // MostrarDepurador starts the process whose exit handler reads it.
                m_origen = EOrigenCodigoDepurador.EOrigenControl;
                m_claveOrigen = libreria + aou.atu.Fc() + clase;
                GeneraProyecto(EOrigenCodigoDepurador.EOrigenControl, libreria + aou.atu.Fc() + clase, codigo);
                m_pendientes = new List<FicheroPendiente>();
                MostrarDepurador();
                if (IniciaDepuracion != null)
                    IniciaDepuracion(this, null);
            }
        }
        public void FinalizarDepuracion()
        {
            // Watcher events stop first, so no handler starts while the session is being torn
            // down.
            m_watcher.EnableRaisingEvents = false;
            m_watcher.Dispose();
            if (m_procesoDepurador != null)
            {
                if (!m_procesoDepurador.HasExited)
                {
                    // CloseMainWindow only asks the window to close. The process may stay open if
                    // the user cancels, but this instance drops its reference anyway.
                    m_procesoDepurador.CloseMainWindow();
                }
            }
            m_procesoDepurador = null;
            // Clearing the registration lets any Depurar* entry point start a new session.
            m_conexion.Sesion.Depurador = null;
            // Goes through the main form's Invoca, because this can run from the process Exited
            // event on a thread other than the UI thread.
            m_conexion.Sesion.MainForm.Invoca(new MethodInvoker(DesbloqueaEditor));
            if (FinalizaDepuracion != null)
                FinalizaDepuracion(this, null);
        }
        /// <summary>
        /// Exited handler attached in MostrarDepurador. It applies the queued changes after asking
        /// about each file, then ends the session.
        /// </summary>
        private void AlSalirDepurador(object sender, EventArgs e)
        {
            if (m_pendientes.Count > 0)
            {
                // GroupBy followed by First yields one entry for each distinct path; the line
                // below then takes that path's newest event.
                foreach (FicheroPendiente l_pendiente in m_pendientes
                                        .GroupBy(p => p.Archivo)
                                        .Select(p => p.First()))
                {
                    // Example: a file modified at time t1 and deleted at a later t2 is handled
                    // only as a deletion.
                    FicheroPendiente l_pendienteActualizar = m_pendientes.Where(p => p.Archivo == l_pendiente.Archivo).OrderByDescending(p => p.Fecha).First();

                    // The handlers set only one flag per entry; they are tested in the order
                    // Creado, Modificado, Eliminado.
                    if (l_pendienteActualizar.Creado)
                    {
                        // The test is != vbNo, so any answer other than No goes ahead.
                        if (Interaction.MsgBox(aou.atu.NR() + l_pendienteActualizar.Archivo + aou.atu.Nr(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion) != VbMsgBoxResult.vbNo)
                        {
                            string l_namespace, l_libreria, l_clase;
                            l_namespace = l_libreria = l_clase = null;
                            // Reads the file at exit, so the last saved content is used rather
                            // than the content at event time.
                            string l_codigo = System.IO.File.ReadAllText(l_pendienteActualizar.Archivo);
                            if (ValidaFichero(l_pendienteActualizar.Archivo, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                            {
                                ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                            }
                        }
                    }
                    else if (l_pendienteActualizar.Modificado)
                    {
                        if (Interaction.MsgBox(aou.atu.NR() + l_pendienteActualizar.Archivo + aou.atu.NS(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion) != VbMsgBoxResult.vbNo)
                        {
                            string l_namespace, l_libreria, l_clase;
                            l_namespace = l_libreria = l_clase = null;
                            string l_codigo = System.IO.File.ReadAllText(l_pendienteActualizar.Archivo);
                            if (ValidaFichero(l_pendienteActualizar.Archivo, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                            {
                                ActualizaScript(l_namespace, l_libreria, l_clase, l_codigo);
                            }
                        }
                    }
                    else if (l_pendienteActualizar.Eliminado)
                    {
                        if (Interaction.MsgBox(aou.atu.NR() + l_pendienteActualizar.Archivo + aou.atu.Ns(), VbMsgBoxStyle.vbYesNo | VbMsgBoxStyle.vbQuestion) != VbMsgBoxResult.vbNo)
                        {
                            string l_namespace, l_libreria, l_clase;
                            l_namespace = l_libreria = l_clase = null;
                            string l_codigo = System.IO.File.ReadAllText(l_pendienteActualizar.Archivo);
                            if (ValidaFichero(l_pendienteActualizar.Archivo, l_codigo, ref l_namespace, ref l_libreria, ref l_clase))
                            {
                                // The deletion uses the libreria and clase that ValidaFichero
                                // derived from the file's name and code.
                                m_conexion.ExecuteSql(aou.atu.NT(), new Valor[] { l_libreria, l_clase });
                                m_conexion.RefrescaCacheSesion(aou.atu.LW());
                            }
                        }
                    }
                }
            }
            // Runs even when nothing was pending; FinalizarDepuracion then disposes the watcher
            // and clears the session.
            m_pendientes.Clear();
            FinalizarDepuracion();
        }
        /// <summary>
        /// Writes saved code back to where it came from, as chosen by the session origin or, in a
        /// project session, by the namespace. Any failure is traced and returns false.
        /// </summary>
        public bool ActualizaScript(string nameSpace, string libreria, string clase, string codigo)
        {
            try
            {
                // Works on locals so that a project session keeps m_origen and m_itemOrigen
                // unchanged while each file is routed by its own namespace.
                EOrigenCodigoDepurador l_origen = m_origen;
                IItem l_item = m_itemOrigen;
                if (m_origen == EOrigenCodigoDepurador.EOrigenProyecto)
                {
                    // These are the three namespaces AnalizaNodo accepts. If none matches,
                    // l_origen stays EOrigenProyecto, the switch does nothing and the method
                    // returns true.
                    if (nameSpace == aou.atu.Nt())                                                                      // Scripts libres
                    {
                        l_origen = EOrigenCodigoDepurador.EOrigenControl;
                    }
                    else if (nameSpace == aou.atu.NU())                                                                 // Scripts asociados a pantallas
                    {
                        l_origen = EOrigenCodigoDepurador.EOrigenScript;
                        // For screen scripts and DDAs, the item being updated is looked up by
                        // class into a local, so two files saved together each write their own item.
                        l_item = (IItem)m_conexion.Obj.DameObjeto(aou.atu.NV(), aou.atu.Nv(), new Valor[] { (Valor)clase }, false, false, false);
                    }
                    else if (nameSpace == aou.atu.Nu())                                                                 // DDAs
                    {
                        l_origen = EOrigenCodigoDepurador.EOrigenDDA;
                        l_item = (IItem)m_conexion.Obj.DameObjeto(aou.atu.NW(), aou.atu.Nw(), new Valor[] { (Valor)clase }, false, false, false);
                    }
                }
                switch (l_origen)
                {
                    case EOrigenCodigoDepurador.EOrigenControl:
                        // The six positions are DBNull, -1, library, class, DBNull and code. The
                        // array is passed by ref to the NX stored procedure.
                        Valor[] l_clave = new Valor[] { (Valor)DBNull.Value, (Valor)(-1), (Valor)libreria, (Valor)clase, (Valor)DBNull.Value, (Valor)codigo };
                        m_conexion.EjecutaStore(aou.atu.NX(), ref l_clave);
                        // Refreshes the LW session cache, the table GeneraProyecto reads control
                        // code from.
                        m_conexion.RefrescaCacheSesion(aou.atu.LW());
                        break;

                    case EOrigenCodigoDepurador.EOrigenScript:
                        ((IItemColeccion)l_item)[aou.atu.Nx()] = (Valor)codigo;
                        // The Nx column just set is the same one GeneraProyecto reads script code
                        // from.
                        l_item.Update(false, true);
                        // Only DepurarScript sets m_editor, so the open editor shows the saved
                        // code as well.
                        if (m_editor != null)
                        {
                            m_editor.Script = codigo;
                        }
                        break;

                    case EOrigenCodigoDepurador.EOrigenDDA:
                        ((IItemColeccion)l_item)[aou.atu.fC()] = (Valor)codigo;
                        l_item.Update(false, true);
                        // A DDA change refreshes the application cache lD rather than a session
                        // cache.
                        m_conexion.RefrescaCacheAplicacion(aou.atu.lD()); 
                        break;
                }


            }
            catch (Exception ex)
            {
                // The handlers ignore the false result; the trace entry is the only sign of the
                // failure.
                m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.NY(), aou.atu.Ny(), 0, ex.Message, false);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Derives library and class from the file name and checks them against the first class in
        /// the code. On failure it shows a message box, so callers only need to stop.
        /// </summary>
        private bool ValidaFichero(string rutaFichero, string codigo, ref string nameSpace, ref string libreria, ref string clase)
        {
            // Outputs are reset first, so that a false return leaves them at these values.
            libreria = aou.atu.c();
            clase = aou.atu.c();
            nameSpace = aou.atu.c();
            // Keeps the text after the last Bd. If Bd does not occur, LastIndexOf returns -1 and
            // the +1 keeps the whole string.
            rutaFichero = rutaFichero.Substring(rutaFichero.LastIndexOf(aou.atu.Bd()) + 1);
            // Drops the NZ suffix and turns D into Fc, so the file name splits like the class name
            // does.
            rutaFichero = rutaFichero.Replace(aou.atu.NZ(), aou.atu.c()).Replace(aou.atu.D(), aou.atu.Fc());
            // At least two parts are needed, one for the library and one for the class.
            string[] l_sNsl = rutaFichero.Split(aou.atu.Fc());
            if (l_sNsl.Length < 2)
            {
                Interaction.MsgBox(aou.atu.Nz(), VbMsgBoxStyle.vbCritical, aou.atu.nA());
                return false;
            }

            // Parsing does not stop on syntax errors; only the checks in AnalizaNodo can reject
            // the code.
            var l_tree = CSharpSyntaxTree.ParseText(codigo);
            var l_root = l_tree.GetRoot();
            string l_nameSpace = aou.atu.c();
            string l_sMensErr = aou.atu.c();
            // Arguments are swapped against the parameter names: l_nameSpace goes in as
            // AnalizaNodo's clase and receives the first class identifier, while nameSpace
            // receives the declared namespace.
            AnalizaNodo(l_root, ref l_nameSpace, ref l_sMensErr, ref nameSpace);
            if (l_sMensErr.Length > 0)
            {
                Interaction.MsgBox(l_sMensErr, VbMsgBoxStyle.vbCritical, aou.atu.nA());
                return false;
            }

            // The class identifier must also split into at least two parts.
            string[] l_sNslNew = l_nameSpace.Split(aou.atu.Fc());
            if (l_sNslNew.Length < 2)
            {
                Interaction.MsgBox(aou.atu.Nz(), VbMsgBoxStyle.vbCritical, aou.atu.nA());
                return false;
            }

            // Each file-name part must equal the class part at the same position, ignoring case;
            // the class may carry extra parts. Example: file parts [A,B] with class parts [A,B,C]
            // pass, but [A,C] fails at the second part.
            for (int ii = 0; ii < l_sNsl.Length; ii++)
            {
                if (ii >= l_sNslNew.Length || l_sNsl[ii].ToLower() != l_sNslNew[ii].ToLower())
                {
                    Interaction.MsgBox(aou.atu.na(), VbMsgBoxStyle.vbCritical, aou.atu.nA());
                    return false;
                }
            }

            // Example: file parts [A,B,C] give library A and class B, Fc, C joined together.
            libreria = l_sNsl[0];
            clase = string.Join(aou.atu.Fc(), l_sNsl.Skip(1).ToArray());
            return true;
        }
        /// <summary>
        /// Depth-first walk in which a node is checked before its children. Every namespace
        /// declaration is checked, and the last one visited is left in nameSpace; only the first
        /// class found is checked, and its name is recorded.
        /// </summary>
        private static void AnalizaNodo(SyntaxNode nodo, ref string clase, ref string mensajeError, ref string nameSpace)
        {
            if (nodo is NamespaceDeclarationSyntax)
            {
                NamespaceDeclarationSyntax l_node = nodo as NamespaceDeclarationSyntax;

                nameSpace = l_node.Name.ToString();
                // Every other namespace appends an error. Errors accumulate, so the caller's
                // message box lists all of them.
                if (nameSpace != aou.atu.Nt() && nameSpace != aou.atu.NU() && nameSpace != aou.atu.Nu())
                {
                    mensajeError += aou.atu.nB() + nameSpace + aou.atu.nb();
                }

            }
            if (nodo is ClassDeclarationSyntax)
            {
                // Once clase holds a name, later classes, nested ones included, are skipped.
                if (string.IsNullOrEmpty(clase))
                {
                    ClassDeclarationSyntax l_node = nodo as ClassDeclarationSyntax;
                    clase = (l_node).Identifier.ToString();

                    if (l_node.BaseList != null)
                    {
                        // Only the first base type is checked, compared as written text. A
                        // qualified name therefore does not match its unqualified form.
                        var l_tipo = l_node.BaseList.Types.First();
                        if (l_tipo.ToString() != aou.atu.nC() && l_tipo.ToString() != aou.atu.nc() && l_tipo.ToString() != aou.atu.nD() && l_tipo.ToString() != aou.atu.nd())
                        {
                            mensajeError += aou.atu.nE() + clase + aou.atu.ne();
                        }
                    }
                    else
                    {
                        // A class with no base list is also an error.
                        mensajeError += aou.atu.nE() + clase + aou.atu.nF();
                    }
                }
            }
            foreach (var child in nodo.ChildNodes())
            {
                AnalizaNodo(child, ref clase, ref mensajeError, ref nameSpace);
            }
        }
        /// <summary>
        /// Starts the debugger on the generated solution, or brings an open one forward. It relies
        /// on GeneraProyecto having set m_ficheroSolucion.
        /// </summary>
        public void MostrarDepurador()
        {
            if (m_procesoDepurador == null || m_procesoDepurador.HasExited)
            {
                // UseShellExecute opens the solution with whatever program the system associates
                // with its extension.
                ProcessStartInfo l_process = new ProcessStartInfo(m_ficheroSolucion);
                l_process.UseShellExecute = true;
                m_procesoDepurador = new Process();
                m_procesoDepurador.StartInfo = l_process;
                // Without EnableRaisingEvents the Exited event would never fire, and the queued
                // changes would never be applied.
                m_procesoDepurador.EnableRaisingEvents = true;
                m_procesoDepurador.Exited += new EventHandler(this.AlSalirDepurador);
                m_procesoDepurador.Start();
            }
            else
            {
                // UI Automation gets the element for the main window handle, and SetFocus brings
                // that window forward.
                System.Windows.Automation.AutomationElement l_one = System.Windows.Automation.AutomationElement.FromHandle(m_procesoDepurador.MainWindowHandle);
                if (l_one != null)                
                    l_one.SetFocus();                
            }
        }
        /// <summary>
        /// Entry point for a DDA identified by its nG mount point. An already running session is
        /// brought forward, with an error trace when it belongs to another DDA or another
        /// non-project origin.
        /// </summary>
        public void DepurarDDA(IItem pantalla)
        {
            int l_puntoMontaje;

            if (m_conexion.Sesion.Depurador != null)                                                                // Ya hay algo en depuración, lo muestro
            {
                if (m_conexion.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenDDA)
                {
                    // Compares the nG value of the requested item with that of the item the
                    // running session holds.
                    if (pantalla[aou.atu.nG()] != m_conexion.Sesion.Depurador.ItemOrigen[aou.atu.nG()])
                    {
                        m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.nf(), 0, aou.atu.Nq(), false);
                        m_conexion.Sesion.Depurador.MostrarDepurador();
                        return;
                    }
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
                else if (m_conexion.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenProyecto)
                {
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
                else
                {
                    m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.nf(), 0, aou.atu.Nq(), false);
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
            }
            else
            {
                m_origen = EOrigenCodigoDepurador.EOrigenDDA;
                m_itemOrigen = pantalla;
                // The cast requires nG to hold an integer.
                l_puntoMontaje = (int)m_itemOrigen[aou.atu.nG()];
                string l_clase = (string)pantalla[aou.atu.fC()];

                string l_nameSpace, l_librerias;
                // The namespace is ng plus the mount point, the same prefix GeneraProyecto uses
                // for DDA file names.
                l_nameSpace = aou.atu.ng() + l_puntoMontaje;
                l_librerias = m_conexion.Sesion.GetSetting(aou.atu.nH(), aou.atu.nh(), aou.atu.nI(), (Valor)aou.atu.c()).ToString();    // Recuperamos las librerias adicionales a ADO.NET
                // When the stored code is empty, it builds a template from fragments with the
                // extra libraries and the namespace, and saves it with the nl statement before the
                // project is generated.
                if (string.IsNullOrEmpty(l_clase))
                {
                    l_clase = aou.atu.BD() + l_librerias + aou.atu.ni() + l_nameSpace + aou.atu.nJ() + l_nameSpace + aou.atu.nj() + l_nameSpace + aou.atu.nK() + l_nameSpace + aou.atu.nk() + l_nameSpace + aou.atu.nL();
                    m_conexion.ExecuteSql(aou.atu.nl(), new Valor[] { l_clase, l_puntoMontaje });
                }
                // The key is the mount point as text, matched case-insensitively against the Oq
                // column in GeneraProyecto.
                GeneraProyecto(EOrigenCodigoDepurador.EOrigenDDA, l_puntoMontaje.ToString(), l_clase);
                // DDA sessions ignore the user's mode and write saves back at once.
                Seguimiento = ESeguimientoFicherosDepuracion.AutoGuardado;
                m_pendientes = new List<FicheroPendiente>();
                this.MostrarDepurador();
                if (IniciaDepuracion != null)
                    IniciaDepuracion(this, null);
            }
        }
        /// <summary>
        /// Entry point for a screen script keyed by its nM column. The editor stays locked for the
        /// session and is unlocked in FinalizarDepuracion.
        /// </summary>
        public void DepurarScript(IItem script, ICntSyntaxEditor editor)
        {
            if (m_conexion.Sesion.Depurador != null)                                                                // Ya hay algo en depuración, lo muestro
            {
                if (m_conexion.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenScript)
                {
                    // Compares the nM key of the requested script with that of the running
                    // session's item.
                    if (script[aou.atu.nM()] != m_conexion.Sesion.Depurador.ItemOrigen[aou.atu.nM()])
                    {
                        m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.nf(), 0, aou.atu.Nq(), false);
                        m_conexion.Sesion.Depurador.MostrarDepurador();
                        return;
                    }
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
                else if (m_conexion.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenProyecto)
                {
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
                else
                {
                    m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.nf(), 0, aou.atu.Nq(), false);
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
            }
            else
            {
                m_origen = EOrigenCodigoDepurador.EOrigenScript;
                m_itemOrigen = script;
                m_editor = editor;
                string l_script = script[aou.atu.nM()].ToString();
                // The class is nm plus the key, the same prefix GeneraProyecto uses for script
                // file names.
                string l_clase = aou.atu.nm() + l_script;
                string l_codigo = editor.Script;
                // Locked so that edits go through the debugger; ActualizaScript pushes each saved
                // version back into this editor.
                editor.Locked = true;
                string l_librerias = m_conexion.Sesion.GetSetting(aou.atu.nH(), aou.atu.nh(), aou.atu.nN(), (Valor)aou.atu.c()).ToString();    // Recuperamos las librerias adicionales a ADO.NET

                // An empty editor gets a template built from the extra libraries and the class
                // name.
                if (string.IsNullOrEmpty(l_codigo))
                {
                    l_codigo = aou.atu.BD() + l_librerias + aou.atu.nn() + l_clase + aou.atu.nO();
                }

                // Like DepurarDDA, this overrides the user's mode with AutoGuardado.
                GeneraProyecto(EOrigenCodigoDepurador.EOrigenScript, l_script, l_codigo);
                Seguimiento = ESeguimientoFicherosDepuracion.AutoGuardado;
                m_pendientes = new List<FicheroPendiente>();
                this.MostrarDepurador();
                if (IniciaDepuracion != null)
                    IniciaDepuracion(this, null);
            }
        }
        /// <summary>
        /// Entry point for the whole project: if a session exists it is shown, with an error trace
        /// unless it is already a project session. A new one keeps the user's Seguimiento.
        /// </summary>
        public void DepurarProyecto()
        {
            if (m_conexion.Sesion.Depurador != null)                                                                // Ya hay algo en depuración, lo muestro
            {
                if (m_conexion.Sesion.Depurador.Origen == EOrigenCodigoDepurador.EOrigenProyecto)
                {
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
                else
                {
                    m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.nf(), 0, aou.atu.Nq(), false);
                    m_conexion.Sesion.Depurador.MostrarDepurador();
                }
            }
            else
            {
                m_origen = EOrigenCodigoDepurador.EOrigenProyecto;
                // Key and code are aou.atu.c(), because a project session writes every stored file
                // instead of substituting one.
                GeneraProyecto(EOrigenCodigoDepurador.EOrigenProyecto, aou.atu.c(), aou.atu.c());
                m_pendientes = new List<FicheroPendiente>();
                this.MostrarDepurador();
                if (IniciaDepuracion != null)
                    IniciaDepuracion(this, null);
            }
        }
        /// <summary>
        /// Builds the temporary solution, project and code files for a session, then starts the
        /// watcher and registers the session. The origin decides which folders are filled and
        /// whether one file gets clave's codigo instead of stored code.
        /// </summary>
        private void GeneraProyecto(EOrigenCodigoDepurador origen, string clave, string codigo)
        {
            string l_tmpFolder;
            StringBuilder l_csProj;
            string l_depProjectFolder;

            try
            {
                // The watcher is off while files are written, so the files written here do not
                // trigger the handlers and get written back.
                m_watcher.EnableRaisingEvents = false;
                // The same transformed BDA name names the solution, the project and the debug
                // assembly that the handlers watch for.
                string l_project = m_conexion.BDAActual.Replace(aou.atu.fh(), aou.atu.Fc());

                // A new random folder under the temp path each time; earlier folders are not
                // removed here.
                l_tmpFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());                                  // Aquí generamos los ficheros del depurador
                Directory.CreateDirectory(l_tmpFolder);
                // New GUIDs each call, placed into the solution text to identify the solution and
                // its project.
                string l_guidProject = Guid.NewGuid().ToString();
                string l_guidSln = Guid.NewGuid().ToString();

                // The solution text is built line by line from fixed fragments with the project
                // name and GUIDs, and written as UTF-8.
                l_csProj = new StringBuilder();
                l_csProj.AppendLine(aou.atu.c() );
                l_csProj.AppendLine(aou.atu.no() );
                l_csProj.AppendLine(aou.atu.nP() );
                l_csProj.AppendLine(aou.atu.np() );
                l_csProj.AppendLine(aou.atu.nQ() );
                l_csProj.AppendLine(aou.atu.nq() + l_project + aou.atu.nR() + l_project + aou.atu.nr() + l_guidProject + aou.atu.nS() );
                l_csProj.AppendLine(aou.atu.ns() );
                l_csProj.AppendLine(aou.atu.nT() );
                l_csProj.AppendLine(aou.atu.nt() );
                l_csProj.AppendLine(aou.atu.nU() );
                l_csProj.AppendLine(aou.atu.nu() );
                l_csProj.AppendLine(aou.atu.nV() );
                l_csProj.AppendLine(aou.atu.nv() + l_guidProject + aou.atu.nW() );
                l_csProj.AppendLine(aou.atu.nv() + l_guidProject + aou.atu.nw() );
                l_csProj.AppendLine(aou.atu.nX() );
                l_csProj.AppendLine(aou.atu.nx() );
                l_csProj.AppendLine(aou.atu.nY() );
                l_csProj.AppendLine(aou.atu.nu() );
                l_csProj.AppendLine(aou.atu.ny() );
                l_csProj.AppendLine(aou.atu.nZ() + l_guidSln + aou.atu.N() );
                l_csProj.AppendLine(aou.atu.mA() );
                l_csProj.AppendLine(aou.atu.nz() );
                m_ficheroSolucion = Path.Combine(l_tmpFolder, l_project + aou.atu.OA() );
                System.IO.File.WriteAllText(m_ficheroSolucion, l_csProj.ToString(), System.Text.Encoding.UTF8);

                // The project file follows the same pattern; the origin changes one early line and
                // the reference block.
                l_csProj = new StringBuilder();
                l_csProj.AppendLine(aou.atu.c() );
                l_csProj.AppendLine(aou.atu.Oa() );
                l_csProj.AppendLine(aou.atu.OB() );
                l_csProj.AppendLine(aou.atu.Ob() );
                l_csProj.AppendLine(aou.atu.OC() );
                if (origen == EOrigenCodigoDepurador.EOrigenDDA)
                {
                    l_csProj.AppendLine(aou.atu.Oc() );
                }
                else
                {
                    l_csProj.AppendLine(aou.atu.OD() );
                }
                l_csProj.AppendLine(aou.atu.Od() );
                l_csProj.AppendLine(aou.atu.OE() );
                l_csProj.AppendLine(aou.atu.Oe() );
                l_csProj.AppendLine(aou.atu.OF() );
                l_csProj.AppendLine(aou.atu.c() );
                l_csProj.AppendLine(aou.atu.Of() );
                if (origen == EOrigenCodigoDepurador.EOrigenDDA)
                {
                    // A DDA project references this assembly by its four-part version instead of
                    // by file location.
                    string l_version = this.GetType().Assembly.GetName().Version.ToString(4);
                    l_csProj.AppendLine(aou.atu.OG() + l_version + aou.atu.Og() );
                }
                else
                {
                    // Other origins reference this assembly and several DevExpress assemblies
                    // through the Location of the loaded copies, so the project compiles against
                    // the files the application is running.
                    l_csProj.AppendLine(aou.atu.OH() );
                    l_csProj.AppendLine(aou.atu.Oh() + this.GetType().Assembly.Location + aou.atu.OI());
                    l_csProj.AppendLine(aou.atu.Oi() );
                    l_csProj.AppendLine(aou.atu.OJ() );
                    l_csProj.AppendLine(aou.atu.Oh() + typeof(DevExpress.Utils.Text.IStringImageProvider).Assembly.Location + aou.atu.OI() );
                    l_csProj.AppendLine(aou.atu.Oi() );
                    l_csProj.AppendLine(aou.atu.Oj() );
                    l_csProj.AppendLine(aou.atu.Oh() + typeof(DevExpress.XtraEditors.XtraForm).Assembly.Location + aou.atu.OI() );
                    l_csProj.AppendLine(aou.atu.Oi() );
                    l_csProj.AppendLine(aou.atu.OK() );
                    l_csProj.AppendLine(aou.atu.Oh() + typeof(DevExpress.XtraTab.XtraTabControl).Assembly.Location + aou.atu.OI() );
                    l_csProj.AppendLine(aou.atu.Oi() );
                    l_csProj.AppendLine(aou.atu.Ok() );
                    l_csProj.AppendLine(aou.atu.Oh() + typeof(DevExpress.XtraBars.Bar).Assembly.Location + aou.atu.OI() );
                    l_csProj.AppendLine(aou.atu.Oi() );
                    l_csProj.AppendLine(aou.atu.OL() );
                    l_csProj.AppendLine(aou.atu.Oh() + typeof(DevExpress.XtraGrid.Columns.GridColumn).Assembly.Location + aou.atu.OI() );
                    l_csProj.AppendLine(aou.atu.Oi() );
                    l_csProj.AppendLine(aou.atu.Ol() );
                    l_csProj.AppendLine(aou.atu.Oh() + typeof(DevExpress.Data.ColumnSortOrder).Assembly.Location + aou.atu.OI() );
                    l_csProj.AppendLine(aou.atu.Oi() );
                    // The OleDb reference is added only when the cached OM table exists and has
                    // rows matching the Om filter.
                    DataTable l_dtt = m_conexion.CacheAplicacion(aou.atu.OM());
                    if (l_dtt != null)
                    {
                        if (l_dtt.Select(aou.atu.Om()).Length > 0)
                        {
                            l_csProj.AppendLine(aou.atu.ON() );
                            l_csProj.AppendLine(aou.atu.Oh() + typeof(OleDbConnection).Assembly.Location + aou.atu.OI() );
                            l_csProj.AppendLine(aou.atu.Oi() );
                        }
                    }
                }
                l_csProj.AppendLine(aou.atu.On() );
                l_csProj.AppendLine(aou.atu.OO() );
                l_csProj.AppendLine(aou.atu.c() );
                m_ficheroProyecto = Path.Combine(l_tmpFolder, l_project + aou.atu.Oo() );
                System.IO.File.WriteAllText(m_ficheroProyecto, l_csProj.ToString(), System.Text.Encoding.UTF8);

                string l_aux = null;
                // The user file is created once, before any code files are written.
                CreaFicheroUsuario();
                if (origen == EOrigenCodigoDepurador.EOrigenProyecto || origen == EOrigenCodigoDepurador.EOrigenControl)
                {
                    // Control code comes from the LW session cache. File names are FK plus Fc plus
                    // fa, the form ValidaFichero splits back into library and class.
                    l_depProjectFolder = Path.Combine(l_tmpFolder, aou.atu.OP() );
                    DataTable l_dttControles = m_conexion.CacheSesion(aou.atu.LW());
                    bool l_insertar = true;
                    foreach (DataRow l_r in l_dttControles.Rows)
                    {
                        string l_fileCode = l_r[aou.atu.FK()]?.ToString() + aou.atu.Fc() + l_r[aou.atu.fa()]?.ToString();
                        l_aux = Path.Combine(l_depProjectFolder, l_fileCode + aou.atu.NZ() );
                        string l_codigo = l_r[aou.atu.fC()].ToString();
                        // In a control session, the row whose name matches clave (ignoring case)
                        // gets the passed code instead of the stored one, and marks the file as
                        // existing.
                        if (origen == EOrigenCodigoDepurador.EOrigenControl && l_fileCode.Equals(clave, StringComparison.OrdinalIgnoreCase))
                        {
                            l_codigo = codigo;
                            l_insertar = false;
                        }
                        // A project session writes every row; a control session writes only the
                        // matching one.
                        if (origen == EOrigenCodigoDepurador.EOrigenProyecto || l_fileCode.Equals(clave, StringComparison.OrdinalIgnoreCase))
                        {
                            if (!System.IO.Directory.Exists(l_depProjectFolder))
                                System.IO.Directory.CreateDirectory(l_depProjectFolder);
                            System.IO.File.WriteAllText(l_aux, l_codigo, System.Text.Encoding.UTF8);
                        }
                    }
                    // l_insertar turns false only in a control session with a matching row;
                    // otherwise a file named clave plus NZ is written with codigo.
                    if (l_insertar)
                    {
                        l_aux = Path.Combine(l_depProjectFolder, clave + aou.atu.NZ());
                        if (!System.IO.Directory.Exists(l_depProjectFolder))
                            System.IO.Directory.CreateDirectory(l_depProjectFolder);
                        System.IO.File.WriteAllText(l_aux, codigo, System.Text.Encoding.UTF8);
                    }
                }
                // DDAs from the Op query go into folder OQ, each named ng plus mount point plus
                // NZ, the namespace DepurarDDA builds.
                if (origen == EOrigenCodigoDepurador.EOrigenProyecto || origen == EOrigenCodigoDepurador.EOrigenDDA)
                {
                    DataTable l_dttDDA = m_conexion.GetDataTable(aou.atu.Op(), null);
                    l_depProjectFolder = Path.Combine(l_tmpFolder, aou.atu.OQ() );
                    Directory.CreateDirectory(l_depProjectFolder);
                    foreach (DataRow l_r in l_dttDDA.Rows)
                    {
                        string l_codigo = l_r[aou.atu.fC()].ToString();
                        string l_puntoMontaje = l_r[aou.atu.Oq()].ToString();
                        string l_file = aou.atu.ng() + l_puntoMontaje + aou.atu.NZ();
                        l_aux = Path.Combine(l_depProjectFolder, l_file );
                        if (origen == EOrigenCodigoDepurador.EOrigenDDA && l_puntoMontaje.Equals(clave, StringComparison.OrdinalIgnoreCase))
                        {
                            l_codigo = codigo;
                        }
                        if (origen == EOrigenCodigoDepurador.EOrigenProyecto || l_puntoMontaje.Equals(clave, StringComparison.OrdinalIgnoreCase))
                        {
                            if (!System.IO.Directory.Exists(l_depProjectFolder))
                                System.IO.Directory.CreateDirectory(l_depProjectFolder);
                            System.IO.File.WriteAllText(l_aux, l_codigo, System.Text.Encoding.UTF8);
                        }
                    }
                }
                // Scripts from the OR table go into folder NV, each named nm plus script key plus
                // NZ.
                if (origen == EOrigenCodigoDepurador.EOrigenProyecto || origen == EOrigenCodigoDepurador.EOrigenScript)
                {
                    DataTable l_dttScripts = m_conexion.GetDataTable(aou.atu.OR());
                    l_depProjectFolder = Path.Combine(l_tmpFolder, aou.atu.NV() );
                    foreach (DataRow l_r in l_dttScripts.Rows)
                    {
                        string l_script = l_r[aou.atu.nM()].ToString();
                        string l_file = aou.atu.nm() + l_script + aou.atu.NZ();
                        string l_codigo = l_r[aou.atu.Nx()].ToString();
                        if (origen == EOrigenCodigoDepurador.EOrigenScript && l_script.Equals(clave, StringComparison.OrdinalIgnoreCase))
                        {
                            l_codigo = codigo;
                        }
                        l_aux = Path.Combine(l_depProjectFolder, l_file );
                        if (origen == EOrigenCodigoDepurador.EOrigenProyecto || l_script.Equals(clave, StringComparison.OrdinalIgnoreCase))
                        {
                            if (!System.IO.Directory.Exists(l_depProjectFolder))
                                System.IO.Directory.CreateDirectory(l_depProjectFolder);
                            System.IO.File.WriteAllText(l_aux, l_codigo, System.Text.Encoding.UTF8);
                        }
                    }
                }
                // The watcher points at the new folder, subfolders included, only after every file
                // is written.
                m_watcher.Path = l_tmpFolder;
                m_watcher.IncludeSubdirectories = true;
                m_watcher.EnableRaisingEvents = true;
                // Registers itself only if no session exists; the Depurar* methods reach this
                // point only in that case.
                if (m_conexion.Sesion.Depurador == null)
                {
                    m_conexion.Sesion.Depurador = this;
                }
            }
            catch (Exception e)
            {
                // An exception before the watcher lines leaves the watcher disabled and the
                // session unregistered; callers still go on to MostrarDepurador.
                m_conexion.Tr.Trace(TracerOrigen.TError, aou.atu.Np(), aou.atu.Or(), 0, e.Message, false);
            }
        }
        /// <summary>
        /// Makes sure a user-level file exists under a My Documents path built from four fragments.
        /// An existing file is never overwritten, and errors are swallowed so project generation
        /// goes on.
        /// </summary>
        private void CreaFicheroUsuario()
        {
            try
            {
                string l_gl = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), aou.atu.OS(), aou.atu.Os(), aou.atu.OT(), aou.atu.Ot() );
                if (!Directory.Exists(l_gl))
                {
                    System.IO.Directory.CreateDirectory(l_gl);
                }
                string l_glu = System.IO.Path.Combine(l_gl, aou.atu.OU() );
                if (File.Exists(l_glu))
                {
                    return;
                }
                string l_content = aou.atu.Ou();
                System.IO.File.WriteAllText(l_glu, l_content, System.Text.Encoding.UTF8);

            }
            catch
            { }
        }
        /// <summary>
        /// Only DepurarScript sets and locks m_editor; other sessions leave it null and nothing
        /// happens here.
        /// </summary>
        private void DesbloqueaEditor()
        {
            if (m_editor != null)
            {
                m_editor.Locked = false;
            }
        }
        /// <summary>
        /// One queued watcher event. The handlers set a single flag per entry, and Fecha lets
        /// AlSalirDepurador pick the newest event for each Archivo.
        /// </summary>
        private class FicheroPendiente
        {
            public bool Creado { get; set; }
            public bool Modificado { get; set; }
            public bool Eliminado { get; set; }
            public string Archivo { get; set; }
            public System.DateTime Fecha { get; set; }
        }
    }
}
