/*
 * Wraps a late-bound COM automation object kept in one static dynamic field that every instance
 * shares, and exposes its documents, templates, active document, window state and visibility
 * through wrapper types, plus Activate and macro runs. The public constructor reuses the shared
 * object if it still answers a property read and otherwise creates a new one; the internal
 * constructor replaces the shared object for all instances.
 */
using DraviVex;
using Renravia.Word;
using Renravia.WordInterop.Classes;
using System;

namespace DraviVex.Interop
{
    class WordApplication : Renravia.Word.IWordApplication
    {
        /// <summary>
        /// Static, so any constructor that assigns it changes the object behind every existing
        /// wrapper.
        /// </summary>
        protected static dynamic application;

        public WordApplication()
        {
            try
            {
                if (application != null)
                {
                    // Reading a property probes whether the held COM object still responds; any
                    // exception marks it stale so it is recreated below.
                    bool visible = application.Visible;
                }
            }
            catch (Exception)
            {
                application = null;
            }
            if ((((application)) == null))
            {
                // Passing true makes GetTypeFromProgID throw if the ProgID from Runtime.AxUkv is
                // not registered.
                application = Activator.CreateInstance(Type.GetTypeFromProgID(Runtime.AxUkv("8146"), true));
            }
        }

        internal WordApplication(object wordApplication)
        {
            application = wordApplication;
        }

        public Renravia.Word.IWordDocuments Documents
        {
            get
            {
                return ((new WordDocuments(((application)).Documents)));
            }
        }

        public Renravia.Word.IWordTemplates Templates
        {
            get
            {
                return ((new WordTemplates(((application)).Templates)));
            }
        }

        public Renravia.Word.IWordDocument ActiveDocument
        {
            get
            {
                return ((new WordDocument(((application)).Activedocument)));
            }
        }

        public Renravia.Word.IWordApplication ActiveWindow
        {
            get
            {
                // Wraps the same application object again through the internal constructor, which
                // reassigns the static field to its current value.
                return ((new WordApplication(((application)))));
            }
        }

        public Renravia.Word.WdWindowState WindowState
        {
            get
            {
                return ((Renravia.Word.WdWindowState)(int)((application)).WindowState);
            }
            set
            {
                application.WindowState = value;
            }
        }

        public bool Visible
        {
            get
            {
                return ((((application)).Visible));
            }
            set
            {
                application.Visible = value;
            }
        }

        public void Activate()
        {
            application.Activate();
        }

        public Valor Run(string macro, object arg1 = null)
        {
            try
            {
                // A null arg1 selects the one-argument Run, so a null can never be passed as a
                // macro argument.
                if (((arg1) == null))
                {
                    return ((new Valor(((application)).Run(((macro))))));
                }
                return ((new Valor(((application)).Run(((macro)), ((arg1))))));
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                // Only COMException is caught: it is recorded and ValorEmpty.Value is returned,
                // while other exceptions propagate.
                DraviVex.VBA.Information.SetLastError(exception);
            }
            return ((ValorEmpty.Value));
        }
    }
}
