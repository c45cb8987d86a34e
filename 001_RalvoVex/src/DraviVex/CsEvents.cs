/*
 * Defines the event-argument types, a control interface and the JSON-backed user settings used
 * across the program. IControl repeats the WinForms Control surface so code can reach controls
 * through an interface, and IsInDesignForm uses its FindForm to tell whether a control is hosted
 * on a form-template designer. The mouse, cancel, unload and query-unload argument classes only
 * carry values, and their constructors assign every field through the property setters.
 * SettingsErp is read and written as JSON: CreaFicheroConfiguracionLocal seeds a per-user copy
 * from the file next to the assembly, and GuardaConfiguracion prunes unnamed connections before
 * writing the whole object back to that copy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;




namespace DraviVex
{

    /// <summary>
    /// Carries one string naming the property that changed; the constructor stores it through the
    /// setter with no validation, so null or empty names pass through unchanged.
    /// </summary>
    public class FontChangedEventArgs : EventArgs
    {
        private string _propertyName;

        public string PropertyName
        {
            get
            {
                return _propertyName;
            }
            set
            {
                _propertyName = value;
            }
        }

        public FontChangedEventArgs(string propertyname)
        {
            PropertyName = propertyname;
        }
    }
   
    /// <summary>
    /// Abstraction over a WinForms control; WinApi.SetParent casts IControl arguments with "as
    /// Control", so only implementers that are also Control instances work with it.
    /// </summary>
    public interface IControl
    {
        public IntPtr Handle
        {
            get;
        }
        public int Left
        {
            get;
            set;
        }
        public string Name
        {
            get;
        }

        public int Top
        {
            get;
            set;
        }
        public int Width
        {
            get;
            set;
        }
        public int Height
        {
            get;
            set;
        }
        /// <summary>
        /// Width and height default to 0 only when the call goes through the interface type,
        /// because the defaults belong to this declaration and not to the implementing method.
        /// </summary>
        public void SetBounds(int x, int y, int width = 0, int height = 0);
        public bool Enabled
        {
            get;
            set;
        }
        public bool Visible
        {
            get;
            set;
        }
        public string Tag
        {
            get;
            set;
        }
        public int TabIndex
        {
            get;
            set;
        }
        public bool TabStop
        {
            get;
            set;
        }
        /// <summary>
        /// Typed as the WinForms Control rather than IControl, so moving up the tree leaves this
        /// interface; WinApi.SetParent uses Parent.Controls from here to detach a child.
        /// </summary>
        public Control Parent
        {
            get;
            set;
        }
        /// <summary>
        /// Returns the containing Form or null; IsInDesignForm and WinApi.SetParent both rely on
        /// that null when the control is not placed on any form.
        /// </summary>
        public Form FindForm();
        public Color ForeColor
        {
            get;
            set;
        }

        public Color BackColor
        {
            get;
            set;
        }
        public void BringToFront();
        public void SendToBack();
        //Eventos


        public event System.EventHandler Click;
        public event System.EventHandler DoubleClick;
        public event System.EventHandler Enter;
        public event System.EventHandler Leave;
        public event System.EventHandler LostFocus;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;
        /// <summary>
        /// The mouse events use the WinForms MouseEventHandler and MouseEventArgs, not the
        /// MouseDownEventArgs family declared below.
        /// </summary>
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseMove;
        public event MouseEventHandler MouseUp;
        public event System.EventHandler Resize;


        public void Select();
        public void Refresh();
    }

    public static class IControlExtensions
    {
        /// <summary>
        /// True only while the control sits on a form-template designer window.
        /// </summary>
        public static bool IsInDesignForm(this IControl control)
        {
            // A control that is not yet on a form yields null here, which makes the result false;
            // any form whose type implements the designer interface counts, whatever its concrete
            // class.
            var formActual = control.FindForm();
            if (formActual != null && formActual is RalvoVex.IFrmPlantillaFormulario) return true;
            return false;
        }
    }

    /// <summary>
    /// Holds the values for a mouse press: Button and Shift are integer codes and X and Y are
    /// decimal coordinates, all set by the constructor but still writable afterwards.
    /// MouseMoveEventArgs and MouseUpEventArgs below have the same four members.
    /// </summary>
    public class MouseDownEventArgs : EventArgs
    {
        private int _button;

        private int _shift;

        /// <summary>
        /// Coordinates are decimal rather than int, so fractional positions survive; this class
        /// does no unit conversion.
        /// </summary>
        private decimal _x;

        private decimal _y;

        public int Button
        {
            get
            {
                return _button;
            }
            set
            {
                _button = value;
            }
        }

        public int Shift
        {
            get
            {
                return _shift;
            }
            set
            {
                _shift = value;
            }
        }

        public decimal X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }

        public decimal Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }

        public MouseDownEventArgs(int button, int shift, decimal x, decimal y)
        {
            Button = button;
            Shift = shift;
            X = x;
            Y = y;
        }

    }

    /// <summary>
    /// Same shape as MouseDownEventArgs for a move; the types share no base class, so a handler
    /// written for one cannot receive another.
    /// </summary>
    public class MouseMoveEventArgs : EventArgs
    {
        private int _button;

        private int _shift;

        private decimal _x;

        private decimal _y;

        public int Button
        {
            get
            {
                return _button;
            }
            set
            {
                _button = value;
            }
        }


        public int Shift
        {
            get
            {
                return _shift;
            }
            set
            {
                _shift = value;
            }
        }


        public decimal X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }


        public decimal Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }


        public MouseMoveEventArgs(int button, int shift, decimal x, decimal y)
        {
            Button = button;
            Shift = shift;
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// Same four members for a release, kept as a separate type like the down and move variants.
    /// </summary>
    public class MouseUpEventArgs : EventArgs
    {
        private int _button;

        private int _shift;

        private decimal _x;

        private decimal _y;

        public int Button
        {
            get
            {
                return _button;
            }
            set
            {
                _button = value;
            }
        }


        public int Shift
        {
            get
            {
                return _shift;
            }
            set
            {
                _shift = value;
            }
        }


        public decimal X
        {
            get
            {
                return _x;
            }
            set
            {
                _x = value;
            }
        }


        public decimal Y
        {
            get
            {
                return _y;
            }
            set
            {
                _y = value;
            }
        }


        public MouseUpEventArgs(int button, int shift, decimal x, decimal y)
        {
            Button = button;
            Shift = shift;
            X = x;
            Y = y;
        }

    }

    /// <summary>
    /// A separate type from System.ComponentModel.CancelEventArgs, deriving directly from
    /// EventArgs; Cancel starts false because the constructor takes no value, and any code holding
    /// the instance can set it.
    /// </summary>
    public class CancelEventArgs : EventArgs
    {
        private bool _cancel;

        public bool Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }


        public CancelEventArgs()
        {
        }


    }

    /// <summary>
    /// Unlike CancelEventArgs, Cancel here is an int supplied by the constructor, so the raiser
    /// picks the starting value and holders may overwrite it with any integer.
    /// </summary>
    public class UnloadEventArgs : EventArgs
    {
        private int _cancel;

        public int Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }


        public UnloadEventArgs(int cancel)
        {
            Cancel = cancel;
        }


    }

    /// <summary>
    /// Adds UnloadMode to the unload arguments, a QueryUnloadConstants value given at construction
    /// and still settable afterwards.
    /// </summary>
    public class QueryUnloadEventArgs : EventArgs
    {
        private int _cancel;

        private QueryUnloadConstants _unloadMode;

        public int Cancel
        {
            get
            {
                return _cancel;
            }
            set
            {
                _cancel = value;
            }
        }


        public QueryUnloadConstants UnloadMode
        {
            get
            {
                return _unloadMode;
            }
            set
            {
                _unloadMode = value;
            }
        }


        public QueryUnloadEventArgs(int cancel, QueryUnloadConstants unloadMode)
        {
            Cancel = cancel;
            UnloadMode = unloadMode;
        }

    }
    /// <summary>
    /// Root of the settings file. System.Text.Json writes every public instance property that has a
    /// getter, so each property here becomes a JSON key in GuardaConfiguracion, while the static
    /// FicheroConfiguracionLocal is not written.
    /// </summary>
    public class SettingsErp
    {
        private AutoLoginSettings _autoLogin;

        private string _ultimoUsuario;

        private string _ultimaConexion;

        /// <summary>
        /// Nullable so the JSON can hold null for this value; a new instance starts at null rather
        /// than 0, and UltimaDelegacion follows the same rule.
        /// </summary>
        private short? _ultimaEmpresa;

        private int? _ultimaDelegacion;

        private string _entorno;

        private string _pathCarpetaTechFun;

        private string _skin;

        private bool _selectorSkin;

        /// <summary>
        /// GuardaConfiguracion enumerates this and casts it to List&lt;ConexionSettings&gt; to
        /// remove entries, so it must be non-null and, whenever an unnamed entry exists, a List
        /// instance.
        /// </summary>
        private IEnumerable<ConexionSettings> _conexiones;

        private SSOSettings _sso;
        private int _idLink;

        private LoggingSettings _logging;

        private FirstRunSettings _firstRun;

        public AutoLoginSettings AutoLogin
        {
            get
            {
                return _autoLogin;
            }
            set
            {
                _autoLogin = value;
            }
        }


        public string UltimoUsuario
        {
            get
            {
                return _ultimoUsuario;
            }
            set
            {
                _ultimoUsuario = value;
            }
        }


        public string UltimaConexion
        {
            get
            {
                return _ultimaConexion;
            }
            set
            {
                _ultimaConexion = value;
            }
        }


        public short? UltimaEmpresa
        {
            get
            {
                return _ultimaEmpresa;
            }
            set
            {
                _ultimaEmpresa = value;
            }
        }


        public int? UltimaDelegacion
        {
            get
            {
                return _ultimaDelegacion;
            }
            set
            {
                _ultimaDelegacion = value;
            }
        }


        public string Entorno
        {
            get
            {
                return _entorno;
            }
            set
            {
                _entorno = value;
            }
        }


        public string PathCarpetaTechFun
        {
            get
            {
                return _pathCarpetaTechFun;
            }
            set
            {
                _pathCarpetaTechFun = value;
            }
        }
        public string Skin
        {
            get
            {
                return _skin;
            }
            set
            {
                _skin = value;
            }
        }

        public bool SelectorSkin
        {
            get
            {
                return _selectorSkin;
            }
            set
            {
                _selectorSkin = value;
            }
        }


        public IEnumerable<ConexionSettings> Conexiones
        {
            get
            {
                return _conexiones;
            }
            set
            {
                _conexiones = value;
            }
        }


        public SSOSettings SSO
        {
            get
            {
                return _sso;
            }
            set
            {
                _sso = value;
            }
        }


        public int IdLink
        {
            get
            {
                return _idLink;
            }
            set
            {
                _idLink = value;
            }
        }


        public LoggingSettings Logging
        {
            get
            {
                return _logging;
            }
            set
            {
                _logging = value;
            }
        }

        /// <summary>
        /// Data of the first start; ConfiguraFirstRun reads it and empties it before saving.
        /// </summary>
        public FirstRunSettings FirstRun
        {
            get
            {
                return _firstRun;
            }
            set
            {
                _firstRun = value;
            }
        }

        /// <summary>
        /// Each read builds the path under the user's local application data folder and creates the
        /// subfolder if it is missing, so reading this property touches the file system and can
        /// throw when the folder cannot be created.
        /// </summary>
        public static string FicheroConfiguracionLocal
        {
            get
            {
                var AppDataPath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"AhoraWin\");
                if (!System.IO.Directory.Exists(AppDataPath)) System.IO.Directory.CreateDirectory(AppDataPath);
                return System.IO.Path.Combine(AppDataPath, @"SettingsErp.json");
            }
        }

        /// <summary>
        /// Seeds the per-user settings file: the copy happens only when the destination does not
        /// exist, so an edited user file is never overwritten, and the destination path is returned
        /// in both cases. Any failure, such as a missing source file, is rethrown as a plain
        /// Exception whose message ends with the original exception text; the original is not
        /// attached as InnerException.
        /// </summary>
        public static string CreaFicheroConfiguracionLocal()
        {
            try
            {
                var destino = FicheroConfiguracionLocal;
                if (!System.IO.File.Exists(destino))
                {
                    // Location is the path of the assembly file itself, so Parent of that path is
                    // the folder holding the assembly, where the default SettingsErp.json must be
                    // found.
                    string sourcePath = new System.IO.DirectoryInfo(typeof(SettingsErp).Assembly.Location.ToString()).Parent.FullName;
                    System.IO.File.Copy(System.IO.Path.Combine(sourcePath, "SettingsErp.json"), destino);
                }
                return destino;
            }
            catch (Exception ex)
            {
                throw new System.Exception(@"No se ha podido copiar correctamente el fichero Settings." + ex.ToString());
            }
        }

        /// <summary>
        /// Removes connections whose name is null, empty or the placeholder text, then serializes
        /// this object. The matches are copied with ToList first because removing from the list
        /// while the lazy Where query is still enumerating it would throw
        /// InvalidOperationException. Example: names "A", "" and the placeholder leave only "A" in
        /// the saved file.
        /// </summary>
        public void GuardaConfiguracion()
        {
            //elimina las conexiones sin nombre
            foreach (var con in Conexiones.Where(c => string.IsNullOrEmpty(c.NombreConexion) || c.NombreConexion.Equals(@"No hay conexiones definidas")).ToList())
            {
                (Conexiones as List<ConexionSettings>).Remove(con);
            }
            // Indented output keeps the file readable and editable by hand; without it the whole
            // object is written on one line.
            var jsonWriteOptions = new System.Text.Json.JsonSerializerOptions() { WriteIndented = true };
            var json = System.Text.Json.JsonSerializer.Serialize(this, jsonWriteOptions);
            // WriteAllText replaces the file's entire content, so any key in the old file that has
            // no matching property here is dropped from disk.
            System.IO.File.WriteAllText(FicheroConfiguracionLocal, json);
        }


    }

    /// <summary>
    /// User, password, server and database for automatic login, serialized as the nested AutoLogin
    /// object of SettingsErp; values are stored exactly as given, with no checks.
    /// </summary>
    public class AutoLoginSettings
    {
        private string _usuario;

        private string _contraseña;

        private string _servidor;

        private string _baseDeDatos;

        private bool _seguridadWindows;

        public string Usuario
        {
            get
            {
                return _usuario;
            }
            set
            {
                _usuario = value;
            }
        }


        public string Contraseña
        {
            get
            {
                return _contraseña;
            }
            set
            {
                _contraseña = value;
            }
        }


        public string Servidor
        {
            get
            {
                return _servidor;
            }
            set
            {
                _servidor = value;
            }
        }


        public string BaseDeDatos
        {
            get
            {
                return _baseDeDatos;
            }
            set
            {
                _baseDeDatos = value;
            }
        }


        public bool SeguridadWindows
        {
            get
            {
                return _seguridadWindows;
            }
            set
            {
                _seguridadWindows = value;
            }
        }


    }
}
