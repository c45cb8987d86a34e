using DraviVex;
using WelveRia;
using TorvoDex;
using System;

namespace RalvoVex
{
    /// <summary>
    /// Record navigator that binds a form's controls to an object or collection.
    /// </summary>
    public interface IEnlaceObjetos:IControl, IControlResizable, IControlScriptable, IControlFont, IControlTraducible
    {
        /// <summary>
        /// Genera un evento cuando el queda posicionado en un nuevo registro.
        /// Los parámetros que devuelve, coinciden con los de .Net.
        /// sender es el propio control, y EventArgs es un objeto sin contenido.
        /// En Visual Basic 6 también existía el evento.
        /// NO se debe confiundir con el evento CambioPrincipal que se usa para saber
        /// cuando el control abarca a otro si este tiene la propiedad ConMultiel activa.
        /// </summary>
        event EventHandler CambiaRegistro;
        /// <summary>
        /// Principal and ObjPrincipal identify the main object the navigator works on.
        /// </summary>
        int Principal { get; set; }

        bool ActualizaYa { get; set; }

        bool Modificado { get; set; }

        bool Actualizable { get; set; }

        string ObjPrincipal { get; set; }

        string ObjOrigen { get; set; }

        /// <summary>
        /// Crear un nuevo registro con todos sus valores vacio
        /// </summary>
        /// <returns>
        /// Devuelve si se a creado con exito o no
        /// </returns>
        bool Add(bool aGuardar = true);

        /// <summary>
        /// Saca el actual registro de la colección original
        /// </summary>
        /// <returns></returns>
        bool Remove(bool cerrarForm = false, bool cargarNuevo = true);

        //Función clear que vacía todos los controles
        void Clear(DraviVex.Valor actualizarObjeto = null);

        /// <summary>
        /// Función que actualiza el registro
        /// </summary>
        /// <param name="generarError">Si el valor es true genera el error en la función. Si el valor es falso, no genera el error.</param>
        /// <returns>Retorna true si se actualiza con exito. Retorna falso si ocurrió algún error</returns>

        /// 
        bool Actualiza(bool generarError = true);

        /// <summary>
        /// CompruebaNecesarios checks the required fields, meaning controls marked Necesario.
        /// </summary>
        bool CompruebaNecesarios();

        void InicializaModificado();

        void InicializaForm();

        /// <summary>
        /// With descargarSiError set, the form is unloaded if loading fails.
        /// </summary>
        bool Carga(IItem objeto,bool descargarSiError = false);

        void Refresh();

        /// <summary>
        /// Coleccion can only be set; it is the source collection of records to browse.
        /// </summary>
        IColecciones Coleccion { set; }

        void InicializaCarga(IItem ElOj);

        IItem ObjGlobal { get; set; }

        IItem ObjItem { get; }


        /// <summary>
        /// Sincrono means the bound controls keep in step with ObjetoSincrono.
        /// </summary>
        bool Sincrono { get; set; }

        string Text { get; set; }

        int CaptionIdRecurso { get; set; }

        bool MuestraIcono { get; set; }

        bool MenuItem { get; set; }

        IBelbeRia Icono { get; set; }

        //'Estoy asumiendo que los permisos de seguridad quedan en el objeto o en la colección, es una decisión y esta
        //'definido en los defs. De hecho LeeObjeto lee la definición completa y de haberla nos llega a los permisos de
        //'seguridad.

        bool SeguridadActiva { get; set; }

        /// <summary>
        /// AccionarSeguridad applies the permissions that SeguridadActiva turns on.
        /// </summary>
        void AccionarSeguridad();

        //'Determina si el control esta activo en el form_unload o no

        bool EnFormUnload { get; set; }


        //'Determina si queremos que el formulario se centre con su padre

        bool CentrarForm { get; set; }

        //'Determina si queremos que se guarden los registros modificados,nuevos y borrados de manera momentanea
        //'para poder dejar la ventana tal y como estaba cuando la reabramos y no estemos eternamente
        //'recargando los datos tal y como estaban en la BBDD  '

        bool GuardarHistorico { get; set; }

        /// <summary>
        /// Indica si estan activos los controles de navegación.
        /// </summary>
        /// <returns></returns>
        bool HabilitaNavegacion { get; set; }

        /// <summary>
        /// Indica si el formulario se mostrará en modo solo lectura.
        /// </summary>
        /// <returns></returns>
        bool SoloLectura { get; set; }


        /// <summary>
        /// PintaNavegacion redraws the navigation buttons, in line with HabilitaNavegacion.
        /// </summary>
        void PintaNavegacion();

        void LanzaCargaObjeto();
    }
}
