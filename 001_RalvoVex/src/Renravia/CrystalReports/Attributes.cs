using System;
using System.Collections.Generic;

using DraviVex;

namespace Renravia.CrystalReports {

    /// <summary>
    /// Identifica el elemento de un informe que estamos tratando.
    /// </summary>
    public enum CRObjectKind {
        /// <summary>
        /// Numbering starts at 1, so default(CRObjectKind) (0) is not a named kind.
        /// </summary>
        crFieldObject       = 1,
        crTextObject        = 2,
        crLineObject        = 3,
        crBoxObject         = 4,
        crSubreportObject   = 5,
        crOleObject         = 6,
        crGraphObject       = 7,
        crCrossTabObject    = 8,
        crBlobFieldObject   = 9,
        crMapObject         = 10,
        crOlapGridObject    = 11
    }

    /// <summary>
    /// https://help.sap.com/doc/SAP_BUSINESSOBJECTS_XI_3.1/e78b691e6e1c101483bd98f81a5cfaa1/frameset.htm
    /// </summary>
    public enum CRExportFormatType {
        /// <summary>
        /// No format chosen yet: a loaded report is loaded again, and the export falls to PDF.
        /// </summary>
        crEFTUnknown                 = -1,
        /// <summary>
        /// Hexadecimal values skip 0x0F to 0x11. Casting any of those numbers gives an unnamed
        /// value.
        /// </summary>
        crEFTNoFormat                = 0x00000000,
        crEFTCrystalReport           = 0x00000001,
        crEFTDataInterchange         = 0x00000002,
        crEFTRecordStyle             = 0x00000003,
        crEFTRichText                = 0x00000004,
        crEFTCommaSeparatedValues    = 0x00000005,
        crEFTTabSeparatedValues      = 0x00000006,
        crEFTCharSeparatedValues     = 0x00000007,
        crEFTText                    = 0x00000008,
        crEFTTabSeparatedText        = 0x00000009,
        crEFTPaginatedText           = 0x0000000A,
        crEFTLotus123WKS             = 0x0000000B,
        crEFTLotus123WK1             = 0x0000000C,
        crEFTLotus123WK3             = 0x0000000D,
        crEFTWordForWindows          = 0x0000000E,
        /// <summary>
        /// The number jumps from 0x0E to 0x12 here.
        /// </summary>
        crEFTExcel21                 = 0x00000012,
        crEFTExcel30                 = 0x00000013,
        crEFTExcel40                 = 0x00000014,
        crEFTExcel50                 = 0x00000015,
        crEFTExcel50Tabular          = 0x00000016,
        crEFTODBC                    = 0x00000017,
        crEFTHTML32Standard          = 0x00000018,
        crEFTExplorer32Extend        = 0x00000019,
        crEFTNetScape20              = 0x0000001A,
        crEFTExcel70                 = 0x0000001B,
        crEFTExcel70Tabular          = 0x0000001C,
        crEFTExcel80                 = 0x0000001D,
        crEFTExcel80Tabular          = 0x0000001E,
        crEFTPortableDocFormat       = 0x0000001F,
        crEFTHTML40                  = 0x00000020,
        crEFTCrystalReport70         = 0x00000021,
        crEFTReportDefinition        = 0x00000022,
        crEFTExactRichText           = 0x00000023,
        crEFTExcel97                 = 0x00000024,
        crEFTXML                     = 0x00000025,
        crEFTExcelDataOnly           = 0x00000026,
        crEFTEditableRichText        = 0x00000027,
        crEFTSeparatedValues         = 0x00000028,
        crEFTExcelXlsx               = 0x00000029,
        crEFTMht                     = 0x0000002A,
    }

    public enum CRExportDestinationType {
        /// <summary>
        /// Zero means no destination, so a default-initialized value exports nowhere.
        /// </summary>
        crEDTNoDestination          =0,
        crEDTDiskFile               =1,
        crEDTEMailMAPI              =2,
        crEDTEMailVIM               =3,
        crEDTMicrosoftExchange      =4,
        crEDTApplication            =5,
        crEDTLotusDomino            =6
    }

    /// <summary>
    /// https://design.crystalreports.com/object/CrystalDecisions.Shared.CrLiterals.FieldValueType.html
    /// </summary>
    public enum CRFieldValueType {
        /// <summary>
        /// An 8-bit signed integer.
        /// </summary>
        crInt8sField        = 1,
        /// <summary>
        /// An 8-bit unsigned integer.
        /// </summary>
        crInt8uField        = 2,
        /// <summary>
        /// A 16-bit signed integer.
        /// </summary>
        crInt16sField       = 3,
        /// <summary>
        /// A 16-bit unsigned integer.
        /// </summary>
        crInt16uField       = 4,
        /// <summary>
        /// A 32-bit signed integer.
        /// </summary>
        crInt32sField       = 5,
        /// <summary>
        /// A 32-bit unsigned integer.
        /// </summary>
        crInt32uField       = 6,
        /// <summary>
        /// A floating point number that can represent the same values as a single-precision floating point number.
        /// </summary>
        crNumberField       = 7,
        /// <summary>
        /// A currency number. 
        /// </summary>
        crCurrencyField     = 8,
        /// <summary>
        /// A logical Boolean true or false value.
        /// </summary>
        crBooleanField      = 9,
        /// <summary>
        /// uma data
        /// </summary>
        crDateField         = 10,
        /// <summary>
        /// uma hora
        /// </summary>
        crTimeField         = 11,
        /// <summary>
        /// uma string
        /// </summary>
        crStringField       = 12,
        /// <summary>
        /// uma data e hora (datetime)
        /// </summary>
        crDateTimeField     = 16,
        /// <summary>
        /// Un valor desconocido. Esto le ocurre, por ejemplo, a las imágenes.
        /// </summary>
        crUnknownField      = 22
    }

    /// <summary>
    /// https://help.sap.com/doc/SAP_BUSINESSOBJECTS_XI_3.1/e78b691e6e1c101483bd98f81a5cfaa1/frameset.htm
    /// https://design.crystalreports.com/object/CrystalDecisions.Shared.CrLiterals.PrintingProgress.html
    /// </summary>
    public enum CRPrintingProgress {
        /// <summary>
        /// Starts at 1, so a zero-initialized status is none of these stages.
        /// </summary>
        crPrintingNotStarted    = 1,
        crPrintingInProgress    = 2,
        crPrintingCompleted     = 3,
        crPrintingFailed        = 4,
        crPrintingCancelled     = 5,
        crPrintingHalted        = 6
    }

    /// <summary>
    /// http://www.utilmind.com/reports/cr/crpapermargins.htm
    /// </summary>
    public enum CRPaperSource {
        /// <summary>
        /// Values 12 and 13 are not listed; a bin number read from a printer may not be named here.
        /// </summary>
        crPRBinUpper        = 1,    //DMBIN_UPPER
        crPRBinLower        = 2,    //DMBIN_LOWER
        crPRBinMiddle       = 3,    //DMBIN_MIDDLE
        crPRBinManual       = 4,    //DMBIN_MANUAL
        crPRBinEnvelope     = 5,    //DMBIN_ENVELOPE
        crPRBinEnvManual    = 6,    //DMBIN_ENVMANUAL
        crPRBinAuto         = 7,    //DMBIN_AUTOMATIC
        crPRBinTractor      = 8,    //DMBIN_TRACTOR
        crPRBinSmallFmt     = 9,    //DMBIN_SMALLFMT
        crPRBinLargeFmt     = 10,   //DMBIN_LARGEFMT
        crPRBinLargeCapacity= 11,   //DMBIN_LARGECAPACITY
        crPRBinCassette     = 14,   //DMBIN_CASSETTE
        crPRBinFormSource   = 15    //DMBIN_FORMSOURCE
    }

    /// <summary>
    /// http://www.utilmind.com/reports/cr/crpapermargins.htm
    /// </summary>
    public enum CRPaperOrientation {
        /// <summary>
        /// Zero leaves orientation at its default.
        /// </summary>
        crDefaultPaperOrientation    = 0,
        crPortrait                   = 1,
        crLandscape                  = 2
    }

    /// <summary>
    /// http://www.utilmind.com/reports/cr/crpapermargins.htm
    /// </summary>
    public enum CRPaperSize {
        /// <summary>
        /// Zero keeps the report's default size. Other values follow the DMPAPER numbers.
        /// </summary>
        crDefaultPaperSize      = 0,
        crPaperLetter           = 1, 	//DMPAPER_LETTER Letter 8 1/2 x 11 in 								
        crPaperLetterSmall      = 2, 	//DMPAPER_LETTERSMALL Letter Small 8 1/2 x 11 in 					
        crPaperTabloid          = 3, 	//DMPAPER_TABLOID Tabloid 11 x 17 in 								
        crPaperLedger           = 4, 	//DMPAPER_LEDGER Ledger 17 x 11 in 								
        crPaperLegal            = 5, 	//DMPAPER_LEGAL Legal 8 1/2 x 14 in 								
        crPaperStatement        = 6, 	//DMPAPER_STATEMENT Statement 5 1/2 x 8 1/2 in 					
        crPaperExecutive        = 7, 	//DMPAPER_EXECUTIVE Executive 7 1/4 x 10 1/2 in 					
        crPaperA3               = 8, 	//DMPAPER_A3 A3 297 x 420 mm 										
        crPaperA4               = 9, 	//DMPAPER_A4 A4 210 x 297 mm 										
        crPaperA4Small          = 10, 	//DMPAPER_A4SMALL A4 Small 210 x 297 mm 							
        crPaperA5               = 11, 	//DMPAPER_A5 A5 148 x 210 mm 										
        crPaperB4               = 12, 	//DMPAPER_B4 B4 (JIS) 250 x 354 
        crPaperB5               = 13, 	//DMPAPER_B5 B5 (JIS) 182 x 257 mm 								
        crPaperFolio            = 14, 	//DMPAPER_FOLIO Folio 8 1/2 x 13 in 								
        crPaperQuarto           = 15, 	//DMPAPER_QUARTO Quarto 215 x 275 mm 								
        crPaper10x14            = 16, 	//DMPAPER_10X14 10x14 in 										
        crPaper11x17            = 17, 	//DMPAPER_11X17 11x17 in 							
        crPaperNote             = 18, 	//DMPAPER_NOTE Note 8 1/2 x 11 in 								
        crPaperEnvelope9        = 19, 	//DMPAPER_ENV_9 #9 Envelope 3 7/8 x 8 7/8 in 						
        crPaperEnvelope10       = 20, 	//DMPAPER_ENV_10 #10 Envelope 4 1/8 x 9 1/2 in 					
        crPaperEnvelope11       = 21, 	//DMPAPER_ENV_11 #11 Envelope 4 1/2 x 10 3/8 in 					
        crPaperEnvelope12       = 22, 	//DMPAPER_ENV_12 #12 Envelope 4 3/4 x 11 in 						
        crPaperEnvelope14       = 23, 	//DMPAPER_ENV_14 #14 Envelope 5 x 11 1/2 in 						
        crPaperCsheet           = 24, 	//DMPAPER_CSHEET C size sheet 										
        crPaperDsheet           = 25, 	//DMPAPER_DSHEET D size sheet 										
        crPaperEsheet           = 26, 	//DMPAPER_ESHEET E size sheet 										
        crPaperEnvelopeDL       = 27, 	//DMPAPER_ENV_DL DL Envelope 110 x 220 mm 						
        crPaperEnvelopeC5       = 28, 	//DMPAPER_ENV_C5 C5 Envelope 162 x 229 mm 						
        crPaperEnvelopeC3       = 29,   //DMPAPER_ENV_C3 C3 Envelope 324 x 458 mm 						
        crPaperEnvelopeC4       = 30, 	//DMPAPER_ENV_C4 C4 Envelope 229 x 324 mm 						
        crPaperEnvelopeC6       = 31, 	//DMPAPER_ENV_C6 C6 Envelope 114 x 162 mm 						
        crPaperEnvelopeC65      = 32, 	//DMPAPER_ENV_C65 C65 Envelope 114 x 229 mm 						
        crPaperEnvelopeB4       = 33, 	//DMPAPER_ENV_B4 B4 Envelope 250 x 353 mm 						
        crPaperEnvelopeB5       = 34, 	//DMPAPER_ENV_B5 B5 Envelope 176 x 250 mm 						
        crPaperEnvelopeB6       = 35, 	//DMPAPER_ENV_B6 B6 Envelope 176 x 125 mm 						
        crPaperEnvelopeItaly    = 36, 	//DMPAPER_ENV_ITALY Italy Envelope 110 x 230 mm 					
        crPaperEnvelopeMonarch  = 37, 	//DMPAPER_ENV_MONARCH Monarch Envelope 3 7/8 x 7 1/2 in 			
        crPaperEnvelopePersonal = 38, 	//DMPAPER_ENV_PERSONAL 6 3/4 Envelope 3 5/8 x 65/8 in 			
        crPaperFanfoldUS        = 39, 	//DMPAPER_FANFOLD_US US Std Fanfold 14 7/8 x 11 in 				
        crPaperFanfoldStdGerman = 40, 	//DMPAPER_FANFOLD_STD_GERMAN German Std Fanfold 8 1/2 x 12 in 	
        crPaperFanfoldLegalGerman = 41, 	//DMPAPER_FANFOLD_LGL_GERMAN German Legal Fanfold 8 1/2 x 13 in
        /// <summary>
        /// 256 marks a custom size and breaks the run of 1 to 41.
        /// </summary>
        crPaperUser             = 256
    }
    /// <summary>
    /// The only defined format is 0, which is the default.
    /// </summary>
    public enum CRReportFileFormat {
        /// <summary>
        /// formato de fichero por defecto
        /// </summary>
        crDefaultFileFormat = 0
    }
/*
** A real definition by Ahora that remplaces the Crystal Definition.
*/
    public enum CROrigin {
        /// <summary>
        /// -1 means the origin is unknown; 0 is already used for Crystal Reports.
        /// </summary>
        crUnknown           = -1,
        /// <summary>
        /// Crystal Reports
        /// </summary>
        crCrystalReports    = 0,
        /// <summary>
        /// Alternative engine origin. Code paths can be chosen by comparing Origin with this value.
        /// </summary>
        crDevExpress        = 1
    }

    public interface ICRApplication {
        /// <summary>
        /// openmethod defaults to 0.
        /// </summary>
        ICRReport OpenReport(string filename, Int32 openmethod = 0);
        ICRReport NewReport();
        /// <summary>
        /// Builds a report from a listing generator instead of from a file.
        /// </summary>
        ICRReport CreateReport(BelroLor.IGeneradorListados generador);
        /// <summary>
        /// resultFilename is passed by ref, so the implementation can replace the caller's string.
        /// The bool reports whether the import succeeded.
        /// </summary>
        Boolean ImportReport(string sourceFilename, ref String resultFilename);
    }

    public interface ICRConnectionProperties : ICRNameValuePairs { 
        void Add(string name, Valor value);
        void DeleteAll();
    }

    public interface ICRSubReportObject {
        CRObjectKind Kind { get; }
        string SubreportName { get; }
    }

    public interface ICRSection {
        ICRReportObjects ReportObjects {
            get;
        }
    }

    public interface ICRDatabaseTable {
        ICRConnectionProperties ConnectionProperties { get; }
        String Location { get; set; }
    }

    public interface ICRDatabase {
        ICRDatabaseTables Tables { get; }
    }

    public interface ICRExportOptions {
        CRExportFormatType FormatType { get; set; }
        CRExportDestinationType DestinationType { get; set; }
        string DiskFileName { get; set; }
        bool PDFExportAllPages { get; set; }
        bool PromptUser { get; set; }
        /// <summary>
        /// Window handle held as int, for use when PromptUser shows a dialog.
        /// </summary>
        int hWnd { get; set; }
    }

    public interface ICRParameterFieldDefinition {
        String Name { get; set; }
        String Prompt { get; set; }
        String ReportName { get; set; }
        Object Value { get; set; }
        Object DefaultValue { get; set; }
        /// <summary>
        /// Gives the value type so that Value and DefaultValue can be read with the right type.
        /// </summary>
        CRFieldValueType ValueType { get; set; }
    }

    public interface ICRParameterFieldsDefinition : IEnumerable<ICRParameterFieldDefinition> {
        ICRParameterFieldDefinition this[String name] { get; }
    }

    public interface ICRPrintingStatus {
        CRPrintingProgress Progress {
            get;
            // The setter is internal, so only code in this assembly can change Progress.
            internal set;
        }
    }

    public interface ICRReport {
        void CancelPrinting();
        void DiscardSavedData();
        /// <summary>
        /// Both arguments are optional. The viewer may be null, and by default no prompt is shown.
        /// </summary>
        void Export(Boolean promptUser = false, BelroLor.IFrmVisorInforme frmVisorInforme = null);
        ICRReport OpenSubreport(String name);
        void SelectPrinter(String driverName, String printerName, String portName);
        /// <summary>
        /// -1 for startPage and endPage is the default when no page range is passed.
        /// </summary>
        void PrintOut(Boolean promptUser, Int32 numberOfCopy, Boolean collated, int startPage = -1, Int32 endPage = -1);
        void CambiarOrigenBD();

        String ReportFileName { get; }
        String ReportTitle { get; set; }
        ICRDatabase Database { get; }
        ICRExportOptions ExportOptions { get; }
        CRPaperOrientation PaperOrientation { get; set; }
        CRPaperSize PaperSize { get; set; }
        CRPaperSource PaperSource { get; set; }

        ICRPrintingStatus PrintingStatus { get; }
        ICRSections Sections { get; }
        ICRParameterFieldsDefinition ParameterFields { get; }
        String SQLQueryString { get; set; }
        String RecordSelectionFormula { get; set; }
        String DriverName { get; set; }
        String PrinterName { get; set; }
        String PortName { get; set; }

        void SaveAs(String fileName, CRReportFileFormat format);
        void SetParameterValue(String parameterName, Object value);

/*
** A real definition by Ahora that remplaces the Crystal Definition.
*/
        CROrigin Origin { get; set; }
        /// <summary>
        /// The generator used to build the report. It goes with the CreateReport path.
        /// </summary>
        BelroLor.IGeneradorListados Generador { get; set; }
        /// <summary>
        /// Lets callers tell a user cancel apart from other endings, alongside PrintingStatus.
        /// </summary>
        Boolean CancelledByUser { get; set; }
    }
} // fin del namespace Ahora.CrystalReports
