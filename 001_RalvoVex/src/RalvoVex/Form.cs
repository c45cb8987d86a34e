using DraviVex.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace RalvoVex
{
    
    /// <summary>
    /// Base form that the application's screens derive from. It implements the IForm and IControl
    /// contracts, mostly through explicit members that forward to the XtraForm base, and exposes a
    /// translatable caption through CaptionControl.
    /// </summary>
    public class Form : DevExpress.XtraEditors.XtraForm, DraviVex.IForm, DraviVex.IControl, IControlTraducible
    {
        
        /// <summary>
        /// Database and session service taken from the locator; null in design mode, which is why
        /// EjecutaScript and Show check it before use.
        /// </summary>
        protected TorvoDex.IConexion connection;
        
        /// <summary>
        /// Tracer used to log errors and telemetry; null in design mode.
        /// </summary>
        protected readonly TorvoDex.ITracer pTr;
        
        protected readonly TorvoDex.IObjetos pObj;
        
        public const int cResizeTituloTop = 1;
        
        public const int cResizeTituloLat = 0;
        
        public const int cResizeTituloBottom = 1;
        
        public const int cResizeGeneralLat = 2;
        
        public const int cResGeneralSepHoriz = 2;
        
        public const int cResGeneralSepVert = 2;
        
        public const int cResGeneralLat = 2;
        
        public const int cResizeGeneralSepVert = 2;
        
        public const int cResizeGeneralSepHoriz = 1;
        
        public const int cResizeBotoneraTop = 1;
        
        public const int cResizeBotoneraLat = 0;
        
        public const int cResizeBotoneraBottom = 0;
        
        /// <summary>
        /// Designer component container; it is disposed in Dispose only when non-null.
        /// </summary>
        private readonly System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Set once the initialize script has run, whether from Form_Shown or ConfigurarControles,
        /// so that script never runs twice.
        /// </summary>
        protected bool scriptInitializeEjecutado;

        /// <summary>
        /// Set once the show script has run; Form_Activated and Form_Shown both check it, and
        /// whichever runs first runs the script.
        /// </summary>
        protected bool scriptShowEjecutado;

        protected bool scriptShownEjecutado;

        /// <summary>
        /// Guards the control-adding and security step of ConfigurarControles so repeated calls do
        /// not add controls or apply security again.
        /// </summary>
        protected bool controlesConfigurados;
        
        /// <summary>
        /// Guards the tab-order step of ConfigurarControles.
        /// </summary>
        protected bool tabulacionesAplicadas;
        
        /// <summary>
        /// True when the session returned non-empty script code for this screen; set by
        /// PreparaScript and by EjecutaScript when scripts are off.
        /// </summary>
        protected bool pTienePersonalizacionCodigo;
        
        /// <summary>
        /// True once any control or security configuration rows were found for this screen.
        /// </summary>
        protected bool pTienePersonalizacionControles;
        
        /// <summary>
        /// Script host for this form, created lazily by PreparaScript and disposed in Dispose;
        /// ReseteaScript clears it so the next EjecutaScript prepares a new one.
        /// </summary>
        protected ICntScriptControl pScript;
        
        protected WelveRia.IBelbeRia pIcon;
        
        /// <summary>
        /// Control that should regain focus later; it is not read within this class.
        /// </summary>
        internal System.Windows.Forms.Control focusRestoreControl;
        
        /// <summary>
        /// Set by the Icon setter, even when the assigned value is null.
        /// </summary>
        internal bool iconAssigned;
        
        /// <summary>
        /// Set by ApplyFormSecurity when access is denied; SetVisibleCore then refuses to make the
        /// form visible.
        /// </summary>
        internal bool securityDenied;
        
        /// <summary>
        /// Set when a resizable control is added to a visible form; the next OnResize that is not
        /// part of scaling consumes it and runs the auto-resize once.
        /// </summary>
        protected bool necesarioAutoResize;
        
        protected IFrmAyuda pFormularioAyudaAsociado;
        
        /// <summary>
        /// True when FormularioAyudaAsociado was last set to null, which stops the AyudaAsociada
        /// setter from reopening the help panel.
        /// </summary>
        protected bool pFormularioAyudaCerradoVoluntariamente;
        
        /// <summary>
        /// Auto-scale dimensions captured the first time the form scales; ApplyControlProperty
        /// divides current dimensions by these to rescale stored sizes.
        /// </summary>
        private System.Drawing.SizeF scaleSize;
        
        /// <summary>
        /// True when no service locator existed at construction, so no services or event handlers
        /// were set up.
        /// </summary>
        protected bool pDesignMode;

        protected bool pAgenteAsociado;

        protected bool pAyudaAsociada;

        /// <summary>
        /// Assembly name used as the module key in script, configuration, tab-order and security
        /// lookups and in telemetry.
        /// </summary>
        protected string pNombreDll;

        /// <summary>
        /// Access level for the whole form; starts as complete in ApplySecurity and can be
        /// overridden by form-level rows in either cache.
        /// </summary>
        protected ESeguridadFormulario seguridadFormulario;

        /// <summary>
        /// Backing delegate for the Activate event; raised from Form_Activated.
        /// </summary>
        private System.EventHandler activateHandler;

        /// <summary>
        /// Backing delegate for QueryUnload; raised from Form_FormClosing before Unload.
        /// </summary>
        private DraviVex.IForm.QueryUnloadHandler queryUnloadHandler;
        
        private DraviVex.IForm.UnloadHandler unloadHandler;
        
        private System.EventHandler paintHandler;
        
        private System.EventHandler personalizacionCargadaHandler;
        
        /// <summary>
        /// Set by Hide and cleared by Form_Shown, ForceClose and a close of an already hidden form;
        /// while set, Form_FormClosing turns a close of a visible form into a hide.
        /// </summary>
        private bool hideRequested;
        
        /// <summary>
        /// Backing field for IsClosing, which Form_FormClosing uses to avoid running the close
        /// sequence twice.
        /// </summary>
        private bool isClosing;
        
        private bool priorizaSelectForm;
        
        /// <summary>
        /// When set, pending tasks no longer block closing; ApplyFormSecurity sets it so a denied
        /// form can close.
        /// </summary>
        private bool closeSkipped;
        
        /// <summary>
        /// One-shot flag: when set, the next close reports its reason as closed from code, and
        /// GetQueryUnloadMode clears it.
        /// </summary>
        internal bool formCodeClose;
        
        private int captionIdRecurso;
        
        private TorvoDex.IItem objeto;
        
        private System.Collections.Generic.List<string> agentesIA;
        
        private System.Collections.Generic.List<string> nodosAyuda;
        
        /// <summary>
        /// Accessor pair for scaleSize, marked as special-name members.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName()]
        internal System.Drawing.SizeF GetScaleSize()
        {
            // Returns an empty size until OnScaleControl has run at least once.
            return this.scaleSize;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        private void SetScaleSize(System.Drawing.SizeF size)
        {
            this.scaleSize = size;
        }
        
        /// <summary>
        /// Builds the form in two stages: designer layout always, and services plus event wiring
        /// only when a locator is available.
        /// </summary>
        public Form()
        {
            // Created before InitializeComponent so Form_FormClosing can always read its count,
            // even on a design-mode instance.
            pendingTaskIds = new System.Collections.Generic.List<System.Guid>();
            this.InitializeComponent();
            DraviVex.GalmeTix locator = DraviVex.GalmeTix.Current;
            // No locator means the form is hosted by a designer, so the rest of the constructor
            // skips service resolution.
            this.pDesignMode = (locator == null);
            this.pNombreDll = base.GetType().Assembly.GetName().Name;
            // Screens of this interface type use a fixed module name instead of their assembly
            // name for lookups.
            if (this is BridaLor.IfrmDDA_Pantalla)
            {
                this.pNombreDll = ResourceStrings.FB();
            }
            if ((locator != null))
            {
                this.connection = locator.GetService<TorvoDex.IConexion>();
                this.pTr = locator.GetService<TorvoDex.ITracer>();
                this.pObj = locator.GetService<TorvoDex.IObjetos>();
                // KeyPreview lets Form_KeyDown see Ctrl+F10 and Ctrl+F12 before the focused
                // control handles them.
                base.KeyPreview = true;
                base.Paint += new System.Windows.Forms.PaintEventHandler(this.Form_Paint);
                base.Load += new System.EventHandler(this.Form_Load);
                base.Activated += new System.EventHandler(this.Form_Activated);
                base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
                base.Shown += new System.EventHandler(this.Form_Shown);
                base.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.Form_ControlAdded);
                base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_KeyDown);
                base.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_FormClosed);
                // Starts with a default image so Icon is never null on a runtime form until a
                // caller assigns one.
                this.pIcon = new DefaultImage(null);
                // Initialises the agent and help state; the AyudaAsociada setter reads NodosAyuda,
                // so that list is created right after it and before any later call can use it.
                this.AgenteAsociado = false;
                this.AgentesIA = new System.Collections.Generic.List<string>();
                this.AyudaAsociada = false;
                this.NodosAyuda = new System.Collections.Generic.List<string>();
            }
        }
        
        /// <summary>
        /// Identifiers of work still running for this form; while the list is non-empty a close is
        /// cancelled unless IsCloseSkipped is set or the form was already hidden.
        /// </summary>
        internal System.Collections.Generic.List<System.Guid> pendingTaskIds;
        
        /// <summary>
        /// Closes the help panel together with this form once the form has actually closed.
        /// </summary>
        private void Form_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            if (this.FormularioAyudaAsociado != null)
            {
                (this.FormularioAyudaAsociado as Form).Close();
            }
        }
        
        /// <summary>
        /// Ctrl+F10 opens the screen configurator for this form and marks the key as handled;
        /// Ctrl+F12 forces a garbage collection and lets the key continue.
        /// </summary>
        private void Form_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == System.Windows.Forms.Keys.F10))
            {
                e.Handled = true;
                this.ConfigurarFormulario();
            }
            if (e.Control && (e.KeyCode == System.Windows.Forms.Keys.F12))
            {
                System.GC.Collect();
            }
        }
        
        /// <summary>
        /// Records the design-time scale dimensions on the first scaling pass only, before the base
        /// class changes them, so later rescaling has a fixed reference.
        /// </summary>
        protected override void OnScaleControl()
        {
            if (this.GetScaleSize().IsEmpty)
            {
                this.SetScaleSize(base.AutoScaleDimensions);
            }
            base.OnScaleControl();
        }
        
        /// <summary>
        /// Skips the resize logic while the form is being scaled, so neither base handlers nor the
        /// auto-resize run on sizes that are still changing.
        /// </summary>
        protected override void OnResize(System.EventArgs e)
        {
            if (this.IsBeingScaled)
            {
                return;
            }
            base.OnResize(e);
            // The flag is cleared before Form_AutoResize runs, so a resize raised by the
            // auto-resize itself does not trigger it again.
            if (this.necesarioAutoResize)
            {
                this.necesarioAutoResize = false;
                LorlaRo.CUtil.Form_AutoResize(this, null);
            }
        }
        
        /// <summary>
        /// Asks the base Control, through a non-public method found by reflection, whether a given
        /// internal state bit is set, and returns the result as a bool.
        /// </summary>
        protected bool IsBeingScaled
        {
            get
            {
                return ((bool)(typeof(System.Windows.Forms.Control).GetMethod(ResourceStrings.abU(), (System.Reflection.BindingFlags.Instance | (System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)))).Invoke(this, new object[] {
                            8192}));
            }
        }
        
        /// <summary>
        /// Adding a control to a form that is already shown and visible marks the layout for one
        /// auto-resize on the next OnResize; before the handle exists, nothing is recorded.
        /// </summary>
        private void Form_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
        {
            if ((this.IsHandleCreated && this.Visible))
            {
                // Counts over the IForm control collection, which is rebuilt on every access, so
                // this walks the whole control tree each time a control is added.
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(((DraviVex.IForm)(this)).Controls, (DraviVex.IControl element) => (element is IControlResizable && ((IControlResizable)element).ResizeEnabled == true)))
                            > 0))
                {
                    this.necesarioAutoResize = true;
                }
            }
        }
        
        /// <summary>
        /// Gives focus to the control with the lowest TabIndex among the form's IControl controls;
        /// with no such control nothing is selected.
        /// </summary>
        private void Form_Load(object sender, System.EventArgs e)
        {
            DraviVex.IControl primerControl = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.OrderBy(((DraviVex.IForm)(this)).Controls, (DraviVex.IControl element) => element.TabIndex));
            if (primerControl != null)
            {
                primerControl.Select();
            }
        }
        
        /// <summary>
        /// The setter replaces every occurrence of one resource string with another before storing
        /// the caption; the value must not be null, since Replace is called on it.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value.Replace(ResourceStrings.BD(), ResourceStrings.D());
            }
        }
        
        /// <summary>
        /// Hides the base Height so that, when any control has resizing enabled, the height change
        /// and the auto-resize happen inside one suspended layout pass.
        /// </summary>
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                if ((System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(((DraviVex.IForm)(this)).Controls, (DraviVex.IControl element) => (element is IControlResizable && ((IControlResizable)element).ResizeEnabled == true)))
                            > 0))
                {
                    base.SuspendLayout();
                    base.Height = value;
                    LorlaRo.CUtil.Form_AutoResize(this, null);
                    base.ResumeLayout(false);
                }
                else
                {
                    base.Height = value;
                }
            }
        }
        
        /// <summary>
        /// Lock-free add and remove: each loop combines or removes the handler on the value read,
        /// then retries whenever another thread replaced the field between the read and the
        /// CompareExchange.
        /// </summary>
        public event System.EventHandler Activate
        {
            add
            {
                System.EventHandler actual;
                actual = this.activateHandler;
                System.EventHandler previo;
                do
                {
                    previo = actual;
                    System.EventHandler nuevo = ((System.EventHandler)(System.Delegate.Combine(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.activateHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
            remove
            {
                System.EventHandler actual;
                actual = this.activateHandler;
                System.EventHandler previo;
                do
                {
                    previo = actual;
                    System.EventHandler nuevo = ((System.EventHandler)(System.Delegate.Remove(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.activateHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
        }
        
        /// <summary>
        /// Raises Activate on every activation, then runs the show script only the first time,
        /// unless Form_Shown has already run it.
        /// </summary>
        private void Form_Activated(object sender, System.EventArgs e)
        {
            if (this.activateHandler != null)
            {
                this.activateHandler(this, e);
            }
            if (!this.scriptShowEjecutado)
            {
                this.scriptShowEjecutado = true;
                this.EjecutaScript(ResourceStrings.abu(), null);
            }
        }
        
        /// <summary>
        /// Same lock-free accessor pattern as Activate, for the QueryUnload event.
        /// </summary>
        public event DraviVex.IForm.QueryUnloadHandler QueryUnload
        {
            add
            {
                DraviVex.IForm.QueryUnloadHandler actual;
                actual = this.queryUnloadHandler;
                DraviVex.IForm.QueryUnloadHandler previo;
                do
                {
                    previo = actual;
                    DraviVex.IForm.QueryUnloadHandler nuevo = ((DraviVex.IForm.QueryUnloadHandler)(System.Delegate.Combine(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.queryUnloadHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
            remove
            {
                DraviVex.IForm.QueryUnloadHandler actual;
                actual = this.queryUnloadHandler;
                DraviVex.IForm.QueryUnloadHandler previo;
                do
                {
                    previo = actual;
                    DraviVex.IForm.QueryUnloadHandler nuevo = ((DraviVex.IForm.QueryUnloadHandler)(System.Delegate.Remove(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.queryUnloadHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
        }
        
        /// <summary>
        /// Same lock-free accessor pattern as Activate, for the Unload event.
        /// </summary>
        public event DraviVex.IForm.UnloadHandler Unload
        {
            add
            {
                DraviVex.IForm.UnloadHandler actual;
                actual = this.unloadHandler;
                DraviVex.IForm.UnloadHandler previo;
                do
                {
                    previo = actual;
                    DraviVex.IForm.UnloadHandler nuevo = ((DraviVex.IForm.UnloadHandler)(System.Delegate.Combine(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.unloadHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
            remove
            {
                DraviVex.IForm.UnloadHandler actual;
                actual = this.unloadHandler;
                DraviVex.IForm.UnloadHandler previo;
                do
                {
                    previo = actual;
                    DraviVex.IForm.UnloadHandler nuevo = ((DraviVex.IForm.UnloadHandler)(System.Delegate.Remove(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.unloadHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
        }
        
        /// <summary>
        /// Decides how a close request ends: as a hide, a cancel, a full close or a deferred close.
        /// The steps run in order: hide handling, re-entry guard, pending tasks, QueryUnload,
        /// Unload, then busy grids.
        /// </summary>
        private void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            bool cierreOculto = false;
            // A hide was requested and the form is already invisible, so this close is for a
            // hidden form; the flag is cleared and the QueryUnload and Unload steps are skipped
            // below.
            if ((this.IsHideRequested() && !(sender as Form).Visible))
            {
                this.SetHideRequested(false);
                cierreOculto = true;
            }
            // A hide was requested but the form is still visible, so the close is cancelled and
            // the form is only hidden.
            if ((this.IsHideRequested() && cierreOculto == false))
            {
                e.Cancel = true;
                this.Hide();
                return;
            }
            // Once a close sequence has started, later close requests pass straight through
            // without raising the events again; this is how ForceClose finally closes the form.
            if (this.IsClosing)
            {
                return;
            }
            else
            {
                // Pending tasks block the close unless the close is marked as skipped or the form
                // was already hidden.
                if (((this.pendingTaskIds.Count > 0) && (this.IsCloseSkipped() == false) && (cierreOculto == false)))
                {
                    e.Cancel = true;
                    return;
                }
                // Respects a cancel set by an earlier FormClosing subscriber.
                if (e.Cancel)
                {
                    return;
                }
                // Set before raising events; each cancelling branch below resets it so a later
                // close attempt runs the full sequence again.
                this.IsClosing = true;
                if ((cierreOculto == false))
                {
                    //Cuando se va a cerrar un formulario de la aplicación que contiene CNTNuevo, si existe y este ha sido modificado, que 
                    //se siga editando dicho CNTNuevo.
                    System.Windows.Forms.Control controlFoco = null;
                    // If the focused control is bound, edited and has source names, and the main
                    // binding object is still unmodified, focus moves on so the control commits
                    // its value. The control is remembered so it can be reselected if the close is
                    // cancelled.
                    if (((base.ActiveControl != null) && base.ActiveControl is IControlEnlazable))
                    {
                        IControlEnlazable enlazable = base.ActiveControl as IControlEnlazable;
                        if (enlazable.Modificado && !String.IsNullOrEmpty(enlazable.ObjOrigen) && !String.IsNullOrEmpty(enlazable.ObjPOrigen))
                        {
                            IEnlaceObjetos enlacePrincipal = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<IEnlaceObjetos>(this.Controls), (IEnlaceObjetos element) => element.Principal == 0));
                            if (enlacePrincipal != null)
                            {
                                if (enlacePrincipal.Modificado == false)
                                {
                                    controlFoco = (System.Windows.Forms.Control)enlazable;
                                    SelectNextControl(base.ActiveControl, true, true, true, true);
                                }
                            }
                        }
                    }

                    // The close reason is translated into the QueryUnload mode; a pending
                    // formCodeClose flag takes precedence and is consumed here.
                    DraviVex.QueryUnloadEventArgs queryArgs = new DraviVex.QueryUnloadEventArgs(0, this.GetQueryUnloadMode(e.CloseReason));
                    if (this.queryUnloadHandler != null)
                    {
                        this.queryUnloadHandler(this, queryArgs);
                    }
                    // Any non-zero Cancel from a QueryUnload handler cancels the close and returns
                    // focus to the edited control if one was moved away from.
                    if ((queryArgs.Cancel != 0))
                    {
                        e.Cancel = true;
                        if ((controlFoco != null))
                        {
                            controlFoco.Select();
                        }

                        this.IsClosing = false;

                        return;
                    }
                    // Unload runs only after QueryUnload passed; a non-zero Cancel again stops the
                    // close and resets IsClosing.
                    DraviVex.UnloadEventArgs unloadArgs = new DraviVex.UnloadEventArgs(0);
                    if (this.unloadHandler != null)
                    {
                        this.unloadHandler(this, unloadArgs);
                    }
                    if ((unloadArgs.Cancel != 0))
                    {
                        e.Cancel = true;
                        this.IsClosing = false;
                        return;
                    }

                    // While any user grid on the form is busy, the form hides and pumps messages
                    // until all grids finish, then cancels this close. IsClosing stays true, and
                    // CloseWhenIdle closes the form later from the thread pool.
                    bool gridOcupado = (System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(ExtensionControl.GetControlsOfType<CntGridUsuario>(this), (CntGridUsuario element) => element.IsBusy)) > 0);
                    if (gridOcupado == true)
                    {
                        if (this.Visible)
                        {
                            this.Hide();
                        }
                        while ((System.Linq.Enumerable.Count(System.Linq.Enumerable.Where(ExtensionControl.GetControlsOfType<CntGridUsuario>(this), (CntGridUsuario element) => element.IsBusy)) != 0))
                        {
                            System.Windows.Forms.Application.DoEvents();
                        }
                        e.Cancel = true;

                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Tasks.Task.Run(new System.Action(this.CloseWhenIdle));
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lock-free accessor pattern as Activate, for the form's own Paint event, which hides
        /// the base event and carries plain EventArgs.
        /// </summary>
        public event System.EventHandler Paint
        {
            add
            {
                System.EventHandler actual;
                actual = this.paintHandler;
                System.EventHandler previo;
                do
                {
                    previo = actual;
                    System.EventHandler nuevo = ((System.EventHandler)(System.Delegate.Combine(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.paintHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
            remove
            {
                System.EventHandler actual;
                actual = this.paintHandler;
                System.EventHandler previo;
                do
                {
                    previo = actual;
                    System.EventHandler nuevo = ((System.EventHandler)(System.Delegate.Remove(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.paintHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
        }
        
        /// <summary>
        /// Same lock-free accessor pattern as Activate, for PersonalizacionCargada, which is raised
        /// whenever customisation code or configuration rows are found.
        /// </summary>
        public event System.EventHandler PersonalizacionCargada
        {
            add
            {
                System.EventHandler actual;
                actual = this.personalizacionCargadaHandler;
                System.EventHandler previo;
                do
                {
                    previo = actual;
                    System.EventHandler nuevo = ((System.EventHandler)(System.Delegate.Combine(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.personalizacionCargadaHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
            remove
            {
                System.EventHandler actual;
                actual = this.personalizacionCargadaHandler;
                System.EventHandler previo;
                do
                {
                    previo = actual;
                    System.EventHandler nuevo = ((System.EventHandler)(System.Delegate.Remove(previo, value)));
                    actual = System.Threading.Interlocked.CompareExchange(ref this.personalizacionCargadaHandler, nuevo, previo);
                }
                while ((actual != previo));
            }
        }
        
        /// <summary>
        /// Forwards every WinForms paint to Paint subscribers with empty EventArgs, so they get no
        /// graphics or clip data.
        /// </summary>
        private void Form_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            if (this.paintHandler != null)
            {
                this.paintHandler(sender, new System.EventArgs());
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        internal bool IsHideRequested()
        {
            return this.hideRequested;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        private void SetHideRequested(bool value)
        {
            this.hideRequested = value;
        }
        
        /// <summary>
        /// The setter is private, so only Form_FormClosing starts or resets the close sequence.
        /// </summary>
        public bool IsClosing
        {
            get
            {
                return this.isClosing;
            }
            private set
            {
                this.isClosing = value;
            }
        }
        
        public bool PriorizaSelectForm
        {
            get
            {
                return this.priorizaSelectForm;
            }
            set
            {
                this.priorizaSelectForm = value;
            }
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        internal bool IsCloseSkipped()
        {
            return this.closeSkipped;
        }
        
        [System.Runtime.CompilerServices.SpecialName()]
        internal void SetCloseSkipped(bool value)
        {
            this.closeSkipped = value;
        }
        
        /// <summary>
        /// Marks the hide as intentional before hiding, so a later close of the invisible form is
        /// treated as a hidden close, and a close while still visible becomes a hide.
        /// </summary>
        public new void Hide()
        {
            this.SetHideRequested(true);
            base.Hide();
        }
        
        /// <summary>
        /// Maps WinForms close reasons onto the QueryUnload constants; any reason not listed, such
        /// as a user close, maps to the control-menu value.
        /// </summary>
        private DraviVex.QueryUnloadConstants GetQueryUnloadMode(System.Windows.Forms.CloseReason closeReason)
        {
            if (this.formCodeClose)
            {
                this.formCodeClose = false;
                return DraviVex.QueryUnloadConstants.vbFormCode;
            }
            switch (closeReason)
            {
                case System.Windows.Forms.CloseReason.TaskManagerClosing:
                    return DraviVex.QueryUnloadConstants.vbAppTaskManager;
                case System.Windows.Forms.CloseReason.WindowsShutDown:
                    return DraviVex.QueryUnloadConstants.vbAppWindows;
                case System.Windows.Forms.CloseReason.MdiFormClosing:
                    return DraviVex.QueryUnloadConstants.vbFormMDIForm;
                default:
                    return DraviVex.QueryUnloadConstants.vbFormControlMenu;
            }
        }
        
        /// <summary>
        /// Clears any earlier hide request, runs initialize, show and shown scripts in that order
        /// (each only if not already run), applies a pending auto-resize, and fixes the border of
        /// non-resizable tool windows.
        /// </summary>
        private void Form_Shown(object sender, System.EventArgs e)
        {
            this.SetHideRequested(false);
            if (!this.scriptInitializeEjecutado)
            {
                this.scriptInitializeEjecutado = true;
                this.EjecutaScript(ResourceStrings.abV(), null);
            }
            if (!this.scriptShowEjecutado)
            {
                this.scriptShowEjecutado = true;
                this.EjecutaScript(ResourceStrings.abu(), null);
            }
            if (!this.scriptShownEjecutado)
            {
                this.scriptShownEjecutado = true;
                this.EjecutaScript(ResourceStrings.abv(), null);
            }
            // Calls OnResize explicitly so a layout flagged by controls added before showing is
            // applied now.
            this.OnResize(System.EventArgs.Empty);
            if (((this.FormPainter != null) && (this.FormPainter.IsToolWindow && (this.FormPainter.AllowResize == false))))
            {
                this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
                this.MaximizeBox = false;
                this.MinimizeBox = false;
            }

            // On show, help is checked whenever AyudaAsociada is set, regardless of whether the
            // help panel was closed voluntarily before.
            if (this.AyudaAsociada == true)
            {
                this.CompruebaAyuda();
            }
        }

        /// <summary>
        /// Opens help only when a session boolean parameter is on and at least one help node has no
        /// matching row in a session cache. For example, with nodes A and B, if A matches rows and
        /// B matches none, the loop stops at B and help is shown; with no nodes, help is never
        /// opened.
        /// </summary>
        private void CompruebaAyuda()
        {
            bool Activa = false;
            if (this.connection.Sesion.ParametroBool(ResourceStrings.abW(), null))
            {
                foreach (string nodo in this.NodosAyuda)
                {
                    System.Data.DataView oCache = new System.Data.DataView(this.connection.CacheSesion(ResourceStrings.abw()), ResourceStrings.abX() + nodo + ResourceStrings.abx(), ResourceStrings.c(), System.Data.DataViewRowState.CurrentRows);
                    if ((oCache.Count == 0))
                    {
                        Activa = true;
                        break;
                    }
                }

                if ((Activa == true))
                {
                    this.MuestraAyuda(false);
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public int CaptionIdRecurso
        {
            get
            {
                return this.captionIdRecurso;
            }
            set
            {
                this.captionIdRecurso = value;
            }
        }
        
        /// <summary>
        /// True while the form follows the application's default look and feel instead of a theme
        /// of its own.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool TemaDefecto => base.LookAndFeel.UseDefaultLookAndFeel;

        /// <summary>
        /// Stores the image and, when not null, pushes it to the DevExpress icon options as an SVG
        /// or a bitmap according to IsSvg; a null value leaves the previous window icon in place.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public WelveRia.IBelbeRia Icon
        {
            get
            {
                return pIcon;
            }
            set
            {
                this.pIcon = value;
                if ((value != null))
                {
                    if (value.IsSvg)
                    {
                        base.IconOptions.SvgImage = value.ToSvg();
                    }
                    else
                    {
                        base.IconOptions.Image = value.ToBitmap();
                    }
                }
                this.iconAssigned = true;
            }
        }
        
        /// <summary>
        /// Disabling the form also flags every ComboUsuario on it as being on a disabled form;
        /// enabling does not clear that flag.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [System.ComponentModel.Category("Ahora")]
        [System.ComponentModel.Description("Determina o establece si está activo el formulario")]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
                if ((value == false))
                {
                    foreach (ComboUsuario t in System.Linq.Enumerable.OfType<ComboUsuario>(ControlesFormulario()))
                    {
                        (t as ComboUsuario).formularioDeshabilitado = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Hides the base ActiveControl with an IControl-typed view; the getter's cast throws if
        /// the focused control does not implement IControl.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public new DraviVex.IControl ActiveControl
        {
            get
            {
                return ((DraviVex.IControl)(base.ActiveControl));
            }
            set
            {
                base.ActiveControl = ((System.Windows.Forms.Control)(value));
            }
        }
        
        /// <summary>
        /// Builds a new collection on every access from all IControl controls in the tree, keyed by
        /// control name, so callers should keep the result instead of reading it repeatedly.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        DraviVex.IControlCollection DraviVex.IForm.Controls
        {
            get
            {
                System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> Controles = System.Linq.Enumerable.Where(this.GetFormControls(this), (System.Windows.Forms.Control resolvethis) => (resolvethis is DraviVex.IControl));
                DraviVex.VB.ControlCollection Coleccion = new DraviVex.VB.ControlCollection(this);
                foreach (System.Windows.Forms.Control item in Controles)
                {
                    Coleccion.Add(item as DraviVex.IControl, item.Name);
                }
                return Coleccion;
            }
        }
        
        /// <summary>
        /// Returns all controls under a container, recursing only into children that belong to the
        /// same form by name, so controls hosted inside embedded forms are not expanded. The
        /// recursive results come before the direct children, so for a form with panel P holding
        /// text T, the order is T then P.
        /// </summary>
        private System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> GetFormControls(System.Windows.Forms.Control contenedor)
        {
            System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> ControlesHijo = System.Linq.Enumerable.Cast<System.Windows.Forms.Control>(contenedor.Controls);

            // no interesa entrar en los controles de tipo de datos incrustados
            if ((contenedor is TextoUsuario) || (contenedor is ComboUsuario) || (contenedor is TextoRtf) || (contenedor is TextoMultilinea) || (contenedor is CntTiempoEscala))
            {
                return new List<System.Windows.Forms.Control>();
            }

            return System.Linq.Enumerable.Concat(System.Linq.Enumerable.SelectMany(System.Linq.Enumerable.Where(ControlesHijo, element => (element.FindForm().Name.Equals(contenedor.FindForm().Name))), element => GetFormControls(element)), ControlesHijo);
        }
        
        /// <summary>
        /// Hides the base Tag with a string view; a null tag reads as a resource string, and any
        /// other value as its ToString.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public string Tag
        {
            get
            {
                if ((base.Tag != null))
                {
                    return base.Tag.ToString();
                }
                else
                {
                    return ResourceStrings.c();
                }
            }
            set
            {
                base.Tag = value;
            }
        }
        
        /// <summary>
        /// Shows the form after setting its owner, sending telemetry and translating captions.
        /// vbModal blocks in ShowDialog, vbModeless returns at once, and any other value shows
        /// nothing.
        /// </summary>
        public void Show(DraviVex.FormShowConstants Modal = DraviVex.FormShowConstants.vbModeless, DraviVex.IForm OwnerForm = null)
        {
            // With no owner given and no parent, the session's main form becomes the owner.
            if ((((this.connection != null) && this.connection.Sesion.MainForm != null) && (OwnerForm == null) && this.Parent == null))
            {
                OwnerForm = this.connection.Sesion.MainForm;
            }
            // The owner is only set when none is set already and it is not this form; the cast
            // requires the owner to be this Form type.
            if ((OwnerForm != null && OwnerForm != this && base.Owner == null))
            {
                base.Owner = (RalvoVex.Form)OwnerForm;
            }
            if ((this.pTr != null))
            {
                this.pTr.AddTelemetryTraceItem(new TorvoDex.TracerTelemetryItem
                {
                    Tipo = TorvoDex.TipoTelemetryTrace.TelemetryTrace_FormShow,
                    Descrip = this.pNombreDll + ResourceStrings.M() + base.Name
                });
            }
            // Translation runs only with a non-zero language id, and only for controls that carry
            // a resource id; the current caption is passed as the fallback text.
            if (((this.connection != null) && (this.connection.Sesion != null) && (this.connection.Sesion.IdIdioma != 0)))
            {
                foreach (IControlTraducible form_element in System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(this.GetFormControls(this), (System.Windows.Forms.Control resolvethis) => (resolvethis is IControlTraducible && (resolvethis as IControlTraducible).CaptionIdRecurso != 0)), (System.Windows.Forms.Control resolvethis) => (resolvethis as IControlTraducible)))
                {
                    form_element.CaptionControl = this.connection.Traducir(form_element.CaptionIdRecurso, form_element.CaptionControl);
                }
            }
            // A minimised form is restored first, so showing it brings it back at normal size.
            if (base.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                base.WindowState = System.Windows.Forms.FormWindowState.Normal;
            }

            switch (Modal)
            {
                case DraviVex.FormShowConstants.vbModal:
                    base.ShowDialog();
                    break;
                case DraviVex.FormShowConstants.vbModeless:
                    base.Show();
                    break;
            }
        }
        
        /// <summary>
        /// Designer layout: a 96 dpi reference with DPI scaling, so OnScaleControl captures 96 by
        /// 96 unless a derived form changes it.
        /// </summary>
        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(96, 96);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.ClientSize = new System.Drawing.Size(1022, 736);
            base.Name = ResourceStrings.fg();
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            base.ResumeLayout(false);
        }
        
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }
        
        /// <summary>
        /// Key events with no key code are dropped before reaching KeyDown subscribers.
        /// </summary>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode == System.Windows.Forms.Keys.None))
            {
                return;
            }
            base.OnKeyDown(e);
        }
        
        /// <summary>
        /// Disposes the designer components and the script host, and clears pScript so a later
        /// EjecutaScript cannot use a disposed host.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (this.components != null)))
            {
                this.components.Dispose();
            }
            if ((disposing && this.pScript != null))
            {
                this.pScript.Dispose();
                this.pScript = null;
            }
            base.Dispose(disposing);
        }
        
        [System.ComponentModel.Browsable(false)]
        public virtual TorvoDex.IItem Objeto
        {
            get
            {
                return this.objeto;
            }
            set
            {
                this.objeto = value;
            }
        }
        
        /// <summary>
        /// True if either script code or control configuration was found for this screen.
        /// </summary>
        public bool TienePersonalizacion
        {
            get
            {
                return this.pTienePersonalizacionCodigo || this.pTienePersonalizacionControles;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool AgenteAsociado
        {
            get
            {
                return pAgenteAsociado;
            }
            set
            {
                this.pAgenteAsociado = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public List<string> AgentesIA
        {
            get
            {
                return agentesIA;
            }
            set
            {
                this.agentesIA = value;
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool AyudaAsociada
        {
            get
            {
                return pAyudaAsociada;
            }
            // Turning help on re-checks whether to show it, but only when there are nodes, the
            // form is visible, no help panel is open, and the user did not close the last one.
            set
            {
                this.pAyudaAsociada = value;
                if (((value && this.NodosAyuda.Count > 0) && (this.Visible && (this.FormularioAyudaAsociado == null) && (this.pFormularioAyudaCerradoVoluntariamente == false))))
                {
                    this.CompruebaAyuda();
                }
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public System.Collections.Generic.List<string> NodosAyuda
        {
            get
            {
                return nodosAyuda;
            }
            set
            {
                this.nodosAyuda = value;
            }
        }
        
        public IFrmAyuda FormularioAyudaAsociado
        {
            get
            {
                return pFormularioAyudaAsociado;
            }
            // Clearing the help form marks it as closed by the user; assigning one clears that
            // mark.
            set
            {
                this.pFormularioAyudaAsociado = value;
                if ((value == null))
                {
                    this.pFormularioAyudaCerradoVoluntariamente = true;
                }
                else
                {
                    this.pFormularioAyudaCerradoVoluntariamente = false;
                }
            }
        }
        
        /// <summary>
        /// Caption alias used by translation; it reads and writes Text, so the Text replacement
        /// rule applies.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public string CaptionControl
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }
        
        /// <summary>
        /// Loads an item by calling, through reflection, a public method declared directly on the
        /// concrete form type, with its name found case-insensitively. The item goes first and,
        /// when the method has a second parameter, the owner goes second. With no such method the
        /// load counts as successful.
        /// </summary>
        public virtual bool Carga(TorvoDex.IItem objeto, DraviVex.IForm propietario = null)
        {
            MethodInfo met1;
            met1 = this.GetType().GetMethod(ResourceStrings.aBj(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.DeclaredOnly);
            if (met1 != null)
            {
                object[] parametros;
                parametros = new object[((ParameterInfo[])met1.GetParameters()).Length];
                if (parametros != null)
                {
                    parametros[0] = objeto;
                    if ((parametros.Length > 1))
                    {
                        parametros[1] = propietario;
                    }
                }
                // The result is cast straight to bool, so the found method must return a bool
                // here, unlike the collection overload, which accepts a null return.
                return ((bool)(met1.Invoke(this, parametros)));
            }
            else
            {
                return true;
            }
        }
        
        /// <summary>
        /// Same reflective dispatch for collections; a null return, as from a void method, is
        /// treated as success.
        /// </summary>
        public virtual bool Carga(TorvoDex.IItemColeccion objeto, DraviVex.IForm propietario = null)
        {
            MethodInfo met1;
            met1 = this.GetType().GetMethod(ResourceStrings.aBj(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.DeclaredOnly);
            if (met1 != null)
            {
                object[] met1par;
                met1par = new object[((ParameterInfo[])met1.GetParameters()).Length];
                if (met1par != null)
                {
                    met1par[0] = objeto;
                    if ((met1par.Length > 1))
                    {
                        met1par[1] = propietario;
                    }
                }

                object met1retval;
                met1retval = met1.Invoke(this, met1par);

                if ((met1retval != null))
                {
                    return ((bool)(met1retval));
                }
            }

            return true;
        }
        
        /// <summary>
        /// Overload without an owner, forwarding null as the owner.
        /// </summary>
        public virtual bool Carga(TorvoDex.IItemColeccion objeto)
        {
            return Carga(objeto, null);
        }
        
        /// <summary>
        /// Refreshes through a reflectively found method declared on the concrete type; a disposed
        /// form is skipped. The method is only invoked when it declares at least one parameter.
        /// </summary>
        public virtual void Refresca(TorvoDex.IItemColeccion objeto = null)
        {
            if ((this.IsDisposed))
            {
                return;
            }
            MethodInfo met1;
            met1 = this.GetType().GetMethod(ResourceStrings.abY(), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.DeclaredOnly);
            if (met1 != null)
            {
                ParameterInfo[] met1par1;
                met1par1 = met1.GetParameters();
                object[] met1par2;
                met1par2 = new object[((ParameterInfo[])met1par1).Length];
                // The first argument is passed only when its declared type fits: an IItem or
                // IColecciones parameter gets the object only if it implements that type, an
                // IItemColeccion parameter always gets it, and otherwise it stays null.
                if (((met1par1 != null) && (System.Linq.Enumerable.Count(met1par1) > 0)))
                {
                    if ((met1par1[0].ParameterType == typeof(TorvoDex.IItem)) && (objeto is TorvoDex.IItem))
                    {
                        met1par2[0] = (TorvoDex.IItem)objeto;
                    }
                    else if ((met1par1[0].ParameterType == typeof(TorvoDex.IColecciones)) && (objeto is TorvoDex.IColecciones))
                    {
                        met1par2[0] = (TorvoDex.IColecciones)objeto;
                    }
                    else if ((met1par1[0].ParameterType == typeof(TorvoDex.IItemColeccion)))
                    {
                        met1par2[0] = objeto;
                    }
                    met1.Invoke(this, met1par2);
                }
            }
        }
        
        /// <summary>
        /// Exposes the same recursive, deepest-first control list used by lookups.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> ControlesFormulario()
        {
            return this.GetFormControls(this);
        }
        
        /// <summary>
        /// Returns the first IControl in tree order whose name matches case-insensitively, or null;
        /// since nested controls come first, a nested control wins over a direct child with the
        /// same name.
        /// </summary>
        public DraviVex.IControl FindControl(string name)
        {
            System.Windows.Forms.Control control = System.Linq.Enumerable.FirstOrDefault(this.GetFormControls(this), (System.Windows.Forms.Control resolvethis) => (resolvethis is DraviVex.IControl && resolvethis.Name.Equals(name, System.StringComparison.OrdinalIgnoreCase)));
            if ((control != null))
            {
                return ((DraviVex.IControl)(control));
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Collects controls whose names start with the given name followed by a separator resource
        /// string, ignoring case, and keeps only those of type T. The result is never null; it is
        /// empty when nothing matches.
        /// </summary>
        public System.Collections.Generic.IEnumerable<T> GetControlArray<T>(string name)
        {
            System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> lista = System.Linq.Enumerable.Where(this.GetFormControls(this), (System.Windows.Forms.Control item) => (item is DraviVex.IControl && item.Name.StartsWith(name + ResourceStrings.Fc(), System.StringComparison.OrdinalIgnoreCase)));
            if (lista != null)
            {
                List<T> coleccion = new List<T>();
                foreach (System.Windows.Forms.Control control in lista)
                {
                    if ((control is T))
                    {
                        coleccion.Add((dynamic)control);
                    }
                }
                return coleccion;
            }
            else
            {
                return null;
            }
        }
        
        /// <summary>
        /// Marshals to the UI thread and blocks; a form already disposed makes the call a silent
        /// no-op instead of throwing.
        /// </summary>
        public void Invoca(System.Windows.Forms.MethodInvoker method)
        {
            try
            {
                this.Invoke(method);
            }
            catch (System.ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Blocking UI-thread call that returns the function's result; unlike Invoca, exceptions,
        /// including disposal, reach the caller.
        /// </summary>
        public object InvocaRet(DraviVex.IForm.FuncObject function)
        {
            return Invoke(function);
        }

        public void OnResize()
        {
            OnResize(System.EventArgs.Empty);
        }

        /// <summary>
        /// Saves a modified item, then copies its property values into every bound control whose
        /// source type matches the item's type case-insensitively. Returns the update result;
        /// controls are refreshed even if the update returned false. A null item returns true, and
        /// any exception is traced and returns false.
        /// </summary>
        public bool EObjeto_Actualiza(TorvoDex.IItem objeto, bool verbose = false)
        {
            try
            {
                if ((objeto == null))
                {
                    return true;
                }
                bool Retorno = true;
                if ((objeto.Modificado == true))
                {
                    Retorno = objeto.Update(verbose, true);
                }
                foreach (IControlEnlazable control in System.Linq.Enumerable.Where(System.Linq.Enumerable.Cast<IControlEnlazable>(System.Linq.Enumerable.Where(((DraviVex.IForm)(this)).Controls, resolvethis => resolvethis is IControlEnlazable)), element => element.ObjOrigen != null && element.ObjOrigen.ToLower() == objeto.Tipo.ToLower() && !String.IsNullOrEmpty(element.ObjPOrigen)))
                {
                    control.Inicializa = objeto[control.ObjPOrigen];
                }
                return Retorno;
            }
            catch (System.Exception ex)
            {
                this.pTr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aby(), 0, this.connection.Traducir(0, ResourceStrings.bx() + ex.ToString()), false);
                return false;
            }
        }
        
        /// <summary>
        /// Finds the first button-bar control and calls its HabilitaBotones with false; with no
        /// button bar nothing happens.
        /// </summary>
        public void HabilitaBotones(TorvoDex.IItemColeccion objeto, bool cargaProcesos = false)
        {
            DraviVex.IControl resultado = System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(((DraviVex.IForm)(this)).Controls, resolvethis => resolvethis is ICntBotonera));
            if ((resultado != null))
            {
                (resultado as ICntBotonera).HabilitaBotones(false);
            }
        }
        
        /// <summary>
        /// Returns bound controls keyed by their source property name, limited to one source object
        /// when objetoOrigen is given; controls without a source or property name are left out.
        /// </summary>
        public DraviVex.IVB6Collection<DraviVex.IControl> LoadControls(string objetoOrigen = null)
        {
            System.Collections.Generic.IEnumerable<DraviVex.IControl> Controles = System.Linq.Enumerable.Cast<DraviVex.IControl>(System.Linq.Enumerable.Where(System.Linq.Enumerable.Cast<IControlEnlazable>(System.Linq.Enumerable.Where(((DraviVex.IForm)(this)).Controls, resolvethis => resolvethis is IControlEnlazable)), element => element.ObjOrigen != null && (objetoOrigen == null || element.ObjOrigen.Equals(objetoOrigen, System.StringComparison.OrdinalIgnoreCase)) && !String.IsNullOrEmpty(element.ObjPOrigen)));
            DraviVex.IVB6Collection<DraviVex.IControl> Resultado = new DraviVex.VB6Collection<DraviVex.IControl>();
            foreach (DraviVex.IControl control in Controles)
            {
                Resultado.Add(control, (control as IControlEnlazable).ObjPOrigen);
            }
            return Resultado;
        }
        
        /// <summary>
        /// Pixel width of the text when drawn with the form's current font.
        /// </summary>
        public int TextWidth(string text)
        {
            return System.Windows.Forms.TextRenderer.MeasureText(text, this.Font).Width;
        }
        
        /// <summary>
        /// Creates the scoped script host and, when the session has code for this screen, registers
        /// the form (also under a second name for DDA screens) and the connection, then loads the
        /// code. The host is created even without code.
        /// </summary>
        protected void PreparaScript()
        {
            try
            {
                string nombreForm;
                if ((this is INombreForm))
                {
                    nombreForm = (this as INombreForm).NombreForm;
                }
                else
                {
                    nombreForm = base.Name;
                }
                string eWcode;
                eWcode = this.connection.Sesion.ScriptPantalla(this.pNombreDll, nombreForm);
                this.pTienePersonalizacionCodigo = (eWcode.Length > 0);
                this.pScript = DraviVex.GalmeTix.Current.GetScopedService<ICntScriptControl>();

                if ((this.pTienePersonalizacionCodigo))
                {
                    this.pScript.AddObject(ResourceStrings.SA(), this, false);
                    if ((this is BridaLor.IfrmDDA_Pantalla))
                    {
                        this.pScript.AddObject(ResourceStrings.Sa(), this, false);
                    }
                    this.pScript.AddObject(ResourceStrings.SB(), this.connection, false);
                    this.pScript.AddCode(eWcode);
                }

                // Carga personalización de formulario y controles
                this.OnPersonalizacionCargada();
            }
            catch (System.Exception ex)
            {
                this.pTr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.abZ(), 0, ex.Message, false);
            }
        }
        
        public void OnPersonalizacionCargada()
        {
            System.EventHandler handler = this.personalizacionCargadaHandler;
            if ((handler != null))
            {
                handler(this, System.EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Runs a named script method if scripting is on; with no connection it does nothing, and
        /// errors are traced instead of thrown.
        /// </summary>
        public void EjecutaScript(string metodo, object[] parametros)
        {
            try
            {
                if ((this.connection == null))
                {
                    return;
                }
                // The host is prepared lazily on the first call with scripts on; ReseteaScript
                // forces a fresh preparation.
                if (((this.pScript == null) && this.connection.Sesion.ScriptsActivo))
                {
                    this.PreparaScript();
                }
                // With scripts off, only the personalisation flag is refreshed from the screen's
                // script code, and no script runs.
                if ((this.connection.Sesion.ScriptsActivo == false))
                {
                    string nombreForm;
                    if ((this is INombreForm))
                    {
                        nombreForm = (this as INombreForm).NombreForm;
                    }
                    else
                    {
                        nombreForm = base.Name;
                    }
                    string eWcode;
                    eWcode = this.connection.Sesion.ScriptPantalla(this.pNombreDll, nombreForm);
                    this.pTienePersonalizacionCodigo = (eWcode.Length > 0);

                    return;
                }
                // A host that reported an error while loading is never run.
                if ((this.pScript != null) && (this.pScript.Error == null))
                {
                    this.pScript.Run(metodo, parametros);
                }
            }
            catch (System.Exception ex)
            {
                this.connection.Tr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.abz(), 0, ResourceStrings.aCA() + metodo + ResourceStrings.ct() + ex.Message, false);
            }
        }
        
        public void ReseteaScript()
        {
            this.pScript = null;
        }
        
        /// <summary>
        /// Runs three one-time setup steps in order: add configured controls and apply security,
        /// then tab order, then the initialize script. Controls must exist before security and tab
        /// rows can find them by name.
        /// </summary>
        public void ConfigurarControles()
        {
            if (this.controlesConfigurados == false)
            {
                bool sBAM_Accesible, eWactualizarBase;
                sBAM_Accesible = this.AddConfiguredControls(out eWactualizarBase);
                this.ApplySecurity(eWactualizarBase);
                this.controlesConfigurados = true;
            }

            if (this.tabulacionesAplicadas == false)
            {
                this.ApplyTabOrder();
                this.tabulacionesAplicadas = true;
            }

            if (this.scriptInitializeEjecutado == false)
            {
                this.scriptInitializeEjecutado = true;
                this.EjecutaScript(ResourceStrings.abV(), null);
            }
        }
        
        /// <summary>
        /// Adds controls that configuration rows declare for this module and form. The method
        /// always returns true; actualizarBase becomes true only when rows exist and scripts are
        /// on.
        /// </summary>
        private bool AddConfiguredControls(out bool actualizarBase)
        {
            actualizarBase = false;
            string eWnombreForm;
            eWnombreForm = (!(this is INombreForm) ? base.Name : ((INombreForm)(this)).NombreForm);
            System.Data.DataView oCache;
            oCache = new System.Data.DataView(this.connection.CacheAplicacion(ResourceStrings.sr()), ResourceStrings.aCa() + LorlaRo.CUtil.SqlString(this.pNombreDll, true) + ResourceStrings.aCB() + LorlaRo.CUtil.SqlString(eWnombreForm, true), ResourceStrings.Bb(), System.Data.DataViewRowState.CurrentRows);
            // No rows means no customisation, and the method returns without raising
            // PersonalizacionCargada.
            if ((oCache.Count == 0))
            {
                return true;
            }
            this.pTienePersonalizacionControles = true;
            this.OnPersonalizacionCargada();
            if ((this.connection.Sesion.ScriptsActivo == false))
            {
                return true;
            }
            actualizarBase = true;
            Assembly libreria;
            libreria = typeof(DraviVex.IControl).Assembly;
            // Rows are processed in the cache's sort order, so a container created by an earlier
            // row can be found as the parent of a later row; controls whose names already exist
            // are skipped.
            foreach (System.Data.DataRowView cacheRow in oCache)
            {
                if ((this.FindControl(cacheRow[ResourceStrings.FM()].ToString())) == null)
                {
                    string hijaDE;
                    hijaDE = cacheRow[ResourceStrings.aCb()].ToString();
                    System.Windows.Forms.Control Padre;
                    // An empty parent column means the form itself; otherwise the parent is looked
                    // up by name and may be null.
                    Padre = ((hijaDE.Length == 0) ? this : ((System.Windows.Forms.Control)(this.FindControl(hijaDE))));
                    System.Windows.Forms.Control objeto;
                    // The type is created from the IControl assembly by a namespace prefix plus
                    // the type column, ignoring case.
                    objeto = ((System.Windows.Forms.Control)(libreria.CreateInstance(ResourceStrings.aCC() + cacheRow[ResourceStrings.Fn()].ToString(), true)));
                    objeto.Name = cacheRow[ResourceStrings.FM()].ToString();
                    // A tab container is not used directly: a new page is appended at the end,
                    // titled with the control name, and becomes the parent.
                    if ((Padre is CntTab))
                    {
                        CntTab pTabContainer = (CntTab)Padre;
                        Padre = (AhoraTab)pTabContainer.InsertItem(pTabContainer.TabPages.Count, cacheRow[ResourceStrings.FM()].ToString(), null, 0);
                    }
                    if ((objeto is CntPanel))
                    {
                        objeto.Dock = System.Windows.Forms.DockStyle.Fill;
                    }
                    // A missing parent whose column equals the form-name resource falls back to
                    // the form itself.
                    if (((Padre == null) && hijaDE == ResourceStrings.fg()))
                    {
                        Padre = this;
                    }
                    Padre.Controls.Add(objeto);
                }
            }
            return true;
        }
        
        /// <summary>
        /// Applies tab stop, tab index and the required flag from cached rows. Rows for the current
        /// employee are used when any exist; otherwise a second filter on the same cache is used.
        /// Errors are traced.
        /// </summary>
        private void ApplyTabOrder()
        {
            try
            {
                string eWNombreForm;
                eWNombreForm = (!(this is INombreForm) ? base.Name : ((INombreForm)(this)).NombreForm);
                DataTable eWcache = this.connection.CacheSesion(ResourceStrings.aCc());
                System.Data.DataView oCache = new System.Data.DataView(eWcache, ResourceStrings.aCa() + LorlaRo.CUtil.SqlString(this.pNombreDll, true) + ResourceStrings.aCD() + LorlaRo.CUtil.SqlString(eWNombreForm, true) + ResourceStrings.aCd() + this.connection.IdEmpleado, ResourceStrings.fy(), System.Data.DataViewRowState.CurrentRows);
                if ((oCache.Count == 0))
                {
                    oCache = new System.Data.DataView(eWcache, ResourceStrings.aCa() + LorlaRo.CUtil.SqlString(this.pNombreDll, true) + ResourceStrings.aCD() + LorlaRo.CUtil.SqlString(eWNombreForm, true) + ResourceStrings.aCE(), ResourceStrings.fy(), System.Data.DataViewRowState.CurrentRows);
                }
                if ((oCache.Count == 0))
                {
                    return;
                }
                // The check on scripts comes after the lookup, so with scripts off the rows are
                // read but never applied.
                if ((this.connection.Sesion.ScriptsActivo == false))
                {
                    return;
                }
                foreach (System.Data.DataRowView cacheRow in oCache)
                {
                    // Rows naming controls that do not exist on the form are ignored.
                    System.Windows.Forms.Control obj = (System.Windows.Forms.Control)(this.FindControl(cacheRow[ResourceStrings.MD()].ToString()));
                    if ((obj != null))
                    {
                        bool Activo = Convert.ToBoolean(cacheRow[ResourceStrings.aCe()]);
                        bool necesario = Convert.ToBoolean(cacheRow[ResourceStrings.aCF()]);
                        int tabindex = Convert.ToInt32(cacheRow[ResourceStrings.fy()]);
                        obj.TabStop = Activo;
                        obj.TabIndex = tabindex;
                        if ((obj is IControlEnlazable))
                        {
                            (obj as IControlEnlazable).Necesario = necesario;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.connection.Tr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCf(), 0, ex.Message, false);
            }
        }
        
        /// <summary>
        /// Applies security in two passes, first from the application cache and then from the
        /// session cache. Each pass may override the form-level access from a form row, then sets
        /// control properties named in the rows. ApplyFormSecurity finally acts on the resulting
        /// access level.
        /// </summary>
        private void ApplySecurity(bool actualizarBase)
        {
            string nombreForm = (!(this is INombreForm) ? base.Name : ((INombreForm)(this)).NombreForm);
            if ((this.connection.Sesion.ScriptsActivo == false))
            {
                return;
            }
            this.seguridadFormulario = ESeguridadFormulario.ESeguridadFormularioCompleto;
            DataTable appConfCache = this.connection.CacheAplicacion(ResourceStrings.TC());
            System.Data.DataView lstDataControles = new System.Data.DataView(appConfCache, ResourceStrings.aCG() + LorlaRo.CUtil.SqlString(this.pNombreDll, true) + ResourceStrings.aCB() + LorlaRo.CUtil.SqlString(nombreForm, true) + ResourceStrings.aCg(), ResourceStrings.Bb(), System.Data.DataViewRowState.CurrentRows);
            System.Data.DataView cacheSeguridadFormulario = new System.Data.DataView(appConfCache, ResourceStrings.aCG() + LorlaRo.CUtil.SqlString(this.pNombreDll, true) + ResourceStrings.aCB() + LorlaRo.CUtil.SqlString(nombreForm, true) + ResourceStrings.aCH(), ResourceStrings.Bb(), System.Data.DataViewRowState.CurrentRows);
            // The first form-level row's value is read as the access level; the second pass can
            // override it.
            if ((cacheSeguridadFormulario.Count > 0))
            {
                this.seguridadFormulario = (ESeguridadFormulario)((int)(new DraviVex.Valor(cacheSeguridadFormulario[0][ResourceStrings.FQ()])));
            }
            if ((lstDataControles.Count != 0))
            {
                Type tipoControl = null;
                System.Windows.Forms.Control control = null;
                Assembly libreria = typeof(DraviVex.IControl).Assembly;
                this.pTienePersonalizacionControles = true;
                this.OnPersonalizacionCargada();
                if ((this.connection.Sesion.ScriptsActivo == false))
                {
                    return;
                }
                foreach (System.Data.DataRowView TablaSeguridadControlesElemento in lstDataControles)
                {
                    this.SetSecurity(this.seguridadFormulario);
                    // Rows are sorted so consecutive rows for one control reuse the previous
                    // lookup; the control and its type are looked up again only when the name
                    // changes.
                    if ((control == null) || control.Name != TablaSeguridadControlesElemento[ResourceStrings.FY()].ToString())
                    {
                        control = (System.Windows.Forms.Control)(this.FindControl(TablaSeguridadControlesElemento[ResourceStrings.FY()].ToString()));
                        string tipoControlCad = TablaSeguridadControlesElemento[ResourceStrings.Fy()].ToString();
                        // A row with no type name is skipped entirely. The control is looked up
                        // again for the following rows.
                        if (String.IsNullOrEmpty(tipoControlCad))
                        {
                            control = null;
                            continue;
                        }
                        // A control found on the form uses its runtime type; otherwise the type is
                        // loaded by name and must exist, since GetType is asked to throw when it
                        // does not.
                        if (control != null)
                        {
                            tipoControl = control.GetType();
                        }
                        else
                        {
                            tipoControl = libreria.GetType(ResourceStrings.aCC() + tipoControlCad, true, true);
                        }
                    }
                    if (control != null && control != null)
                    {
                        PropertyInfo info = tipoControl.GetProperty(TablaSeguridadControlesElemento[ResourceStrings.aCh()].ToString());
                        // An unknown property name is traced and the row skipped, while later rows
                        // for the same control still apply.
                        if (info == null)
                        {
                            this.connection.Tr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCI(), 0, ResourceStrings.aCi() + TablaSeguridadControlesElemento[ResourceStrings.aCh()].ToString() + ResourceStrings.aCJ() + tipoControl.Name + ResourceStrings.O(), false);
                        }
                        else
                        {
                            this.ApplyControlProperty(control, info, TablaSeguridadControlesElemento[ResourceStrings.FQ()].ToString());
                        }
                    }
                }
            }
            // The second pass reads session-level rows; here the type always comes from the type
            // column and the property is applied without the missing-property trace.
            appConfCache = this.connection.CacheSesion(ResourceStrings.aCj());
            lstDataControles = new System.Data.DataView(appConfCache, ResourceStrings.aCG() + LorlaRo.CUtil.SqlString(this.pNombreDll, true) + ResourceStrings.aCB() + LorlaRo.CUtil.SqlString(nombreForm, true), ResourceStrings.Bb(), System.Data.DataViewRowState.CurrentRows);
            cacheSeguridadFormulario = new System.Data.DataView(appConfCache, ResourceStrings.aCG() + LorlaRo.CUtil.SqlString(this.pNombreDll, true) + ResourceStrings.aCB() + LorlaRo.CUtil.SqlString(nombreForm, true) + ResourceStrings.aCK(), ResourceStrings.Bb(), System.Data.DataViewRowState.CurrentRows);
            if ((cacheSeguridadFormulario.Count > 0))
            {
                this.seguridadFormulario = (ESeguridadFormulario)((int)(new DraviVex.Valor(cacheSeguridadFormulario[0][ResourceStrings.FQ()])));
            }
            if ((lstDataControles.Count != 0))
            {
                Type ot1 = null;
                System.Windows.Forms.Control group;
                group = null;
                Assembly libreria2;
                libreria2 = typeof(DraviVex.IControl).Assembly;
                this.pTienePersonalizacionControles = true;
                this.OnPersonalizacionCargada();
                if ((this.connection.Sesion.ScriptsActivo == false))
                {
                    return;
                }
                foreach (System.Data.DataRowView TablaSeguridadControlesElemento in lstDataControles)
                {
                    this.SetSecurity(this.seguridadFormulario);
                    if ((group == null) || group.Name != TablaSeguridadControlesElemento[ResourceStrings.FY()].ToString())
                    {
                        group = (System.Windows.Forms.Control)(this.FindControl(TablaSeguridadControlesElemento[ResourceStrings.FY()].ToString()));
                        ot1 = libreria2.GetType(ResourceStrings.aCC() + TablaSeguridadControlesElemento[ResourceStrings.Fy()].ToString(), true, true);
                    }
                    if ((group != null))
                    {
                        PropertyInfo info = ot1.GetProperty(TablaSeguridadControlesElemento[ResourceStrings.aCh()].ToString());
                        this.ApplyControlProperty(group, info, TablaSeguridadControlesElemento[ResourceStrings.FQ()].ToString());
                    }
                }
            }
            this.ApplyFormSecurity();
        }
        
        private void SetSecurity(ESeguridadFormulario seguridad)
        {
            try
            {
                this.seguridadFormulario = seguridad;
            }
            catch (System.Exception ex)
            {
                this.pTr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCk(), 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Acts on the final access level: read-only makes every bound IEnlaceObjetos control
        /// read-only; denied shows a message, lets the close bypass pending tasks, blocks becoming
        /// visible and schedules a close. Other levels change nothing.
        /// </summary>
        private void ApplyFormSecurity()
        {
            try
            {
                this.securityDenied = false;
                switch (this.seguridadFormulario)
                {
                    case ESeguridadFormulario.ESeguridadFormularioSoloLectura:
                        // todos los controles a sólo lectura
                        List<IEnlaceObjetos> controles = new List<IEnlaceObjetos>();
                        controles.AddRange(System.Linq.Enumerable.OfType<IEnlaceObjetos>(((DraviVex.IForm)(this)).Controls));
                        foreach (IEnlaceObjetos control in controles)
                        {
                            control.SoloLectura = true;
                        }
                        break;
                    case ESeguridadFormulario.ESeguridadFormularioDenegado:
                        DraviVex.VBA.Interaction.MsgBox(ResourceStrings.aCL(), DraviVex.VbMsgBoxStyle.vbInformation, ResourceStrings.aCl(), null);
                        this.SetCloseSkipped(true);
                        this.securityDenied = true;
                        // The close is posted with BeginInvoke so it runs after the current setup
                        // finishes; without a handle yet, it waits for HandleCreated.
                        if ((this.IsHandleCreated))
                        {
                            this.BeginInvoke(new System.Action(this.Close));
                        }
                        else
                        {
                            this.HandleCreated += Form_HandleCreatedClose;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                this.pTr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCM(), 0, ex.Message, false);
            }
        }
        
        private void Form_HandleCreatedClose(object sender, EventArgs e)
        {
            this.BeginInvoke(new System.Action(this.Close));
        }
        
        /// <summary>
        /// While access is denied, every request to become visible is turned into a request to
        /// hide.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if ((value == true && this.securityDenied == true))
            {
                value = false;
            }
            base.SetVisibleCore(value);
        }
        
        /// <summary>
        /// Converts the stored text to the property's type, chosen by the property type's name,
        /// rescales size values to the current DPI, then sets the value. Any failure is traced with
        /// the property and control names.
        /// </summary>
        private void ApplyControlProperty(System.Windows.Forms.Control control, PropertyInfo propiedad, string valorTexto)
        {
            object valor = null;
            string cadena = null;
            int numero = 0;
            try
            {
                string tipo = propiedad.PropertyType.Name;
                if (tipo == ResourceStrings.aCm())
                {
                    valor = valorTexto;
                }
                else if (tipo == ResourceStrings.aCN())
                {
                    // Text that is not an integer becomes 0 rather than failing.
                    valor = (int.TryParse(valorTexto, out numero) ? numero : 0);
                }
                else if (tipo == ResourceStrings.lV())
                {
                    cadena = valorTexto;
                    // Boolean values are true for any text other than one resource string.
                    valor = !(cadena == ResourceStrings.ao());
                }
                else if (tipo == ResourceStrings.GE())
                {
                    // Colours are stored as a single ARGB integer; non-numeric text throws and is
                    // traced.
                    numero = Convert.ToInt32(valorTexto);
                    valor = System.Drawing.Color.FromArgb(numero);
                }
                else if (tipo == ResourceStrings.aCn())
                {
                    cadena = valorTexto;
                    // The format text is trimmed and one resource substring is removed, then
                    // matched in lower case against known formats; anything else is parsed as an
                    // EFormatoCampo name from the cleaned text, case-sensitively.
                    cadena = cadena.Trim().Replace(ResourceStrings.D(), ResourceStrings.c());
                    string formato = cadena.ToLower();
                    if (formato == ResourceStrings.aCP())
                    {
                        valor = EFormatoCampo.FechaCorta;
                    }
                    else if (formato == ResourceStrings.aCp())
                    {
                        valor = EFormatoCampo.FechaAnyoCompleto;
                    }
                    else if (formato == ResourceStrings.aCQ())
                    {
                        valor = EFormatoCampo.HoraCorta;
                    }
                    else if (formato == ResourceStrings.aCq())
                    {
                        valor = EFormatoCampo.HoraLarga;
                    }
                    else if (formato == ResourceStrings.aCR())
                    {
                        valor = EFormatoCampo.SinDecimales;
                    }
                    else if (formato == ResourceStrings.aCr())
                    {
                        valor = EFormatoCampo.Con1decimal;
                    }
                    else if (formato == ResourceStrings.aCS())
                    {
                        valor = EFormatoCampo.Con2decimales;
                    }
                    else if (formato == ResourceStrings.aCs())
                    {
                        valor = EFormatoCampo.Con3decimales;
                    }
                    else if (formato == ResourceStrings.aCT())
                    {
                        valor = EFormatoCampo.Con4decimales;
                    }
                    else if (formato == ResourceStrings.aCt())
                    {
                        valor = EFormatoCampo.Con5decimales;
                    }
                    else if (formato == ResourceStrings.aCU())
                    {
                        valor = EFormatoCampo.Con6decimales;
                    }
                    else
                    {
                        valor = Enum.Parse(typeof(EFormatoCampo), cadena);
                    }
                }
                else if (tipo == ResourceStrings.aCO())
                {
                    cadena = valorTexto;
                    valor = Enum.Parse(typeof(ETipoDato), cadena);
                }
                else if (tipo == ResourceStrings.aCo())
                {
                    cadena = valorTexto;
                    valor = Enum.Parse(typeof(ETipoDatoColumnaCombo), cadena);
                }
                else
                {
                    this.connection.Tr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCI(), 0, ResourceStrings.aCu() + propiedad.PropertyType.Name + ResourceStrings.aCV(), false);
                }

                string nombrePropiedad = propiedad.Name;
                // Two property names are scaled horizontally by the ratio of current to captured
                // width. For example, captured 96, current 144 and stored 101 give 1.5 times 101,
                // which is 151.5 and rounds to 152; before the first scaling nothing changes.
                if (nombrePropiedad == ResourceStrings.sb() || nombrePropiedad == ResourceStrings.Ja())
                {
                    if (!this.GetScaleSize().IsEmpty)
                    {
                        float Factor;
                        Factor = base.CurrentAutoScaleDimensions.Width / this.GetScaleSize().Width;
                        int valorOriginal;
                        valorOriginal = (int)valor;
                        valor = Convert.ToInt32(Factor * valorOriginal);
                    }
                }
                else if (nombrePropiedad == ResourceStrings.sC() || nombrePropiedad == ResourceStrings.sc())
                {
                    if (!this.GetScaleSize().IsEmpty)
                    {
                        float Factor;
                        Factor = base.CurrentAutoScaleDimensions.Height / this.GetScaleSize().Height;
                        int valorOriginal;
                        valorOriginal = (int)valor;
                        valor = Convert.ToInt32(Factor * valorOriginal);
                    }
                }
                propiedad.SetValue(control, valor);
            }
            catch (System.Exception ex)
            {
                string nomObjeto = control == null ? ResourceStrings.c() : control.Name;
                string nomPropiedad = propiedad == null ? ResourceStrings.c() : propiedad.Name;
                this.connection.Tr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCI(), 0, ResourceStrings.aCv() + nomPropiedad + ResourceStrings.aCW() + nomObjeto + ResourceStrings.ct() + ex.Message, false);
            }
        }
        
        /// <summary>
        /// Opens the configurator for this form, except when this form is itself the configurator
        /// or a template form, so the configurator cannot be opened on itself.
        /// </summary>
        public void ConfigurarFormulario()
        {
            if ((this.FindForm() is FrmConfiguradorForms))
            {
                return;
            }
            if ((this.FindForm() is FrmPlantillaFormulario))
            {
                return;
            }
            FrmConfiguradorForms formulario = new FrmConfiguradorForms();
            formulario.Carga(this);
        }
        
        /// <summary>
        /// Shows or refreshes the help panel on the main form's UI thread. An open panel is brought
        /// to front and reloaded; otherwise a new one is linked both ways to this form and shown
        /// with a style that depends on whether the active form is a child host.
        /// </summary>
        public void MuestraAyuda(bool reinicia = false)
        {
            try
            {
                this.connection.Sesion.MainForm.Invoca(() => {
                    if ((this.FormularioAyudaAsociado != null))
                    {
                        (this.FormularioAyudaAsociado as System.Windows.Forms.Form).BringToFront();
                        (this.FormularioAyudaAsociado as DraviVex.FrmAyuda).CargaAyuda();
                    }
                    else
                    {
                        DraviVex.FrmAyuda formulario = new DraviVex.FrmAyuda();
                        formulario.FormularioPadre = this;
                        this.FormularioAyudaAsociado = formulario;
                        formulario.ShowWithStyle(ActiveForm != null ? !ActiveForm.IsChildHostForm() : true, ownerForm: this);
                    }
                });
            }
            catch (System.Exception ex)
            {
                this.connection.Tr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCw(), 0, ex.Message, false);
            }
        }
        
        /// <summary>
        /// Opens the agent view on the main form's UI thread; errors, including a missing main
        /// form, are traced.
        /// </summary>
        public void MuestraAgente(bool reinicia = false)
        {
            try
            {
                this.connection.Sesion.MainForm.Invoca(this.ShowAgent);
            }
            catch (System.Exception ex)
            {
                this.connection.Tr.Trace(TorvoDex.TracerOrigen.TError, ResourceStrings.fg(), ResourceStrings.aCX(), 0, ex.Message, false);
            }
        }
        
        /// <summary>
        /// Explicit IForm and IControl members from here on forward directly to the base Form or
        /// Control, giving interface callers the plain WinForms behaviour without the hiding
        /// members above.
        /// </summary>
        System.Windows.Forms.FormBorderStyle DraviVex.IForm.FormBorderStyle
        {
            get
            {
                return base.FormBorderStyle;
            }
            set
            {
                base.FormBorderStyle = value;
            }
        }
        
        /// <summary>
        /// Goes straight to base.Close, so the close sequence in Form_FormClosing still runs.
        /// </summary>
        void DraviVex.IForm.Close()
        {
            base.Close();
        }
        
        bool DraviVex.IForm.KeyPreview
        {
            get
            {
                return base.KeyPreview;
            }
            set
            {
                base.KeyPreview = value;
            }
        }
        
        System.Windows.Forms.FormWindowState DraviVex.IForm.WindowState
        {
            get
            {
                return base.WindowState;
            }
            set
            {
                base.WindowState = value;
            }
        }

        event System.Windows.Forms.FormClosedEventHandler DraviVex.IForm.FormClosed
        {
            add
            {
                base.FormClosed += value;
            }
            remove
            {
                base.FormClosed -= value;
            }
        }
        
        event System.EventHandler DraviVex.IForm.Load
        {
            add
            {
                base.Load += value;
            }
            remove
            {
                base.Load -= value;
            }
        }
        
        event System.EventHandler DraviVex.IForm.Deactivate
        {
            add
            {
                base.Deactivate += value;
            }
            remove
            {
                base.Deactivate -= value;
            }
        }
        
        int DraviVex.IControl.Left
        {
            get
            {
                return base.Left;
            }
            set
            {
                base.Left = value;
            }
        }
        
        string DraviVex.IControl.Name
        {
            get
            {
                return base.Name;
            }
        }
        
        int DraviVex.IControl.Top
        {
            get
            {
                return base.Top;
            }
            set
            {
                base.Top = value;
            }
        }
        
        int DraviVex.IControl.Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        
        /// <summary>
        /// Passes the zero defaults straight to SetBounds, so omitted sizes set width and height to
        /// 0.
        /// </summary>
        void DraviVex.IControl.SetBounds(int x, int y, int width = 0, int height = 0)
        {
            base.SetBounds(x, y, width, height);
        }
        
        bool DraviVex.IControl.Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
            }
        }
        
        int DraviVex.IControl.TabIndex
        {
            get
            {
                return base.TabIndex;
            }
            set
            {
                base.TabIndex = value;
            }
        }
        
        bool DraviVex.IControl.TabStop
        {
            get
            {
                return base.TabStop;
            }
            set
            {
                base.TabStop = value;
            }
        }
        
        System.Windows.Forms.Control DraviVex.IControl.Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }
        
        System.Windows.Forms.Form DraviVex.IControl.FindForm()
        {
            return base.FindForm();
        }
        
        void DraviVex.IControl.BringToFront()
        {
            base.BringToFront();
        }
        
        void DraviVex.IControl.SendToBack()
        {
            base.SendToBack();
        }
        
        event System.EventHandler DraviVex.IControl.Click
        {
            add
            {
                base.Click += value;
            }
            remove
            {
                base.Click -= value;
            }
        }
        
        event System.EventHandler DraviVex.IControl.DoubleClick
        {
            add
            {
                base.DoubleClick += value;
            }
            remove
            {
                base.DoubleClick -= value;
            }
        }
        
        event System.EventHandler DraviVex.IControl.Enter
        {
            add
            {
                base.Enter += value;
            }
            remove
            {
                base.Enter -= value;
            }
        }
        
        event System.EventHandler DraviVex.IControl.Leave
        {
            add
            {
                base.Leave += value;
            }
            remove
            {
                base.Leave -= value;
            }
        }
        
        event System.EventHandler DraviVex.IControl.LostFocus
        {
            add
            {
                base.LostFocus += value;
            }
            remove
            {
                base.LostFocus -= value;
            }
        }
        
        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyDown
        {
            add
            {
                base.KeyDown += value;
            }
            remove
            {
                base.KeyDown -= value;
            }
        }
        
        event System.Windows.Forms.KeyPressEventHandler DraviVex.IControl.KeyPress
        {
            add
            {
                base.KeyPress += value;
            }
            remove
            {
                base.KeyPress -= value;
            }
        }
        
        event System.Windows.Forms.KeyEventHandler DraviVex.IControl.KeyUp
        {
            add
            {
                base.KeyUp += value;
            }
            remove
            {
                base.KeyUp -= value;
            }
        }
        
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseDown
        {
            add
            {
                base.MouseDown += value;
            }
            remove
            {
                base.MouseDown -= value;
            }
        }
        
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseMove
        {
            add
            {
                base.MouseMove += value;
            }
            remove
            {
                base.MouseMove -= value;
            }
        }
        
        event System.Windows.Forms.MouseEventHandler DraviVex.IControl.MouseUp
        {
            add
            {
                base.MouseUp += value;
            }
            remove
            {
                base.MouseUp -= value;
            }
        }

        event System.EventHandler DraviVex.IControl.Resize
        {
            add
            {
                base.Resize += value;
            }
            remove
            {
                base.Resize -= value;
            }
        }

        void DraviVex.IControl.Select()
        {
            base.Select();
        }

        /// <summary>
        /// Runs on a thread-pool thread: waits five seconds, then closes on the UI thread, blocking
        /// until the close is done.
        /// </summary>
        private void CloseWhenIdle()
        {
            System.Threading.Thread.Sleep(5000);
            this.Invoke(new System.Action(this.ForceClose));
        }
        /// <summary>
        /// Clears the hide request before closing; IsClosing is still true from the deferred
        /// attempt, so Form_FormClosing lets this close through without raising the events again.
        /// </summary>
        private void ForceClose()
        {
            this.SetHideRequested(false);
            this.Close();
        }
        
        /// <summary>
        /// Opens the agent in the help panel: an open panel is brought to front and loads the
        /// agent; otherwise a new panel is linked, shown through the objects service with the main
        /// form, loaded and kept hidden.
        /// </summary>
        private void ShowAgent()
        {
            if ((this.FormularioAyudaAsociado != null))
            {
                (this.FormularioAyudaAsociado as RalvoVex.Form).BringToFront();
                (this.FormularioAyudaAsociado as DraviVex.FrmAyuda).CagaAgente();
            }
            else
            {
                DraviVex.FrmAyuda formulario = new DraviVex.FrmAyuda();
                formulario.FormularioPadre = this;
                this.FormularioAyudaAsociado = formulario;
                // The panel is hidden and sent back before FormShow and hidden again after
                // loading, so loading the agent does not leave it on screen.
                formulario.Visible = false;
                formulario.SendToBack();
                this.connection.Obj.FormShow(formulario, this.connection.Sesion.MainForm, false, false, null);
                formulario.CagaAgente();
                formulario.Visible = false;
            }
        }
    }
}
