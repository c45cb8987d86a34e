/*
 * Plain data holders that describe one report job as a tree of objects. JSONCrystalReport is the
 * root. It points to a JSONCrystalReportDocument for printer, paper, export and parameter
 * settings, and to a JSONCrystalCreation for SQL, title, margins, fields and groupings. Every
 * property is a bare get/set over a backing field, with no validation, conversion or events, so
 * whatever is assigned is what is read back. Apart from CRExportOptions, each class has only the
 * implicit parameterless constructor, so references and lists stay null and numbers stay zero
 * until a caller fills them.
 */
using System.Collections.Generic;


namespace Renravia.CrystalReports
{
   /// <summary>
   /// Export settings for one report. The constructor stores the report reference as given, null
   /// included, and leaves everything else at defaults: FormatType and DestinationType at the enum
   /// value 0, DiskFileName null, both flags false and hWnd 0.
   /// </summary>
   public class CRExportOptions : ICRExportOptions
   {
     protected ICRReport pReport;
     private CRExportFormatType _FormatType;
     private CRExportDestinationType _DestinationType;
     private string _DiskFileName;
     private bool _PDFExportAllPages;
     private bool _PromptUser;
     private int _hWnd;

     public CRExportOptions(ICRReport report)
     {
       pReport = report;
    }

     public CRExportFormatType FormatType
     {
       get { return _FormatType; }
       set { _FormatType = value; }
    }
     public CRExportDestinationType DestinationType
     {
       get { return _DestinationType; }
       set { _DestinationType = value; }
    }
     public string DiskFileName
     {
       get { return _DiskFileName; }
       set { _DiskFileName = value; }
    }
     public bool PDFExportAllPages
     {
       get { return _PDFExportAllPages; }
       set { _PDFExportAllPages = value; }
    }
     public bool PromptUser
     {
       get { return _PromptUser; }
       set { _PromptUser = value; }
    }
     public int hWnd
     {
       get { return _hWnd; }
       set { _hWnd = value; }
    }


   }

   /// <summary>
   /// Root of a report job. NumeroCopias, PaginaInicial and PaginaFinal are plain ints with no
   /// range check, so zero copies or a start page above the end page is stored as is. Any meaning
   /// of such values rests with the code that reads them.
   /// </summary>
   public class JSONCrystalReport
   {
     string _Fichero;
     int _NumeroCopias;
     int _PaginaInicial;
     int _PaginaFinal;
     bool _IntercalarCopias;
     string _ConnectionString;
     JSONCrystalReportAction _Accion;
     JSONCrystalReportDocument _ReportDocument;
     JSONCrystalCreation _InfoGeneracion;
     DraviVex.Wacom.ComunicacionWacom _ComunicacionWacom;
    string _PathListados;



    public string Fichero
     {
       get
       {
         return this._Fichero;
      }
       set
       {
         this._Fichero = value;
      }
    }

     public int NumeroCopias
     {
       get
       {
         return _NumeroCopias;
      }
       set
       {
         _NumeroCopias = value;
      }
    }

     public int PaginaInicial
     {
       get
       {
         return this._PaginaInicial;
      }
       set
       {
         this._PaginaInicial = value;
      }
    }

     public int PaginaFinal
     {
       get
       {
         return this._PaginaFinal;
      }
       set
       {
         this._PaginaFinal = value;
      }
    }

     public bool IntercalarCopias
     {
       get
       {
         return _IntercalarCopias;
      }
       set
       {
         _IntercalarCopias = value;
      }
    }

     public string ConnectionString
     {
       get
       {
         return _ConnectionString;
      }
       set
       {
         _ConnectionString = value;
      }
    }

     public JSONCrystalReportAction Accion
     {
       get
       {
         return _Accion;
      }
       set
       {
         _Accion = value;
      }
    }

     /// <summary>
     /// Null until assigned, so callers must check it before reaching nested settings such as
     /// Parametros through it. The setter keeps the caller's object itself rather than a copy.
     /// </summary>
     public JSONCrystalReportDocument ReportDocument
     {
       get
       {
         return _ReportDocument;
      }
       set
       {
         _ReportDocument = value;
      }
    }

     /// <summary>
     /// Like ReportDocument, this is null until assigned and holds the caller's own
     /// JSONCrystalCreation instance.
     /// </summary>
     public JSONCrystalCreation InfoGeneracion
     {
       get
       {
         return _InfoGeneracion;
      }
       set
       {
         _InfoGeneracion = value;
      }
    }
     public DraviVex.Wacom.ComunicacionWacom ComunicacionWacomAuxiliar
     {
       get
       {
         return _ComunicacionWacom;
      }
       set
       {
         _ComunicacionWacom = value;
      }
    }

     public string PathListados
     {
       get
       {
         return _PathListados;
      }
       set
       {
         _PathListados = value;
      }
    }

   }

   /// <summary>
   /// Print and export settings for one report. PaperOrientation, PaperSize and PaperSource are raw
   /// ints here, while JSONCrystalCreation types its orientation as CRPaperOrientation, so code
   /// that moves an orientation between the two needs an explicit cast.
   /// </summary>
   public class JSONCrystalReportDocument
   {

     int _PaperOrientation;
     int _PaperSize;
     int _PaperSource;
     string _RecordSelectionFormula;
     string _PrinterName;
     CRExportOptions _ExportOptions;
     List<JSONCrystalReportParametro> _Parametros;
     string _ReportFileName;

     public int PaperOrientation
     {
       get
       {
         return this._PaperOrientation;
      }
       set
       {
         this._PaperOrientation = value;
      }
    }

     public int PaperSize
     {
       get
       {
         return this._PaperSize;
      }
       set
       {
         this._PaperSize = value;
      }
    }

     public int PaperSource
     {
       get
       {
         return this._PaperSource;
      }
       set
       {
         this._PaperSource = value;
      }
    }

     public string RecordSelectionFormula
     {
       get
       {
         return _RecordSelectionFormula;
      }
       set
       {
         _RecordSelectionFormula = value;
      }
    }

     public string PrinterName
     {
       get
       {
         return _PrinterName;
      }
       set
       {
         _PrinterName = value;
      }
    }

     /// <summary>
     /// Typed as the concrete CRExportOptions rather than ICRExportOptions, so only that class or a
     /// subclass can be assigned. Building one needs an ICRReport for its constructor.
     /// </summary>
     public CRExportOptions ExportOptions
     {
       get
       {
         return _ExportOptions;
      }
       set
       {
         _ExportOptions = value;
      }
    }

     /// <summary>
     /// The list is never created here, so Parametros is null until a list is assigned. The setter
     /// keeps the caller's List object itself, so later adds or removes on that list show through
     /// this property.
     /// </summary>
     public List<JSONCrystalReportParametro> Parametros
     {
       get
       {
         return _Parametros;
      }
       set
       {
         _Parametros = value;
      }
    }

     public string ReportFileName
     {
       get
       {
         return _ReportFileName;
      }
       set
       {
         _ReportFileName = value;
      }
    }

   }
   /// <summary>
   /// One report parameter, with every value held as a string, so nothing is parsed or checked
   /// here. Valor and ValorDefecto each have a ...Final partner, giving two values per setting.
   /// TipoValor and TipoRango are plain ints whose meaning is left to the code that reads them.
   /// </summary>
   public class JSONCrystalReportParametro
   {
     string _Nombre;
     string _Descripcion;
     string _SubInforme;
     string _Valor;
     string _ValorFinal;
     string _ValorDefecto;
     string _ValorDefectoFinal;
     int _TipoValor;
     int _TipoRango;

     public string Nombre
     {
       get
       {
         return this._Nombre;
      }
       set
       {
         this._Nombre = value;
      }
    }
     public string Descripcion
     {
       get
       {
         return this._Descripcion;
      }
       set
       {
         this._Descripcion = value;
      }
    }
     public string SubInforme
     {
       get
       {
         return this._SubInforme;
      }
       set
       {
         this._SubInforme = value;
      }
    }
     public string Valor
     {
       get
       {
         return this._Valor;
      }
       set
       {
         this._Valor = value;
      }
    }
     public string ValorFinal
     {
       get
       {
         return _ValorFinal;
      }
       set
       {
         _ValorFinal = value;
      }
    }
     public string ValorDefecto
     {
       get
       {
         return _ValorDefecto;
      }
       set
       {
         _ValorDefecto = value;
      }
    }
     public string ValorDefectoFinal
     {
       get
       {
         return _ValorDefectoFinal;
      }
       set
       {
         _ValorDefectoFinal = value;
      }
    }
     public int TipoValor
     {
       get
       {
         return _TipoValor;
      }
       set
       {
         _TipoValor = value;
      }
    }
     public int TipoRango
     {
       get
       {
         return this._TipoRango;
      }
       set
       {
         this._TipoRango = value;
      }
    }

   }

   /// <summary>
   /// Settings for building a report from a query: the Sql text, a title, a typed orientation, two
   /// integer margins, and the field and grouping lists. Both lists start null like every other
   /// reference here.
   /// </summary>
   public class JSONCrystalCreation
   {
     string _Sql;
     string _TituloReport;
     CRPaperOrientation _PaperOrientation;
     int _MargenIzquierdo;
     int _MargenSuperior;
     List<JSONCrystalCreationCampo> _Campos;
     List<JSONCrystalCreationAgrupacion> _Agrupaciones;
     public string Sql
     {
       get
       {
         return this._Sql;
      }
       set
       {
         this._Sql = value;
      }
    }
     public string TituloReport
     {
       get
       {
         return this._TituloReport;
      }
       set
       {
         this._TituloReport = value;
      }
    }
     public CRPaperOrientation PaperOrientation
     {
       get
       {
         return _PaperOrientation;
      }
       set
       {
         _PaperOrientation = value;
      }
    }
     public int MargenIzquierdo
     {
       get
       {
         return _MargenIzquierdo;
      }
       set
       {
         _MargenIzquierdo = value;
      }
    }
     public int MargenSuperior
     {
       get
       {
         return _MargenSuperior;
      }
       set
       {
         _MargenSuperior = value;
      }
    }
     /// <summary>
     /// Items keep the order in which they were assigned. Each JSONCrystalCreationCampo also
     /// carries its own Orden and OrdenAgrupar, and nothing here sorts the list by either of them.
     /// </summary>
     public List<JSONCrystalCreationCampo> Campos
     {
       get
       {
         return _Campos;
      }
       set
       {
         _Campos = value;
      }
    }
     public List<JSONCrystalCreationAgrupacion> Agrupaciones
     {
       get
       {
         return _Agrupaciones;
      }
       set
       {
         _Agrupaciones = value;
      }
    }

   }
   /// <summary>
   /// Describes one field of a generated report. Orden and OrdenAgrupar are independent ints with
   /// no uniqueness check, so two fields can share a position. Agrupar and OrdenAgrupar are
   /// separate members, and setting one does not change the other.
   /// </summary>
   public class JSONCrystalCreationCampo
   {
     string _Campo;
     string _Descrip;
     bool _Mostrar;
     int _Ancho;
     string _Funcion;
     int _Orden;
     bool _Agrupar;
     int _OrdenAgrupar;
     bool _Autoescalado;
     string _MostrarEn;
     string _Formato;

     public string Campo
     {
       get
       {
         return this._Campo;
      }
       set
       {
         this._Campo = value;
      }
    }
     public string Descrip
     {
       get
       {
         return this._Descrip;
      }
       set
       {
         this._Descrip = value;
      }
    }
     public bool Mostrar
     {
       get
       {
         return _Mostrar;
      }
       set
       {
         _Mostrar = value;
      }
    }
     public int Ancho
     {
       get
       {
         return this._Ancho;
      }
       set
       {
         this._Ancho = value;
      }
    }
     public string Funcion
     {
       get
       {
         return this._Funcion;
      }
       set
       {
         this._Funcion = value;
      }
    }
     public int Orden
     {
       get
       {
         return this._Orden;
      }
       set
       {
         this._Orden = value;
      }
    }
     public bool Agrupar
     {
       get
       {
         return _Agrupar;
      }
       set
       {
         _Agrupar = value;
      }
    }
     public int OrdenAgrupar
     {
       get
       {
         return _OrdenAgrupar;
      }
       set
       {
         _OrdenAgrupar = value;
      }
    }
     public bool Autoescalado
     {
       get
       {
         return this._Autoescalado;
      }
       set
       {
         this._Autoescalado = value;
      }
    }
     public string MostrarEn
     {
       get
       {
         return this._MostrarEn;
      }
       set
       {
         this._MostrarEn = value;
      }
    }
     public string Formato
     {
       get
       {
         return _Formato;
      }
       set
       {
         _Formato = value;
      }
    }

   }
   /// <summary>
   /// A grouping entry that holds only a field name and a description. It has no link to
   /// JSONCrystalCreationCampo, so matching Campo values between the two lists is left to the
   /// caller.
   /// </summary>
   public class JSONCrystalCreationAgrupacion
   {

     string _Campo;
     string _Descrip;
     public string Campo
     {
       get
       {
         return this._Campo;
      }
       set
       {
         this._Campo = value;
      }
    }
     public string Descrip
     {
       get
       {
         return this._Descrip;
      }
       set
       {
         this._Descrip = value;
      }
    }

   }

}
