/*
 * Provides a DevExpress vertical grid that shows editable properties grouped under category rows,
 * and the row types that fill it. CntPropertyGrid keeps a keyed list of category rows, and
 * CntPropertyGridItemCat and CntPropertyGridItemEd each keep their own list of child rows.
 * AddChildItem maps a PropertyItemType to an editor row subclass and adds the new row both to that
 * list and to the grid's ChildRows. Each cell edit raises the grid's ValueChanged event. The grid
 * also exposes plain Control members through the IControl interface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using A;
using aou;
using DraviVex;
using TorvoDex;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;


namespace RalvoVex {
    /// <summary>
    /// No es el control original VB6 - DevExpress ya lo tiene, y te permite añadir controles dentro del grid
    /// </summary>
    [Designer(typeof(ParentDesigner))]
    public class CntPropertyGrid : VGridControl,ICntPropertyGrid,IControl
    {
        /// <summary>
        /// These three services are read from GalmeTix.Current in the constructor and stay null
        /// when it has no current value.
        /// </summary>
        protected IConexion pCn;//conexion
        protected ITracer pTr;//tracer
        protected IObjetos pObj;//objetos
        /// <summary>
        /// Holds the category most recently created by AddCategory.
        /// </summary>
        protected CntPropertyGridItemCat pItem;
        /// <summary>
        /// The top-level category list. Its order is the order in which AddCategory rebuilds the
        /// grid's rows.
        /// </summary>
        protected CntPropertyGridItems pCategorias = new CntPropertyGridItems(true);
        private PropertySort pPropertySort;
        /// <summary>
        /// The backing delegate for ValueChanged. It is null while no handler is attached.
        /// </summary>
        private ICntPropertyGrid.CntPropertyGridValueChangeEventHandler CntPropertyGridValueChangeEvent;
        private IContainer components;

        /// <summary>
        /// The services are resolved before InitializeComponent runs. When GalmeTix.Current is
        /// null, the control is still built, but without services.
        /// </summary>
        public CntPropertyGrid() {
            var s = GalmeTix.Current;
            if (s != null) {
                pCn = s.GetService<IConexion>();
                pTr = s.GetService<ITracer>();
                pObj = s.GetService<IObjetos>();
            }

            InitializeComponent();
        }


        /// <summary>
        /// Fits the column widths again after each resize, so the row headers and values keep
        /// matching the new width.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            AjustaAnchoFilas();
        }
        /// <summary>
        /// Para poder hacer de "value changed" del control entre otras...
        /// </summary>
        protected override void OnCellValueChanged(RowProperties props, int recordIndex, object value) {
            // The base handler runs first, so the edited value is already stored when ValueChanged
            // handlers read it. This happens for every cell edit.
            base.OnCellValueChanged(props, recordIndex, value);
            LanzaEventoValueChanged();
        }
        /// <summary>
        /// The event arguments carry null, so handlers are not told which row changed and must read
        /// the values themselves. The null-conditional Invoke reads the delegate once, so a handler
        /// removed on another thread cannot leave a null call.
        /// </summary>
        public void LanzaEventoValueChanged() {
            CntPropertyGridValueChangedEventArgs x = new CntPropertyGridValueChangedEventArgs(null);
            CntPropertyGridValueChangeEvent?.Invoke(this, x);
        }
        /// <summary>
        /// Just runs the grid's BestFit.
        /// </summary>
        public void AjustaAnchoFilas() {
            this.BestFit();
        }
        /// <summary>
        /// Returns the same list that AddCategory fills, so items added through it bypass the row
        /// rebuild in AddCategory.
        /// </summary>
        public IPropertyGridItems Categories { get { return pCategorias; } }
        public PropertySort PropertySort {
            get { return pPropertySort; }
            set { pPropertySort = value; }
        }
        /// <summary>
        /// The cast needs Tag to be a string or null; any other object throws InvalidCastException.
        /// </summary>
        string IControl.Tag { get => (string)Tag; set => Tag = value; }

        /// <summary>
        /// Adding and removing handlers uses a compare-and-swap loop instead of a lock, so
        /// concurrent subscribers do not lose each other's changes.
        /// </summary>
        public event ICntPropertyGrid.CntPropertyGridValueChangeEventHandler ValueChanged {
            add {
                var combinedEventHandler = CntPropertyGridValueChangeEvent;
                ICntPropertyGrid.CntPropertyGridValueChangeEventHandler newEventHandler;
                do {
                    newEventHandler = combinedEventHandler;
                    ICntPropertyGrid.CntPropertyGridValueChangeEventHandler updatedEventHandler = (ICntPropertyGrid.CntPropertyGridValueChangeEventHandler)Delegate.Combine(newEventHandler, value);
                    // Swaps in the combined delegate only if the field still holds the value read
                    // at the start of this pass. Otherwise the loop runs again with the newer
                    // delegate.
                    combinedEventHandler = Interlocked.CompareExchange(ref CntPropertyGridValueChangeEvent, updatedEventHandler, newEventHandler);
                }
                while (combinedEventHandler != newEventHandler);
            }
            remove {
                var combinedEventHandler = CntPropertyGridValueChangeEvent;
                ICntPropertyGrid.CntPropertyGridValueChangeEventHandler newEventHandler;
                do {
                    newEventHandler = combinedEventHandler;
                    // Same retry loop as in add. Delegate.Remove returns null when the last
                    // handler is removed, which leaves the field empty again.
                    ICntPropertyGrid.CntPropertyGridValueChangeEventHandler updatedEventHandler = (ICntPropertyGrid.CntPropertyGridValueChangeEventHandler)Delegate.Remove(newEventHandler, value);
                    combinedEventHandler = Interlocked.CompareExchange(ref CntPropertyGridValueChangeEvent, updatedEventHandler, newEventHandler);
                }
                while (combinedEventHandler != newEventHandler);
            }
        }

        /// <summary>
        /// Adds the category under its title as the key, then rebuilds all top-level rows from the
        /// list. With categories "A" and "B" already present, adding "C" clears the rows and
        /// re-adds A, B and C in that order.
        /// </summary>
        public IPropertyGridItem AddCategory(string title) {
            pItem = new CntPropertyGridItemCat(title);
            (pCategorias as IPropertyGridItems).Add(pItem, title);

            // The clear is needed so that existing categories are not added to Rows a second time
            // during the rebuild.
            this.Rows.Clear();
            foreach (CntPropertyGridItemCat item in pCategorias) {
                this.Rows.Add(item);
            }
            this.BestFit();
            return pItem;
        }

        /// <summary>
        /// Searches only one level deep: every editor row directly under every category. A row
        /// counts as a match if its value, tag or caption matches, and the first match in category
        /// order is returned.
        /// </summary>
        public IPropertyGridItem FindItem(Valor captionOrId) {
            foreach (CntPropertyGridItemCat item in pCategorias) {
                foreach (CntPropertyGridItemEd item2 in (CntPropertyGridItems)item.Childs) {
                    if (item2.Value == captionOrId || item2.Tag == captionOrId || item2.Properties.Caption == captionOrId) {
                        return item2;
                    }
                }
            }
            // Null means that no child row of any category matched.
            return null;
        }

        /// <summary>
        /// Standard dispose pattern: owned components are released only on an explicit Dispose,
        /// then the grid disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);

        }
        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            Name = aou.atu.aAO();
            TabIndex = 0;

            LookAndFeel.UseDefaultLookAndFeel = false;
            LayoutStyle = LayoutViewStyle.SingleRecordView;
            SuspendLayout();
            ResumeLayout(false);
        }
        #endregion

        #region INTERFAZ IControl
        /// <summary>
        /// The IControl members below are explicit interface implementations that forward to the
        /// inherited Control members. Callers that hold only an IControl get the same behaviour as
        /// the Control itself.
        /// </summary>
        int IControl.Left { get { return base.Left; } set { base.Left = value; } }
        string IControl.Name { get { return (base.Name); } }
        int IControl.Top {
            get { return base.Top; }
            set { base.Top = value; }
        }
        int IControl.Width {
            get { return base.Width; }
            set { base.Width = value; }
        }
        int IControl.Height {
            get { return base.Height; }
            set { base.Height = value; }
        }

        /// <summary>
        /// When the width and height are omitted, 0 is passed on to Control.SetBounds, which sets
        /// both sizes to zero.
        /// </summary>
        void IControl.SetBounds(int x, int y, int width = 0, int height = 0) {
            base.SetBounds(x, y, width, height);
        }
        bool IControl.Enabled {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        bool IControl.Visible {
            get { return base.Visible; }
            set { base.Visible = value; }
        }

        int IControl.TabIndex {
            get { return TabIndex; }
            set { TabIndex = value; }
        }

        bool IControl.TabStop {
            get { return TabStop; }
            set { TabStop = value; }
        }

        System.Windows.Forms.Control IControl.Parent {
            get { return Parent; }
            set { Parent = value; }
        }

        System.Windows.Forms.Form IControl.FindForm() {
            return FindForm();
        }

        void IControl.BringToFront() {
            BringToFront();
        }

        void IControl.SendToBack() {
            SendToBack();
        }

        /// <summary>
        /// Each IControl event forwards add and remove to the matching Control event, so a handler
        /// attached either way sees the same events.
        /// </summary>
        event EventHandler IControl.Click {
            add {
                base.Click += value;
            }
            remove {
                base.Click -= value;
            }
        }

        event EventHandler IControl.DoubleClick {
            add {
                base.DoubleClick += value;
            }
            remove {
                base.DoubleClick -= value;
            }
        }

        event EventHandler IControl.Enter {
            add {
                base.Enter += value;
            }
            remove {
                base.Enter -= value;
            }
        }

        event EventHandler IControl.Leave {
            add {
                base.Leave += value;
            }
            remove {
                base.Leave -= value;
            }
        }

        event EventHandler IControl.LostFocus {
            add {
                base.LostFocus += value;
            }
            remove {
                base.LostFocus -= value;
            }
        }

        event KeyEventHandler IControl.KeyDown {
            add {
                base.KeyDown += value;
            }
            remove {
                base.KeyDown -= value;
            }
        }
        event KeyPressEventHandler IControl.KeyPress {
            add {
                base.KeyPress += value;
            }
            remove {
                base.KeyPress -= value;
            }
        }
        event KeyEventHandler IControl.KeyUp {
            add {
                base.KeyUp += value;
            }
            remove {
                base.KeyUp -= value;
            }
        }

        event MouseEventHandler IControl.MouseDown {
            add {
                base.MouseDown += value;
            }
            remove {
                base.MouseDown -= value;
            }
        }

        event MouseEventHandler IControl.MouseMove {
            add {
                base.MouseMove += value;
            }
            remove {
                base.MouseMove -= value;
            }
        }

        event MouseEventHandler IControl.MouseUp {
            add {
                base.MouseUp += value;
            }
            remove {
                base.MouseUp -= value;
            }
        }

        event EventHandler IControl.Resize {
            add {
                base.Resize += value;
            }
            remove {
                base.Resize -= value;
            }
        }

        void IControl.Select() {
            base.Select();
        }
        #endregion

    }

    //----------------------------- GRIDITEMS-------------------------------

    public class CntPropertyGridItems : VB6Collection<IPropertyGridItem>, IPropertyGridItems {
        private bool pCatType;

        /// <summary>
        /// CatType is true for the grid's top-level category list and false for the child lists
        /// inside rows. It is only stored here.
        /// </summary>
        public CntPropertyGridItems(bool categoria) {
            this.CatType = categoria;
        }

        /// <summary>
        /// Hides the base indexer to return the interface type. Valor lets the lookup take either a
        /// key or an index.
        /// </summary>
        new public IPropertyGridItem this[Valor keyOrIndex] {
            get { return base[keyOrIndex]; }
            set { base[keyOrIndex] = value; }
        }
        public bool CatType { get => pCatType; set => pCatType = value; }
        public int Count { get => base.Count; }
        public List<string> Keys { get => base.Keys; }
        public List<IPropertyGridItem> Values { get => base.Values; }

        public void Add(IPropertyGridItem item) {
            base.Add(item);
        }
        public void Add(IPropertyGridItem item, string key) {
            base.Add(item, key);
        }
        public void Add(IPropertyGridItem item, string key, string before) {
            base.Add(item, key, before);
        }
        new public void Clear() {
            base.Clear();
        }
        public bool Contains(IPropertyGridItem element) {
            return base.Contains(element);
        }
        public bool ContainsKey(string key) {
            return base.ContainsKey(key);
        }

        /// <summary>
        /// The generic and non-generic enumerators both walk the base collection, so foreach sees
        /// the same order either way.
        /// </summary>
        new public IEnumerator<IPropertyGridItem> GetEnumerator() {
            return base.GetEnumerator();
        }
        public void Remove(Valor keyOrIndex) {
            base.Remove(keyOrIndex);
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
    }


    /// <summary>
    /// A category header row. It is not editable itself; AddChildItem creates editor rows beneath
    /// it.
    /// </summary>
    public class CntPropertyGridItemCat : CategoryRow, IPropertyGridItem {
        private string pDesc;
        private string pDefault;
        private string pMask;
        private PropertyItemType pType;
        private IPropertyGridItemConstraints pStrings;
        /// <summary>
        /// The logical child list. FindItem searches this list, while ChildRows holds the rows that
        /// are actually drawn.
        /// </summary>
        protected CntPropertyGridItems pGridItems = new CntPropertyGridItems(false);
        /// <summary>
        /// A temporary CategoryRow built from the title supplies the Name and Caption that are
        /// copied onto this row.
        /// </summary>
        public CntPropertyGridItemCat(string title) {
            CategoryRow x = new CategoryRow(title);
            this.Name = x.Name;
            this.Properties.Caption = x.Properties.Caption;
            this.DefaultValue = aou.atu.c();
        }
        #region IPropertyGridItem Members
        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public IPropertyGridItems Childs { get { return (pGridItems); } }

        public string Description {
            get {
                return (pDesc);
            }
            set {
                pDesc = value;
            }
        }
        public Object Tag {
            get { return (base.Tag); }
            set { base.Tag = value; }
        }

        public string DefaultValue {
            get {
                return (pDefault);
            }
            set {
                pDefault = value;
            }
        }
        /// <summary>
        /// Each read wraps the current cell value in a new Valor. The setter unwraps the given
        /// Valor with ToObject.
        /// </summary>
        public Valor Value {
            get {
                return new Valor(this.Properties.Value);
            }
            set {
                this.Properties.Value = value.ToObject();
            }
        }
        /// <summary>
        /// (No separate comment; the existing one above the getter already covers the unset case.)
        /// </summary>
        public bool ReadOnly {
            get {
                // A ReadOnly that has never been set reads as false.
                return this.Properties.ReadOnly.GetValueOrDefault();
            }
            set {
                this.Properties.ReadOnly = value;
            }
        }
        public bool Expanded {
            get {
                return base.Expanded;
            }
            set {
                base.Expanded = value;
            }
        }

        /// <summary>
        /// True only while this row is the grid's focused row.
        /// </summary>
        public bool Selected {
            get {
                if (this == base.Grid.FocusedRow) {
                    return true;
                }
                return false;
            }
            // Setting false clears the grid's focus completely, even when a different row held it.
            set {
                if (value == true)
                    base.Grid.FocusedRow = this;
                else
                    base.Grid.FocusedRow = null;
            }
        }

        /// <summary>
        /// The inverse of Visible.
        /// </summary>
        public bool Hidden {
            get {
                return (!base.Visible);
            }
            set {
                base.Visible = !value;
            }

        }
        public string MaskedText {
            get {
                return (pMask);
            }
            set {
                pMask = value;
            }
        }
        public PropertyItemType Type {
            get {
                return (pType);
            }
            set {
                pType = value;
            }
        }

        public IPropertyGridItemConstraints Constraints {
            get {
                return (pStrings);
            }
        }


        /// <summary>
        /// Creates an editor row of the subclass that matches type and attaches it to both
        /// pGridItems and ChildRows. Both steps are needed: without the first, FindItem cannot find
        /// the row; without the second, it is not shown.
        /// </summary>
        public IPropertyGridItem AddChildItem(PropertyItemType type, string title, Valor value) {
            CntPropertyGridItemEd item = null;

            switch (type) {
                case PropertyItemType.PropertyItemBool:
                    item = new CntPropertyGridItemEdBool(title, value);
                    break;
                case PropertyItemType.PropertyItemString:
                    item = new CntPropertyGridItemEdString(title, value);
                    break;
                case PropertyItemType.PropertyItemEnum:
                    item = new CntPropertyGridItemEdEnum(title, value);
                    break;
                case PropertyItemType.PropertyItemPicture:
                    item = new CntPropertyGridItemEdPicture(title, value);
                    break;
                case PropertyItemType.PropertyItemColor:
                    item = new CntPropertyGridItemEdColor(title, value);
                    break;
                case PropertyItemType.PropertyItemDate:
                    item = new CntPropertyGridItemEdDate(title, value);
                    break;
                case PropertyItemType.PropertyItemDouble:
                    item = new CntPropertyGridItemEdDouble(title, value);
                    break;
                case PropertyItemType.PropertyItemOption:
                    item = new CntPropertyGridItemEdOption(title, value);
                    break;
                case PropertyItemType.PropertyItemCategory:
                    // A category requested as a child is returned on its own and is added neither
                    // to pGridItems nor to ChildRows.
                    return new CntPropertyGridItemCat(title); //no categories to categories - interface
                case PropertyItemType.PropertyItemEnumFlags:
                    item = new CntPropertyGridItemEdEnumFlags(title, value);
                    break;
                case PropertyItemType.PropertyItemFont:
                    item = new CntPropertyGridItemEdFont(title, value);
                    break;
                case PropertyItemType.PropertyItemMultilineString:
                    item = new CntPropertyGridItemEdMultiline(title, value);
                    break;
                case PropertyItemType.PropertyItemNumber:
                    item = new CntPropertyGridItemEdNumeric(title, value);
                    break;
            }

            // Items are added without a key, so only index or value lookups reach them in this
            // list.
            pGridItems.Add(item);
            this.ChildRows.Add(item); //Add row!
            return (item);
        }
        #endregion
    }


    /// <summary>
    /// The base for all value rows. It stores the caption, value and default value, and creates the
    /// constraint list that MaskedText and the option editor read.
    /// </summary>
    public class CntPropertyGridItemEd : EditorRow, IPropertyGridItem {
        private string pDesc;
        private string pDefault;
        private PropertyItemType pType;
        private IPropertyGridItemConstraints pStrings;

        protected CntPropertyGridItems pGridItems = new CntPropertyGridItems(false);//Inicializar para que no sea null
        /// <summary>
        /// Value is set here before any subclass constructor runs, so subclasses can already read
        /// Value when they set their NullText.
        /// </summary>
        public CntPropertyGridItemEd(string title, Valor value) {
            EditorRow x = new EditorRow(title);
            this.Name = title;
            this.Value = value;
            this.Properties.Caption = title;
            // The default is taken from the starting value through Valor's string conversion.
            this.DefaultValue = (string)value;
            // The constraint list is created in the constructor, so Constraints is never null for
            // editor rows.
            pStrings = new CntPropertyGridItemConstraints(this);
        }
        #region IPropertyGridItem Members

        public IPropertyGridItems Childs { get { return (pGridItems); } }
        public string Description {
            get {
                return (pDesc);
            }
            set {
                pDesc = value;
            }
        }
        public string DefaultValue {
            get {
                return (pDefault);
            }
            set {
                pDefault = value;
            }
        }
        /// <summary>
        /// Unlike the category row, a null Valor is accepted here and stored as a null cell value.
        /// </summary>
        public Valor Value {
            get {
                return new Valor(this.Properties.Value);
            }
            set {
                this.Properties.Value = value?.ToObject();
            }
        }
        public bool ReadOnly {
            get {
                return this.Properties.ReadOnly.GetValueOrDefault();
            }
            set {
                this.Properties.ReadOnly = value;
            }
        }
        public bool Selected {
            get {
                if (this == base.Grid.FocusedRow) {
                    return true;
                }
                return false;
            }
            set {
                if (value == true)
                    base.Grid.FocusedRow = this;
                else
                    base.Grid.FocusedRow = null;
            }
        }
        public bool Hidden {
            get {
                return (!base.Visible);
            }
            set {
                base.Visible = !value;
            }
        }
        /// <summary>
        /// Turns a numeric value into its constraint caption. For example, a value of "2" with
        /// constraints whose Data is 1 → "A" and 2 → "B" returns "B". It returns the default text
        /// when there are no constraints, when the value is not an integer, or when no constraint
        /// has that Data.
        /// </summary>
        public string MaskedText {
            get {
                if (this.Constraints.Count > 0) {
                    int x;
                    if (int.TryParse(this.Properties.Value?.ToString(), out x)) {
                        // When no constraint has that Data, the default text below is returned.
                        var match = Constraints.FirstOrDefault(c => c.Data == x);
                        if (match != null) {
                            return (match.Caption);
                        }
                    }
                }
                return (aou.atu.c());
            }
            // Renames the caption of the constraint that matches the current value. The cell value
            // itself stays the same, and nothing changes when there is no match.
            set {//valor debe ser un ID!
                if (Constraints.Count > 0) {
                    int x;
                    if (int.TryParse(Properties.Value?.ToString(), out x)) {
                        var match = Constraints.FirstOrDefault(c => c.Data == x);
                        if (match != null) {
                            match.Caption = value;
                        }
                    }
                }
            }
        }
        public PropertyItemType Type {
            get {
                return (pType);
            }
            set {
                pType = value;
            }
        }

        public IPropertyGridItemConstraints Constraints {
            get {
                return (pStrings);
            }
        }


        /// <summary>
        /// The same type-to-editor mapping as in the category row. The value may be omitted here,
        /// in which case it is passed on to the editor as null.
        /// </summary>
        public IPropertyGridItem AddChildItem(PropertyItemType type, string title, Valor value = null) {
            CntPropertyGridItemEd item = null;

            switch (type) {
                case PropertyItemType.PropertyItemBool:
                    item = new CntPropertyGridItemEdBool(title, value);
                    break;
                case PropertyItemType.PropertyItemString:
                    item = new CntPropertyGridItemEdString(title, value);
                    break;
                case PropertyItemType.PropertyItemEnum:
                    item = new CntPropertyGridItemEdEnum(title, value);
                    break;
                case PropertyItemType.PropertyItemPicture:
                    item = new CntPropertyGridItemEdPicture(title, value);
                    break;
                case PropertyItemType.PropertyItemColor:
                    item = new CntPropertyGridItemEdColor(title, value);
                    break;
                case PropertyItemType.PropertyItemDate:
                    item = new CntPropertyGridItemEdDate(title, value);
                    break;
                case PropertyItemType.PropertyItemDouble:
                    item = new CntPropertyGridItemEdDouble(title, value);
                    break;
                case PropertyItemType.PropertyItemOption:
                    item = new CntPropertyGridItemEdOption(title, value);
                    break;
                case PropertyItemType.PropertyItemCategory:
                    return new CntPropertyGridItemCat(title); //no categories to categories - interface
                case PropertyItemType.PropertyItemEnumFlags:
                    item = new CntPropertyGridItemEdEnumFlags(title, value);
                    break;
                case PropertyItemType.PropertyItemFont:
                    item = new CntPropertyGridItemEdFont(title, value);
                    break;
                case PropertyItemType.PropertyItemMultilineString:
                    item = new CntPropertyGridItemEdMultiline(title, value);
                    break;
                case PropertyItemType.PropertyItemNumber:
                    item = new CntPropertyGridItemEdNumeric(title, value);
                    break;
            }

            pGridItems.Add(item);
            this.ChildRows.Add(item); //Add row!
            return (item);
        }
        /// <summary>
        /// Forwards to the row's own Tag, so any object can be stored.
        /// </summary>
        object IPropertyGridItem.Tag {
            get => base.Tag; set => base.Tag = value;
        }
        #endregion
    }


    /// <summary>
    /// A row for true/false values, edited with a check box whose text caption is removed so that
    /// only the glyph shows, aligned to the near side.
    /// </summary>
    public class CntPropertyGridItemEdBool : CntPropertyGridItemEd, IPropertyGridItemBool {
        protected RepositoryItemCheckEdit riCheckEdit = new RepositoryItemCheckEdit();
        public CntPropertyGridItemEdBool(string title, Valor value)
            : base(title, value) {
            riCheckEdit.GlyphAlignment = HorzAlignment.Near;
            riCheckEdit.Caption = null;
            this.Properties.RowEdit = riCheckEdit;
            // Value already holds the starting value from the base constructor, so its text is
            // what the editor shows for a null cell.
            riCheckEdit.NullText = (string)Value;
            this.Type = PropertyItemType.PropertyItemBool;
        }

        #region IPropertyGridItemBool Members
        /// <summary>
        /// True only for the Custom style; any other style reads as false. Setting false always
        /// selects SvgCheckBox1.
        /// </summary>
        public bool CheckBoxStyle {
            get {
                return riCheckEdit.CheckBoxOptions.Style == DevExpress.XtraEditors.Controls.CheckBoxStyle.Custom;
            }
            set {
                if (value == true)
                    riCheckEdit.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.Custom;
                else
                    riCheckEdit.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgCheckBox1;
            }
        }
        //TAG
        string IPropertyGridItemBool.Tag {
            // The cast needs Tag to be a string or null.
            get => (string)base.Tag; set => base.Tag = value;
        }
        #endregion
    }

}
