using DraviVex;
using WelveRia;
using TorvoDex;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalvoVex
{
    /// <summary>
    /// Interfaz que define el comportamiento de un CntGridUsuario.
    /// </summary>
    public interface ICntGridUsuario : IControl, IControlResizable, IControlScriptable, IControlArray, IControlFont
    {
        #region Propiedades expuestas de la grid

        /// <summary>
        /// Alias de la tabla en la consulta sql de la grid.
        /// </summary>
        string Alias { get; set; }


        /// <summary>
        /// Título de la grid.
        /// </summary>
        string Text { get; set; }


        /// <summary>
        /// Estilo de divisor de columna
        /// </summary>
        DividerStyleConstants ColDivider { get; set; }


        /// <summary>
        /// Estilo de divisor de fila.
        /// </summary>
        DividerStyleConstants RowDivider { get; set; }


        /// <summary>
        /// Número de fila dada alguna coordenada Y.
        /// </summary>
        /// <param name="Y"></param>
        /// <returns></returns>
        int RowContaining(decimal Y);


        /// <summary>
        /// Columnna que contiene la coordenada X.
        /// </summary>
        int ColContaining(decimal X);


        /// <summary>
        /// Visualizar u ocultar la cabecera de la grid.
        /// </summary>
        bool ColumnHeaders { get; set; }


        /// <summary>
        /// Extiende la última columna de la grid hasta el final de la grilla.
        /// </summary>
        bool ExtendRightColumn { get; set; }


        /// <summary>
        /// Alto de cada fila.
        /// </summary>
        int RowHeight { get; set; }


        /// <summary>
        /// El valor de la propiedad puede ser usado para determinar si se mostrarán consejos de ayuda en las celdas.
        /// </summary>
        ECellTipPresentationConstants CellTips { get; set; }


        /// <summary>
        /// From de la consulta sql de la grid.
        /// </summary>
        string From { get; set; }


        /// <summary>
        /// Tabla que hace de objeto de la grid.
        /// </summary>
        string TablaObjeto { get; set; }


        /// <summary>
        /// Refrescar automáticamente la grid al establecer el where.
        /// </summary>
        bool Refresca { get; set; }


        /// <summary>
        /// Where de la consulta sql de la grid.
        /// </summary>
        /// <remarks>Para usar consultas parametrizadas con el valor del where usar <see cref="SetWhereParams(string, Valor[])"/>.</remarks>
        string Where
        {
            // Reading the raw Where is still allowed; only setting it is marked obsolete.
            get;
            // Setting this embeds the values directly in the SQL text; SetWhereParams keeps them
            // apart as parameters.
            [Obsolete("Usar en su lugar el metodo SetWhereParams para poder utilizar consultas parametrizadas")] 
            set;
        }

        /// <summary>
        /// Establece el Where de la consulta SQL de la grid y los parámetros de la consulta. Los parámetros serán procesados 
        /// atendiendo al orden en que han sido introducidos en el Where
        /// </summary>
        /// <param name="where"></param>
        /// <param name="parametros"></param>
        void SetWhereParams(string where, Valor[] parametros);

        /// <summary>
        /// Devuelve el Where de la grid parametrizado.
        /// </summary>
        string WhereParametrizado { get; }

        /// <summary>
        /// Obtiene los parámetros o valores del Where de la grid.
        /// </summary>
        Valor[] SqlParams { get; }

        /// <summary>
        /// Obtiene la SQL de la grid parametrizada de la forma "SELECT ... WHERE camporeferencia = @parametro"
        /// </summary>
        string SqlSelectParametrizado { get; }

        /// <summary>
        /// Indica que los estilos de las celdas deben primar sobre los del foco. Por defecto está a false.
        /// </summary>
        bool PrevaleceEstiloSobreFoco { get; set; }

        /// <summary>
        /// Indica si ha sido cargada la grid.
        /// </summary>
        bool Preparada { get; }


        /// <summary>
        /// Registro actual de la grid.
        /// </summary>
        Valor Bookmark { get; set; }


        /// <summary>
        /// Array de la grid, si existe.
        /// </summary>
        IXArrayDB Array { get; set; }


        /// <summary>
        /// Indica si se han modificado los datos de la grid.
        /// </summary>
        bool DataChanged { get; set; }


        /// <summary>
        /// Indica si se imprime o no la explicación.
        /// </summary>
        bool ImprimirExp { get; set; }


        /// <summary>
        /// Indica si se infcluye o no el menú de imprimir.
        /// </summary>
        bool MenuImprimir { get; set; }


        /// <summary>
        /// Campo de la grid que se utiliza para detectar si se está introducidendo una nueva fila.
        /// Por defecto toma este valor del estado de la grid, añadiendo _new al final.
        /// </summary>
        /// <remarks>Si la tabla objeto está vacía devuelve una cadena vacía</remarks>
        string CampoNuevaFila { get; set; }


        /// <summary>
        /// Indica si se permite añadir objetos desde la grid.
        /// </summary>
        bool Agregar { get; set; }


        /// <summary>
        /// Indica si se permite editar los objetos de la grid.
        /// </summary>
        bool Editar { get; set; }


        /// <summary>
        /// Indica si se permite eliminar los objetos de la grid.
        /// </summary>
        bool Eliminar { get; set; }


        /// <summary>
        /// Indica si la grid utiliza carga de objetos.
        /// </summary>
        bool CargaObjetos { get; set; }


        /// <summary>
        /// Indica si se desea editar los objetos de la grid en una nueva ventana.
        /// </summary>
        bool EditarPorObjeto { get; set; }


        /// <summary>
        /// Indica si se deben usar los datos de la objetos de la grid y las vistas asociadas a éstos.
        /// </summary>
        bool EditarPorObjetoYVista { get; set; }


        /// <summary>
        /// Trata el contenido de la grid como un array de datos, permitiendo copiar, cortar, y pegar por columnas.
        /// </summary>
        /// <remarks>Activa un modo especial que permite introducir puntos en los decimales como carctere separador
        /// en lugar de comas, de modo que funcione mejor con datos de EXCEL.
        /// Recomendable que solo esté activada en grids complejas, como por ejemplo la grid de Planificación, 
        /// por lo que es necesario establecer <see cref="Array"/> manualmente.
        /// </remarks>
        bool SoloArray { get; set; }


        /// <summary>
        /// Solo array de la grid.
        /// </summary>
        IXArrayDB ArrayDb { get; set; }


        /// <summary>
        /// Indica si se permite configurar la grid, añadiendo el menú para configurar la grid.
        /// </summary>
        bool Configurable { get; set; }


        /// <summary>
        /// Permite filtrar los registros a mostrar por la grid.
        /// </summary>
        bool ShowFilterMenu { get; set; }


        /// <summary>
        /// Filtro de la grid.
        /// </summary>
        string UserFilter { get; }


        /// <summary>
        /// Colección a la que están asociados los objetos de la grid.
        /// </summary>
        IColecciones Coleccion { get; set; }


        /// <summary>
        /// Mensaje a mostrar como ayuda cuando se sitúa el cursos sobre la grid.
        /// </summary>
        string ToolTipText { get; set; }

        #endregion

        #region Métodos y funciones

        /// <summary>
        /// Limpia la grid y su array por defecto, si existe.
        /// </summary>
        /// <param name="aRebindOrden">Indica si se desea vincular los datos de la grid.</param>
        void GridClear(bool aRebindOrden = true);


        /// <summary>
        /// Añade la columna descriptiva del objeto de la grid a mostrar en la grid.
        /// </summary>
        /// <param name="aCampo"></param>
        /// <param name="aAncho"></param>
        /// <param name="aDesc"></param>
        void AgregaDescripcionObjeto(string aCampo, int aAncho, string aDesc);

        /// <summary>
        /// Limpia la grid.
        /// </summary>
        void LimpiaGrid();

        /// <summary>
        /// Elimina la columna indicada de la grid.
        /// </summary>
        /// <param name="aCampo"></param>
        void EliminaColumna(string aCampo);


        /// <summary>
        /// Añade una nueva columna a la grid.
        /// </summary>
        /// <param name="aCampo"></param>
        /// <param name="aAncho"></param>
        /// <param name="aDesc"></param>
        /// <param name="aLocked"></param>
        /// <param name="aCombo"></param>
        /// <param name="aRowRefreshCombo"></param>
        /// <param name="aFormat"></param>
        /// <param name="aTotal"></param>
        /// <param name="aValores"></param>
        /// <param name="aEsResourceId"></param>
        /// <param name="aValorFiltro"></param>
        /// <param name="aObligado"></param>
        /// <param name="comboParams">Parámetros a añadir en la consulta SQL preconfigurada del combo.</param>
        /// <param name="valueItemsParams">Parámetros a añadir en la consulta SQL preconfigurada del list de valores.</param>
        /// <returns></returns>
        bool AgregaColumna(string aCampo, int aAncho, string aDesc, bool aLocked = false, string aCombo = "",
            bool aRowRefreshCombo = false, string aFormat = "", bool aTotal = false, string aValores = "",
            bool aEsResourceId = false, Valor aValorFiltro = null, bool aObligado = false, Valor[] comboParams = null, Valor[] valueItemsParams = null);


        /// <summary>
        /// Actualiza la grid.
        /// </summary>
        /// <returns></returns>
        bool Update();


        /// <summary>
        /// Indica si algún campo de la grid está en edición.
        /// </summary>
        bool EditActive { get; set; }


        /// <summary>
        /// Total de la columna indicada.
        /// </summary>
        /// <param name="aCampo"></param>
        /// <returns></returns>
        decimal Total(string aCampo);


        /// <summary>
        /// Sumatorio de la columna indicada.
        /// </summary>
        /// <param name="aCampo"></param>
        /// <param name="aGrid"></param>
        /// <returns></returns>
        decimal Suma(string aCampo, ICntGridUsuario aGrid = null);


        /// <summary>
        /// SUMA CONDICIONADA
        /// </summary>
        /// <param name="aCampo"></param>
        /// <param name="aPars"></param>
        /// <returns></returns>
        decimal SumaCondicionada(string aCampo, params Valor[] aPars);


        /// <summary>
        /// Indica si existe el valor en el combo del campo dado.
        /// </summary>
        /// <param name="aCampo"></param>
        /// <param name="aValue"></param>
        /// <returns></returns>
        bool DatoEnCombo(string aCampo, Valor aValue);


        /// <summary>
        /// Añade un filtro a la grid.
        /// </summary>
        /// <param name="aValor"></param>
        /// <param name="aTipoObjeto"></param>
        /// <param name="aColec"></param>
        /// <remarks>Si la vista existe filtrará por los objetos de la vista dada.</remarks>
        void AgregaFiltro(Valor aValor, string aTipoObjeto, string aColec);


        /// <summary>
        /// Carga el combo de la columna dada en la grid.
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <param name="forzarRecarga">Si es TRUE volverá a ejecutar la consulta sql del combo, aunque ya hubiese sido cargada.</param>
        void CargaCombo(int ColIndex, bool forzarRecarga = false);


        /// <summary>
        /// Edita el objeto dado.
        /// </summary>
        /// <param name="aObj"></param>
        /// <param name="aVentananueva"></param>
        /// <param name="Reutilizar"></param>
        void VerObjeto(IItemColeccion aObj, bool aVentananueva = true, bool Reutilizar = true);


        /// <summary>
        /// Edita la colección dada.
        /// </summary>
        /// <param name="aCol"></param>
        /// <param name="aPropietario">Imponente del objeto a editar, por ejemplo, un objecto de tipo InkForm</param>
        /// <param name="aVentananueva"></param>
        void VerColeccion(IColecciones aCol, IForm aPropietario, bool aVentananueva);


        /// <summary>
        /// Datos en la grid.
        /// </summary>
        /// <param name="aRow"></param>
        /// <param name="aCol"></param>
        /// <returns></returns>
        Valor this[int aRow, string aCol]
        {
            get;
            set;
        }


        /// <summary>
        /// Busca el valor dado en el array de la grid y nos devuelve el campo de resultado.
        /// </summary>
        /// <param name="aCampo"></param>
        /// <param name="aValue"></param>
        /// <returns></returns>
        Valor ArrayBuscar(string aCampo, Valor aValue);


        /// <summary>
        /// Imprime la grid
        /// </summary>
        /// <param name="aCaption"></param>
        /// <param name="aPrintInfoConfigurado"></param>
        void Imprimir(string aCaption = "", bool aPrintInfoConfigurado = false);


        /// <summary>
        /// Indica si existe la columna con el nombre dado.
        /// </summary>
        /// <param name="aNombre"></param>
        /// <returns></returns>
        bool ExisteColumna(string aNombre);


        /// <summary>
        /// SQL para seleccionar datos en la grid.
        /// </summary>
        /// <returns></returns>
        string SqlSelect();


        /// <summary>
        /// Sql para actualizar datos en la grid.
        /// </summary>
        /// <param name="aNew"></param>
        /// <param name="aChg"></param>
        /// <param name="aObi"></param>
        /// <returns></returns>
        string SqlUpdate(ref bool aNew, ref bool aChg, ref string aObi);


        /// <summary>
        /// SQL para eliminar datos de la grid.
        /// </summary>
        /// <returns></returns>
        string SqlDelete();


        /// <summary>
        /// Ordena los registros de la grid por la lista de campos indicada.
        /// </summary>
        /// <param name="aListaCampos"></param>
        /// <param name="aOrden"></param>
        /// <param name="aLoad"></param>
        /// <remarks>El campo debe estar presente en la grid para poder ordenar, y las columnas deben ser del tipo de texto de lo contrario no se ordena.</remarks>
        void Ordenar(string aListaCampos, string aOrden = "", bool aLoad = true);

        /// <summary>
        /// Visualiza u oculta una columna de la grid
        /// </summary>
        /// <param name="aCampo"></param>
        /// <param name="aVisible"></param>
        void ColumnaVisible(string aCampo, bool aVisible);


        /// <summary>
        /// Nombre del campo dado el índice de la columna.
        /// </summary>
        /// <param name="ColIndex"></param>
        /// <returns></returns>
        string NombreCampo(int ColIndex);


        /// <summary>
        /// Crea la cabecera de la configuración de la grid.
        /// </summary>
        /// <returns></returns>
        int Config_CreaCabecera();


        /// <summary>
        /// Añade la columna a la configuración de la grid.
        /// </summary>
        /// <param name="idGrid"></param>
        /// <param name="campo"></param>
        void InsertarCampoConf(int idGrid, ICampoGrid campo);


        /// <summary>
        /// Permite ampliar la grid, con algunas limitaciones.
        /// </summary>
        void Zoom();


        /// <summary>
        /// Devuelve un n° referente al identificador del registro de instanciagrid de la configuración de la grid.
        /// </summary>
        /// <returns></returns>
        int DameIdGrid();
        #endregion






        /// <summary>
        /// Fila seleccionada, si procede.
        /// </summary>
        ISelBookmarks SelBookmarks { get; }


        /// <summary>
        /// Desmarcamos todas las que hubiésemos marcado
        /// </summary>
        void ClearSelection();


        /// <summary>
        /// Mostrar u ocultar el panel de búsqueda.
        /// </summary>
        /// <remarks>El orden de llamada a los métodos fijará la ubicación de los paneles.</remarks>
        void MostrarPanelBusqueda();


        /// <summary>
        /// Ocultar el panel de búsqueda.
        /// </summary>
        /// <remarks>El orden de llamada a los métodos fijará la ubicación de los paneles.</remarks>
        void OcultarPanelBusqueda();

        /// <summary>
        /// Opens the helper for the named field.
        /// </summary>
        void MuestraAsistente(string aNombreCampo);
        /// <summary>
        /// Reloads the current object shown in the grid.
        /// </summary>
        void RefreshObject();
        /// <summary>
        /// The Move methods change the current row, as a record navigator does.
        /// </summary>
        void MoveFirst();
        void MoveLast();
        void MoveNext();
        void MovePrevious();


        /// <summary>
        /// Permitiremos que el usuario pueda seleccionar más de un registro de la grid.
        /// </summary>
        bool MultiSeleccion { get; set; }


        /// <summary>
        /// Se añade una primera columna con bullets para tener una referencia en la grid de lo que se va seleccionando.
        /// </summary>
        bool SelectorRegistros { get; set; }


        /// <summary>
        /// Se permite el ordenar por columnas, manteniendo el orden iniciado. 
        /// </summary>
        /// <remarks>Por ejemplo si ordenammos por cod_cliente y luego con esta propiedad ordenables por descripcion, dentro de cada grupo ordenará por descripcion.</remarks>>
        bool PermiteOrdenarColumnas { get; set; }


        /// <summary>
        /// Where part that comes from the grid configuration, kept apart from the Where set in
        /// code.
        /// </summary>
        string WhereConfig { get; }


        /// <summary>
        /// Ofrece acceso al nombre del campo actual.
        /// </summary>
        string CampoActual { get; }


        /// <summary>
        /// Ofrece acceso al número de filas que tiene la grid con los filtros activos.
        /// </summary>
        int RowCount { get; }


        /// <summary>
        /// Colección de columnas de la grid.
        /// </summary>
        ICntGridUsuarioColumns Columns { get; }


        /// <summary>
        /// Permite añadir un texto en la parte izquierda del TITLE de la grid, utilizada por la clase CntConsulta.
        /// </summary>
        bool ConcatenaCaption { get; set; }


        /// <summary>
        /// Caption text of the grid; see CaptionBase, MuestraCaption and ConcatenaCaption for the
        /// shown title.
        /// </summary>
        string Caption { get; set; }


        /// <summary>
        /// Permite establecer un título de cabeceras con dimensión de filas.
        /// </summary>
        decimal GridHeadLines { get; set; }


        /// <summary>
        /// Guarda la colección asociada a cada registro de la grid.
        /// </summary>
        /// <remarks>Utilizado para poder sacar la descripción de la agenda en lugar del todo o del código común GN_Grid.</remarks>
        string MenuColeccion { get; set; }


        /// <summary>
        /// Permite desvincular los IdDocs en la lista de valores.
        /// </summary>
        bool NoUsarIdDocs { get; set; }


        /// <summary>
        /// Almacena la columna del rebind que será sustituida por el RebindEscalera.
        /// </summary>
        string ColumnaEscalada { get; set; }


        /// <summary>
        /// Guarda el nombre del grid.
        /// </summary>
        /// <remarks>Lo utilizaremos en la insercion de movimientos como identificador de la grid que quiere mover informacion/objetos. Como el control en grids de datos y editable es el identificador es necesario.</remarks>
        string NombreGrid { get; set; }


        /// <summary>
        /// Número máximo de registros que mostrará la consulta.
        /// </summary>
        int Limite { get; set; }


        /// <summary>
        /// Indica si se aplica el límite a los registros.
        /// </summary>
        bool Limitar { get; set; }


        /// <summary>
        /// Guarda la lista de objetos que hay en la grid por defecto.
        /// </summary>
        bool GridInserts { get; set; }

        /// <summary>
        /// Campo a partir del cual se filtrarán los registros en la opción "Filtro de la grid".
        /// </summary>
        /// <remarks>Por defecto filtrará por la letra introducida en alguno de los campos de la grid en modo texto.</remarks>
        string CampoFiltro { get; set; }


        /// <summary>
        /// Objeto actual.
        /// </summary>
        IItem Seleccionado { get; }


        /// <summary>
        /// Orden simple de la columna en la grid.
        /// </summary>
        string Orden { get; set; }


        /// <summary>
        /// Orden múltiple de columnas en la grid.
        /// </summary>
        string OrdenMultiple { get; set; }


        /// <summary>
        /// Write-only flag for refreshing without running a load.
        /// </summary>
        bool RefrescaSinLoad { set; }

        /// <summary>
        /// Exports the grid contents to a spreadsheet; the result tells whether the export
        /// succeeded.
        /// </summary>
        bool PasoExcel();
        /// <summary>
        /// Bulk variant of the spreadsheet export.
        /// </summary>
        bool PasoExcelMasivo();
        /// <summary>
        /// Exports to an OpenOffice Calc sheet instead.
        /// </summary>
        bool PasoAOpenOfficeCalc();

        /// <summary>
        /// Gets or builds the value list of a column; parameters are bound into the optional SQL.
        /// </summary>
        IValueItems ValueItems(string aCampo, Valor aSql = null, bool aEsResId = false, bool aRowRefreshCombo = false, Valor[] parametrosSql = null);
 
        /// <summary>
        /// Returns the field definition for a column name.
        /// </summary>
        ICampoGrid Campo(string aCampo);
 
        /// <summary>
        /// The default value is set here and read back through Default, per field.
        /// </summary>
        void SetDefault(string aCampo, Valor aValue);
        Valor Default(string aCampo);
 
        /// <summary>
        /// By default, moves to the first row after refreshing.
        /// </summary>
        void Refrescar(bool moveFirst = true);
 
        /// <summary>
        /// Converts a field name into a column index, the index used by CargaCombo and NombreCampo.
        /// </summary>
        int ColIndex(string aCampo);
        /// <summary>
        /// Reads the named field of the current row; SetValue writes it and tells whether the write
        /// succeeded.
        /// </summary>
        Valor GetValue(string aCampo);
        bool SetValue(string aCampo, Valor aValor);

        /// <summary>
        /// Obtiene la referencia a un combo de la grid pasándole como argumento el nombre de la columna
        /// </summary>
        /// <param name="aCampo">Nombre de la columna</param>
        /// <param name="aSql">Sentencia SQL para configurar el combo</param>
        /// <param name="paramSql">Lista de parámetros para incluir en la consulta SQL</param>
        /// <returns></returns>
        IComboGrid Combo(string aCampo, Valor aSql = null, Valor[] paramSql = null);

        /// <summary>
        /// Obtiene la referencia a la lista de elementos ubicados en el menú de herramientas de la grid        
        /// </summary>
        /// <returns></returns>
        IBelraRex MenuTools();
        
        /// <summary>
        /// Obtiene la referencia de una opción del menú de herramientas pasándole como argumento
        /// el nombre del elemento en el menú de herramientas 
        /// </summary>
        /// <param name="aTag">Nombre del elemento</param>
        IAhoraTool MenuItem(string aTag);
        
        /// <summary>
        /// Añade una opción en el menú de herramientas de la grid
        /// </summary>
        /// <param name="aCaption">Nombre de la opción</param>
        /// <param name="aName">Nombre del programador de la opción (se utilizará internamente)</param>
        /// <param name="aResId">Opcionalmente, el resid de la opción, no conviene repetir con nada del menú generico.</param>
        IAhoraTool MenuItemAdd(string aCaption, string aName, ETipo_Menu aTipo = ETipo_Menu.eTipo_Menu_Boton, string aPadre = "", bool aNuevoGrupo = false, bool aChecked = false, Valor aResId = null);

        /// <summary>
        /// Elimina todas las opciones del menú de herramientas
        /// </summary>
        bool MenuItemsClear();

        /// <summary>
        /// Elimina la opción pasada como argumento del menú de herramientas. Se debe pasar el nombre del elemento
        /// en el menú de herramientas
        /// </summary>
        /// <param name="aTag">Nombre del elemento de opción del menú</param>
        bool MenuItemDel(string aTag);
        
        /// <summary>
        /// Contador de número de opciones del menú de herramientas de la grid
        /// </summary>
        int MenuItemsCount { get; }
        /// <summary>
        /// Write-only switches that hide the general menu and the object menu.
        /// </summary>
        bool OcultarMenu { set; }
        bool OcultarMenuObjeto { set; }
        /// <summary>
        /// Visibility of the grid.
        /// </summary>
        bool Ver { get; set; }
        bool MuestraCaption { get; set; }
        /// <summary>
        /// Base text that the shown caption is built from.
        /// </summary>
        string CaptionBase { get; set; }

        /// <summary>
        /// Approximate row count; use RowCount when the exact count under the active filters is
        /// needed.
        /// </summary>
        int ApproxCount { get; }

        /// <summary>
        /// Current column index.
        /// </summary>
        int Col { get; set; }

        /// <summary>
        /// Current row number, relative to the visible rows; FirstRow is the bookmark of the first
        /// visible row.
        /// </summary>
        int Row { get; set; }
        Valor FirstRow { get; set; }

        int VisibleRows { get; }

        bool ColumnFooters { get; set; }

        /// <summary>
        /// Shows group totals in the column footers.
        /// </summary>
        bool ColumnFootersGroupTotals { get; set; }
        Color FooterForeColor { get; set; }

        IStyleDisp CaptionStyle { get; }

        /// <summary>
        /// Deletes the current row.
        /// </summary>
        void Delete();

        /// <summary>
        /// Y position of the top of the given visible row.
        /// </summary>
        decimal RowTop(int RowNum);

        /// <summary>
        /// Fetches a row again; with no bookmark given, it uses the default of null.
        /// </summary>
        void RefetchRow(Valor Bookmark = null);

        /// <summary>
        /// Shows whether the cell being edited holds an unsaved change.
        /// </summary>
        bool CurrentCellModified { get; set; }

        /// <summary>
        /// Internal; only code inside the assembly can call it.
        /// </summary>
        internal void RefrescarInterno();

        /// <summary>
        /// Turns the button of the given column on or off.
        /// </summary>
        void SetColumnButton(ICntGridUsuarioColumn column, bool enable);

        void SetColumnEditMask(ICntGridUsuarioColumn column);

        void SetColumnValueItems(ICntGridUsuarioColumn column, IValueItems valueItems);

        /// <summary>
        /// Starts an OLE drag from the grid.
        /// </summary>
        void OLEDrag();
        EOLEDropMode OLEDropMode { get; set; }
        /// <summary>
        /// Allows the user layout of the grid to be saved.
        /// </summary>
        bool PermitirGuardarConfiguracionUsuario { get; set; }
        /// <summary>
        /// Internal state of whether the user configuration has been loaded or changed.
        /// </summary>
        internal bool ConfiguracionCargada { get; }
        internal bool ConfiguracionModificada { get; }
        void GuardarConfiguracionUsuario();
        /// <summary>
        /// Sizes the columns to fit their contents.
        /// </summary>
        void AjustarColumnasAutomaticamente();
        /// <summary>
        /// Groups by the column and then takes the given action; the default action is EDefecto.
        /// </summary>
        void AgrupaColumna(string columna, EAccionTrasAgruparColumnaGrid accionTrasAgrupar = EAccionTrasAgruparColumnaGrid.EDefecto);
        void DesagrupaColumna(string columna, EAccionTrasAgruparColumnaGrid accionTrasAgrupar = EAccionTrasAgruparColumnaGrid.EDefecto);
        /// <summary>
        /// Removes every grouping.
        /// </summary>
        void EliminaAgrupacion();
        /// <summary>
        /// Shows a panel while the grid loads.
        /// </summary>
        bool MuestraPanelCarga { get; set; }

        #region Eventos

        /// <summary>
        /// Raised when an item is selected in the grid.
        /// </summary>
        event ItemSelectedHandler ItemSelected;
        public delegate void ItemSelectedHandler(object sender, ItemSelectedEventArgs args);


        event ItemUpdatedHandler ItemUpdated;
        public delegate void ItemUpdatedHandler(object sender, ItemUpdatedEventArgs args);


        event ItemDeletedHandler ItemDeleted;
        public delegate void ItemDeletedHandler(object sender, ItemDeletedEventArgs args);


        event GridAfterColEditHandler GridAfterColEdit;
        public delegate void GridAfterColEditHandler(object sender, GridAfterColEditEventArgs args);


        event GridAfterColUpdateHandler GridAfterColUpdate;
        public delegate void GridAfterColUpdateHandler(object sender, GridAfterColUpdateEventArgs args);


        event GridAfterColMoveHandler GridAfterColMove;
        public delegate void GridAfterColMoveHandler(object sender, GridAfterColMoveEventArgs args);


        /// <summary>
        /// The GridAfter events follow the matching GridBefore events, whose args come first.
        /// </summary>
        event EventHandler GridAfterDelete;


        event EventHandler GridAfterInsert;


        /// <summary>
        /// Evento de la grid que se lanza siempre después de actualizar la grid.
        /// </summary>
        event EventHandler GridAfterUpdate;


        event GridBeforeColEditHandler GridBeforeColEdit;
        public delegate void GridBeforeColEditHandler(object sender, GridBeforeColEditEventArgs args);


        event GridBeforeColUpdateHandler GridBeforeColUpdate;
        public delegate void GridBeforeColUpdateHandler(object sender, GridBeforeColUpdateEventArgs args);


        event GridBeforeDeleteHandler GridBeforeDelete;
        public delegate void GridBeforeDeleteHandler(object sender, GridBeforeDeleteEventArgs args);


        event GridBeforeInsertHandler GridBeforeInsert;
        public delegate void GridBeforeInsertHandler(object sender, GridBeforeInsertEventArgs args);


        event GridBeforeRowChangeHandler GridBeforeRowChange;
        public delegate void GridBeforeRowChangeHandler(object sender, GridBeforeRowChangeEventArgs args);


        /// <summary>
        /// Raised before a row update, ahead of GridAfterUpdate.
        /// </summary>
        event GridBeforeUpdateHandler GridBeforeUpdate;
        public delegate void GridBeforeUpdateHandler(object sender, GridBeforeUpdateEventArgs args);


        event GridButtonClickHandler GridButtonClick;
        public delegate void GridButtonClickHandler(object sender, GridButtonClickEventArgs args);


        event EventHandler GridClick;


        event GridColResizeHandler GridColResize;
        public delegate void GridColResizeHandler(object sender, GridColResizeEventArgs args);


        event GridComboSelectHandler GridComboSelect;
        public delegate void GridComboSelectHandler(object sender, GridComboSelectEventArgs args);


        event GridComboCloseHandler GridComboClose;
        public delegate void GridComboCloseHandler(object sender, GridComboCloseEventArgs args);


        event EventHandler GridDblClick;


        /// <summary>
        /// Lets handlers set the style of each cell as it is drawn.
        /// </summary>
        event GridFetchCellStyleHandler GridFetchCellStyle;
        public delegate void GridFetchCellStyleHandler(object sender, GridFetchCellStyleEventArgs args);


        event GridFetchCellTipsHandler GridFetchCellTips;
        public delegate void GridFetchCellTipsHandler(object sender, GridFetchCellTipsEventArgs args);


        /// <summary>
        /// Row style event; it is tied to the FetchRowStyle setting.
        /// </summary>
        event GridFetchRowStyleHandler GridFetchRowStyle;
        public delegate void GridFetchRowStyleHandler(object sender, GridFetchRowStyleEventArgs args);

        event EventHandler GridGotFocus;


        event GridHeadClickHandler GridHeadClick;
        public delegate void GridHeadClickHandler(object sender, GridHeadClickEventArgs args);


        event KeyEventHandler GridKeyDown;


        event GridKeyPressHandler GridKeyPress;
        public delegate void GridKeyPressHandler(object sender, GridKeyPressEventArgs args);


        event EventHandler GridLoad;


        event EventHandler GridLostFocus;


        event GridMouseDownHandler GridMouseDown;
        public delegate void GridMouseDownHandler(object sender, GridMouseDownEventArgs args);


        event EventHandler GridOnAddNew;


        event GridRowColChangeHandler GridRowColChange;
        public delegate void GridRowColChangeHandler(object sender, GridRowColChangeEventArgs args);


        event GridRowChangeHandler GridRowChange;
        public delegate void GridRowChangeHandler(object sender, GridRowChangeEventArgs args);


        event EventHandler GridSelChange;


        /// <summary>
        /// Raised to obtain the value of a property.
        /// </summary>
        event PropiedadValorHandler PropiedadValor;
        public delegate void PropiedadValorHandler(object sender, PropiedadValorEventArgs args);

        /// <summary>
        /// Raised before the grid loads its data.
        /// </summary>
        event BeforeGridLoadHandler BeforeGridLoad;
        public delegate void BeforeGridLoadHandler(object sender, BeforeGridLoadEventArgs args);

        event DropDownOpenHandler DropDownOpen;
        public delegate void DropDownOpenHandler(object sender, DropDownOpenEventArgs args);

        event GridComboSelChangeHandler GridComboSelChange;
        public delegate void GridComboSelChangeHandler(object sender, GridComboSelChangeEventArgs args);

        /// <summary>
        /// Turns on the row style fetch that raises GridFetchRowStyle.
        /// </summary>
        bool FetchRowStyle { get; set; }
        /// <summary>
        /// Raised before the tool menu is shown, so entries can change first.
        /// </summary>
        event GridBeforeShowMenuEventHandler BeforeShowMenu;
        public delegate void GridBeforeShowMenuEventHandler(object sender, GridBeforeShowMenuEventArgs args);

        event GridMenuClickEventHandler MenuClick;
        public delegate void GridMenuClickEventHandler(object sender, GridMenuClickEventArgs args);

        /// <summary>
        /// Grid-level and control-level OLE drag events are separate; handlers must attach to the
        /// one they need.
        /// </summary>
        event CntGridUsuarioOLEStartDragEventHandler GridOLEStartDrag;
        public delegate void CntGridUsuarioOLEStartDragEventHandler(object sender, OLEStartDragEventArgs args);

        event CntGridUsuarioGridOLEDragDropEventHandler GridOLEDragDrop;
        public delegate void CntGridUsuarioGridOLEDragDropEventHandler(object sender, OLEDragDropEventArgs args);

        event CntGridUsuarioOLEDragOverEventHandler OLEDragOver;
        public delegate void CntGridUsuarioOLEDragOverEventHandler(object sender, OLEDragOverEventArgs args);

        event CntGridUsuarioOLEDragDropEventHandler OLEDragDrop;
        public delegate void CntGridUsuarioOLEDragDropEventHandler(object sender, OLEDragDropEventArgs args);

        event CntGridUsuarioOLECompleteDragEventHandler OLECompleteDrag;
        public delegate void CntGridUsuarioOLECompleteDragEventHandler(object sender, OLECompleteDragEventArgs args);

        event CntGridUsuarioGridOLECompleteDragEventHandler GridOLECompleteDrag;
        public delegate void CntGridUsuarioGridOLECompleteDragEventHandler(object sender, OLECompleteDragEventArgs args);

        /// <summary>
        /// Hides any inherited DragDrop that takes a different args type.
        /// </summary>
        event CntGridUsuarioDragDropEventHandler DragDrop;
        public delegate void CntGridUsuarioDragDropEventHandler(object sender, DragDropEventArgs args);

        event CntGridUsuarioGridDragCellEventHandler GridDragCell;
        public delegate void CntGridUsuarioGridDragCellEventHandler(object sender, GridDragCellEventArgs args);

        /// <summary>
        /// Binds the grid to its data again.
        /// </summary>
        void ReBind();

        /// <summary>
        /// Read-only mode for adding new rows.
        /// </summary>
        EAddNewModeConstants AddNewMode { get; }
        #endregion
    }
}
