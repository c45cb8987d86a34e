using System.ComponentModel;
using DraviVex;

namespace RalvoVex
{
    /// <summary>
    /// Control helpers: VB6-style control arrays, where the elements share a name base and end in
    /// "_" and their index ("txtDato_0", "txtDato_3"), the object link a bound control answers to,
    /// typed searches over a control tree and copies of a control.
    /// </summary>
    public static class ExtensionControl
    {
        /// <summary>
        /// The number after the last "_" of the name; -1 when the control is not part of an array.
        /// </summary>
        public static int GetIndex(this Control control)
        {
            int separador = control.Name?.LastIndexOf('_') ?? -1;
            return separador >= 0 && int.TryParse(control.Name.Substring(separador + 1), out int indice) ? indice : -1;
        }

        public static int GetLBound(this Control control)
        {
            List<int> indices = IndicesArray(control);
            return indices.Count == 0 ? -1 : indices.Min();
        }

        public static int GetUBound(this Control control)
        {
            List<int> indices = IndicesArray(control);
            return indices.Count == 0 ? -1 : indices.Max();
        }

        public static int GetCount(this Control control) => IndicesArray(control).Count;

        /// <summary>
        /// Indexes of the loaded elements of the control's array: the controls under the same form
        /// (or top container) whose name has the same base and a numeric index.
        /// </summary>
        private static List<int> IndicesArray(Control control)
        {
            if (control.GetIndex() < 0)
            {
                return new List<int>();
            }
            string nombreBase = control.Name.Substring(0, control.Name.LastIndexOf('_') + 1);
            Control raiz = control;
            while (raiz.Parent != null)
            {
                raiz = raiz.Parent;
            }
            return Descendientes(raiz)
                .Where(c => c.Name.StartsWith(nombreBase, StringComparison.OrdinalIgnoreCase) && c.Name.Length > nombreBase.Length && c.GetIndex() >= 0
                    && c.Name.LastIndexOf('_') == nombreBase.Length - 1)
                .Select(c => c.GetIndex()).Distinct().ToList();
        }

        private static IEnumerable<Control> Descendientes(Control contenedor)
        {
            foreach (Control hijo in contenedor.Controls)
            {
                yield return hijo;
                foreach (Control nieto in Descendientes(hijo))
                {
                    yield return nieto;
                }
            }
        }

        /// <summary>
        /// Every control of type T at any depth under the container.
        /// </summary>
        public static IEnumerable<T> GetControlsOfType<T>(this Control contenedor)
        {
            return Descendientes(contenedor).OfType<T>();
        }

        /// <summary>
        /// The EnlaceObjetos on the control's form that the control is bound to: the one whose name
        /// is the control's ObjOrigen, ignoring case. Null for an unbound control or one off a form.
        /// </summary>
        public static EnlaceObjetos EnlaceObjetosAsociado(this Control control)
        {
            string origen = (control as IControlEnlazable)?.ObjOrigen;
            System.Windows.Forms.Form formulario = control.FindForm();
            if (string.IsNullOrEmpty(origen) || formulario == null)
            {
                return null;
            }
            return formulario.GetControlsOfType<EnlaceObjetos>().FirstOrDefault(e => string.Equals(e.Name, origen, StringComparison.OrdinalIgnoreCase));
        }

        public static Control Clone(this Control control) => control.Clone<Control>();

        /// <summary>
        /// A new control of the same class with the designer-visible, writable properties copied,
        /// except Name; it has no parent until the caller gives it one.
        /// </summary>
        public static T Clone<T>(this Control control) where T : Control
        {
            T copia = (T)Activator.CreateInstance(control.GetType());
            foreach (PropertyDescriptor propiedad in TypeDescriptor.GetProperties(control))
            {
                if (!propiedad.IsReadOnly && propiedad.Name != nameof(Control.Name) && propiedad.SerializationVisibility == DesignerSerializationVisibility.Visible
                    && propiedad.ShouldSerializeValue(control))
                {
                    propiedad.SetValue(copia, propiedad.GetValue(control));
                }
            }
            return copia;
        }

        /// <summary>
        /// The visibility a copy of the control takes: its Visible. Windows Forms does not expose a
        /// control's own visible flag, so under a hidden parent this answers false.
        /// </summary>
        public static bool InnerVisibility(this Control control)
        {
            return control.Visible;
        }
    }
}
