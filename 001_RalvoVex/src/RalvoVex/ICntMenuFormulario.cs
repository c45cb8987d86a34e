/*
 * Declares the contract of a control that holds a set of named tools, on top of IControl,
 * IControlResizable and IControlScriptable. Tools are added under a parent name through
 * MenuItemAdd, removed by name through MenuItemDel and looked up through Tools. Clicks come back
 * through ToolClick, and EjecutaMenu and EjecutaMenuProceso take a name or process to run.
 */
using DraviVex;
using AhoraScript;
using TorvoDex;



namespace RalvoVex;

public interface ICntMenuFormulario : IControl, IControlResizable, IControlScriptable
{
  bool MenuFormulario(string aLib = "", string aFrmName = "");

  IAhoraTool Tools(string aName);

  IItem Objeto { get; }

  void MenuListados(IItem aObj);

  void MenuProcesos(IItem aObj);

  void PopupMenu(string aTool, Valor aFlags = null, Valor aX = null, Valor aY = null);

  bool Ready { get; set; }

  void EjecutaMenuProceso(string aProceso, IItem aObj, object EObjeto = null);

  void EjecutaBuscadorListadoTF(string aBuscadorListadoTF);

  /// <summary>
  /// Only caption, name and parent are required. The other arguments default to a button type, no
  /// group start, unchecked, a null aResId, empty strings and a zero aIdTecla.
  /// </summary>
  IAhoraTool MenuItemAdd(string aCaption, string aName, string aPadre, ETipo_Menu aTipo = ETipo_Menu.eTipo_Menu_Boton, bool aIniciaGrupo = false, bool aChecked = false, Valor aResId = null, string aBefore = "", string aIdAhoraProceso = "", int aIdTecla = 0);

  bool MenuItemDel(string aName);

  IBelraRex ColTools { get; }

  bool MenuVisible { get; set; }

  void Inicializar();

  void EjecutaMenu(string aName);

  void GetClientRect(ref int Left, ref int Top, ref int Right, ref int Bottom);

  bool NoMostrar { get; set; }

  bool TieneProcesosObjeto { get; set; }

  void ActualizaVisibilidadProcesos();

  /// <summary>
  /// The new modifier makes this delegate and event hide any same-named member from the base
  /// interfaces.
  /// </summary>
  new delegate void ToolClickHandler(object sender, ToolClickEventArgs args);
  new event ToolClickHandler ToolClick;
}
