/*
 * Enums and one struct that bring VB6 constants into C#, so ported code keeps the old names and
 * numeric values for grids, clipboard, colours, pointers, message boxes, string conversion and
 * variant types.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalvoVex;
namespace DraviVex
{
	public enum CellTipConstants
	{
		dbgOnColumnHeader = -1,
		dbgOnSplitHeader = -2,
		dbgOnEmptyRow = -3,
		dbgOnCaption = -4,
		dbgOnAddNew = -5,
		dbgOnColumnFooter = -6,
		/// <summary>
		/// These two reuse -1 and -2, so they equal dbgOnColumnHeader and dbgOnSplitHeader, and
		/// ToString on those values may print either name.
		/// </summary>
		dbgOnRecordSelector = -1,
		dbgOnEmptyColumn = -2,
	}
	public enum ClipBoardConstants
	{
		vbCFText = 1,
		vbCFBitmap = 2,
		vbCFMetafile = 3,
		vbCFDIB = 8,
		vbCFPalette = 9,
		vbCFEMetafile = 14,
		vbCFFiles = 15,
		vbCFRTF = -16639,
		vbCFLink = -16640,
	}
	/// <summary>
	/// Colours are packed as 0xBBGGRR with blue in the high byte: vbRed is 0xFF and vbBlue is
	/// 0xFF0000.
	/// </summary>
	public enum ColorConstants
	{
		vbBlack = 0x0,
		vbRed = 0xFF,
		vbGreen = 0xFF00,
		vbYellow = 0xFFFF,
		vbBlue = 0xFF0000,
		vbMagenta = 0xFF00FF,
		vbCyan = 0xFFFF00,
		vbWhite = 0xFFFFFF,
		/// <summary>
		/// This value is 0x80000011 with the top bit set, so it cannot be read as an RGB triple
		/// like the others.
		/// </summary>
		vbGrayText = -2147483631,
	}
	public enum DividerStyleConstants
	{
		dbgNoDividers = 0,
		dbgBlackLine = 1,
		dbgDarkGrayLine = 2,
		dbgRaised = 3,
		dbgInset = 4,
		dbgUseForeColor = 5,
		dbgLightGrayLine = 6,
	}
	public enum EAddNewModeConstants
	{
		dbgNoAddNew = 0,
		dbgAddNewCurrent = 1,
		dbgAddNewPending = 2,
		etAddNewFromArray = 3,
		etAddNewFromCollection = 4,
		etEditarDesdeColeccion = 5,
	}
	public enum ECellTipPresentationConstants
	{
		dbgNoCellTips = 0,
		dbgAnchored = 1,
		dbgFloating = 2,
	}
	public enum EPresentationConstants
	{
		dbgNormal = 0,
		dbgRadioButton = 1,
		dbgComboBox = 2,
		dbgSortedComboBox = 3,
		dbgCheckBox = 4,
	}
	public enum FormShowConstants
	{
		/// <summary>
		/// vbModal is 0, so default(FormShowConstants) means modal, while IForm.Show explicitly
		/// defaults to vbModeless.
		/// </summary>
		vbModal = 0,
		vbModeless = 1,
	}
	public enum MousePointerConstants
	{
		vbArrow = 1,
		vbArrowHourglass = 13,
		vbArrowQuestion = 14,
		vbCrosshair = 2,
		vbCustom = 99,
		vbDefault = 0,
		vbHourglass = 11,
		vbIbeam = 3,
		vbIconPointer = 4,
		vbNoDrop = 12,
		vbSizeAll = 15,
		vbSizeNESW = 6,
		vbSizeNS = 7,
		vbSizeNWSE = 8,
		vbSizePointer = 5,
		vbSizeWE = 9,
		vbUpArrow = 10,
		vbHand = 16,
	}
	public enum OLEDropEffectConstants
	{
		vbDropEffectNone = 0,
		vbDropEffectCopy = 1,
		vbDropEffectMove = 2,
		// (0x80000000)
		vbDropEffectScroll = -2147483648,
	}
	public enum QueryUnloadConstants
	{
		vbFormControlMenu = 0,
		vbFormCode = 1,
		vbAppWindows = 2,
		vbAppTaskManager = 3,
		vbFormMDIForm = 4,
		vbFormOwner = 5,
	}
	/// <summary>
	/// Sequential layout fixes the four int fields in declared order, 16 bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Rect
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}
	/// <summary>
	/// Bit flags that combine: Shift plus Ctrl is 1 | 2 = 3, and all three keys give 7.
	/// </summary>
	public enum ShiftConstants
	{
		vbShiftMask = 1,
		vbCtrlMask = 2,
		vbAltMask = 4,
	}
	public enum VbAppWinStyle
	{
		vbHide = 0,
		vbNormalFocus = 1,
		vbMinimizedFocus = 2,
		vbMaximizedFocus = 3,
		vbNormalNoFocus = 4,
		vbMinimizedNoFocus = 6,
	}
	public enum VbCallType
	{
		VbMethod = 1,
		VbGet = 2,
		VbLet = 4,
		VbSet = 8,
	}
	public enum VbCompareMethod
	{
		vbBinaryCompare = 0,
		vbTextCompare = 1,
	}
	/// <summary>
	/// Sunday is 1 and Saturday 7, whereas System.DayOfWeek has Sunday as 0, so converting needs a
	/// shift of one.
	/// </summary>
	public enum VbDayOfWeek
	{
		vbUseSystemDayOfWeek = 0,
		vbSunday = 1,
		vbMonday = 2,
		vbTuesday = 3,
		vbWednesday = 4,
		vbThursday = 5,
		vbFriday = 6,
		vbSaturday = 7,
	}
	/// <summary>
	/// Bit flags apart from vbNormal = 0; a hidden read-only file is 1 | 2 = 3.
	/// </summary>
	public enum VbFileAttribute
	{
		vbNormal = 0,
		vbReadOnly = 1,
		vbHidden = 2,
		vbSystem = 4,
		vbVolume = 8,
		vbDirectory = 16,
		vbArchive = 32,
		vbAlias = 64,
	}
	public enum VbMsgBoxResult
	{
		vbOk = 1,
		vbCancel = 2,
		vbAbort = 3,
		vbRetry = 4,
		vbIgnore = 5,
		vbYes = 6,
		vbNo = 7,
	}
	/// <summary>
	/// Combine one button set, one icon and one default button: vbYesNo | vbQuestion |
	/// vbDefaultButton2 = 0x4 + 0x20 + 0x100 = 0x124; vbDefaultButton1 and vbApplicationModal are 0
	/// and add nothing.
	/// </summary>
	public enum VbMsgBoxStyle
	{
		vbOKOnly = 0,
		vbOKCancel = 0x1,
		vbAbortRetryIgnore = 0x2,
		vbYesNoCancel = 0x3,
		vbYesNo = 0x4,
		vbRetryCancel = 0x5,
		vbCritical = 0x10,
		vbQuestion = 0x20,
		vbExclamation = 0x30,
		vbInformation = 0x40,
		vbDefaultButton1 = 0x0,
		vbDefaultButton2 = 0x100,
		vbDefaultButton3 = 0x200,
		vbDefaultButton4 = 0x300,
		vbApplicationModal = 0x0,
		vbSystemModal = 0x1000,
		vbMsgBoxHelpButton = 0x4000,
		vbMsgBoxSetForeground = 0x10000,
		vbMsgBoxRight = 0x80000,
		vbMsgBoxRtlReading = 0x100000,
	}
	public enum VbStrConv
	{
		/// <summary>
		/// Mostly single bits, but vbProperCase is 3, the sum of upper and lower case.
		/// </summary>
		vbUpperCase = 1,
		vbLowerCase = 2,
		vbProperCase = 3,
		vbWide = 4,
		vbNarrow = 8,
		vbKatakana = 16,
		vbHiragana = 32,
		vbUnicode = 64,
		// (0x80)
		vbFromUnicode = 128,
	}

	/* Resumen de los tipos de variables */
	public enum VbVarType
	{
		vbEmpty = 0,            // empty 
		vbNull = 1,                 // null
		vbInteger = 2,          // integer
		vbLong = 3,             // long
		vbSingle = 4,           // single
		vbDouble = 5,           // double
		vbCurrency = 6,         // currency
		vbDate = 7,             // date
		vbString = 8,           // string
		vbObject = 9,           // object
		vbError = 10,           // error
		vbBoolean = 11,         // boolean
		vbVariant = 12,         // variant    
		vbDataObject = 13,      // dataobject
		vbDecimal = 14,         // decimal

		vbByte = 17,            // byte
		vbUserDefinedType = 36, // user defined type
		/// <summary>
		/// Lies outside the element codes; combined with one, an array of strings gives 8192 + 8 =
		/// 8200.
		/// </summary>
		vbArray = 8192,         // array

	}
}
