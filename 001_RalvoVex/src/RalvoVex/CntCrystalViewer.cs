/*
 * A WinForms user control that exports a report to a temporary PDF file and shows it in an
 * embedded DevExpress PDF viewer with a fixed toolbar. A caller assigns ReportSource, and
 * optionally NombreFichero, before calling ViewReport. ViewReport chooses the temp path, exports
 * to it and loads the file into the viewer only when the export finished and was not cancelled.
 * Save writes whatever document the viewer holds to a path the user picks, and remembers that
 * folder in a session setting. When the window handle is destroyed, a background task keeps trying
 * to delete the temp file, and the IControl members forward to the base Control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DraviVex;
using BelroLor;
using LorlaRo;
using DevExpress.Pdf;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer.Bars;
using DevExpress.XtraPdfViewer;

namespace RalvoVex
{
    /// <summary>
    /// Implements IControl explicitly, so callers that use the interface reach the base Control
    /// members through the forwarding region further down.
    /// </summary>
    public class CntCrystalViewer : XtraUserControl, ICntCrystalViewer, IControl
    {
        public CntCrystalViewer ()
        {
            InitializeComponent();
            // Documents open fitted to the control's width until the user picks another zoom from
            // the toolbar.
            pdfViewer1.ZoomMode = PdfZoomMode.FitToWidth;
            // Page setup is intercepted so every print from the viewer starts at actual size
            // instead of a scaled fit.
            pdfViewer1.PageSetupDialogShowing += pdfViewer1_PageSetupDialogShowing;
            barAndDockingController1.LookAndFeel.UseDefaultLookAndFeel = false;
            GalmeTix locator = GalmeTix.Current;
            // Without a current GalmeTix, the command factory is not replaced, and m_connection
            // and FiltroFichero stay null. ViewReport and Save then fail on m_connection when they
            // try to trace an error, and Save also dereferences it directly.
            if (locator != null)
            {
                IPdfViewerCommandFactoryService defaultCommandFactoryService =
                    pdfViewer1.GetService<IPdfViewerCommandFactoryService>();
                // Returning here also skips the connection and filter setup below, so m_connection
                // stays null just as when no locator exists.
                if (defaultCommandFactoryService == null)
                    return;
                // The default registration is removed first so the wrapper takes its place; the
                // wrapper is given the default service when it is built.
                pdfViewer1.RemoveService(typeof(IPdfViewerCommandFactoryService));
                pdfViewer1.AddService(typeof(IPdfViewerCommandFactoryService),
                    new CustomPdfViewerCommandFactoryService(pdfViewer1, defaultCommandFactoryService));
                m_connection = locator.GetService<TorvoDex.IConexion>();
                // The dialog filter is the PDF filter string passed through m_connection.Traducir
                // with 0 as its first argument.
                FiltroFichero = m_connection.Traducir(0, "Pdf Files | *.pdf");
            }
        }

        private void pdfViewer1_PageSetupDialogShowing(object sender, PdfPageSetupDialogShowingEventArgs e)
        {
            e.PrinterSettings.ScaleMode = PdfPrintScaleMode.ActualSize;
        }

        private TorvoDex.IConexion m_connection;
        /// <summary>
        /// Path of the most recent export target; ViewReport sets it and the handle-destroyed
        /// cleanup deletes it.
        /// </summary>
        private string m_TempFileName;
        /// <summary>
        /// Already normalized by the NombreFichero setter; a null value makes ViewReport use a
        /// random temp name.
        /// </summary>
        private string m_NombreFichero;
        private Renravia.CrystalReports.ICRReport m_report;
        private string m_Tag;
        private string m_FiltroFichero;

        private IContainer components;
        private PdfViewer pdfViewer1;
        private BarManager barManager1;
        private PdfCommandBar pdfCommandBar1;
        private PdfFileOpenBarItem pdfFileOpenBarItem1;
        private PdfFileSaveAsBarItem pdfFileSaveAsBarItem1;
        private PdfFilePrintBarItem pdfFilePrintBarItem1;
        private PdfFindTextBarItem pdfFindTextBarItem1;
        private PdfPreviousPageBarItem pdfPreviousPageBarItem1;
        private PdfNextPageBarItem pdfNextPageBarItem1;
        private PdfSetPageNumberBarItem pdfSetPageNumberBarItem1;
        private RepositoryItemPageNumberEdit repositoryItemPageNumberEdit1;
        private PdfZoomOutBarItem pdfZoomOutBarItem1;
        private PdfZoomInBarItem pdfZoomInBarItem1;
        private PdfExactZoomListBarSubItem pdfExactZoomListBarSubItem1;
        private PdfZoom10CheckItem pdfZoom10CheckItem1;
        private PdfZoom25CheckItem pdfZoom25CheckItem1;
        private PdfZoom50CheckItem pdfZoom50CheckItem1;
        private PdfZoom75CheckItem pdfZoom75CheckItem1;
        private PdfZoom100CheckItem pdfZoom100CheckItem1;
        private PdfZoom125CheckItem pdfZoom125CheckItem1;
        private PdfZoom150CheckItem pdfZoom150CheckItem1;
        private PdfZoom200CheckItem pdfZoom200CheckItem1;
        private PdfZoom400CheckItem pdfZoom400CheckItem1;
        private PdfZoom500CheckItem pdfZoom500CheckItem1;
        private PdfSetActualSizeZoomModeCheckItem pdfSetActualSizeZoomModeCheckItem1;
        private PdfSetPageLevelZoomModeCheckItem pdfSetPageLevelZoomModeCheckItem1;
        private PdfSetFitWidthZoomModeCheckItem pdfSetFitWidthZoomModeCheckItem1;
        private PdfSetFitVisibleZoomModeCheckItem pdfSetFitVisibleZoomModeCheckItem1;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarAndDockingController barAndDockingController1;
        private PdfBarController pdfBarController1;

        public Renravia.CrystalReports.ICRReport ReportSource
        {
            get
            {
                return m_report;
            }
            set
            {
                m_report = value;
            }
        }

        /// <summary>
        /// Backed by m_Tag, a string kept apart from the object-typed Control.Tag, so setting one
        /// does not change the other.
        /// </summary>
        string IControl.Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                m_Tag = value;
            }
        }

        public string NombreFichero
        {
            get
            {
                return m_NombreFichero;
            }
            set
            {
                // Each assigned name passes through CUtil.DameNombreFicheroValido, and the result
                // serves both as the temp base name and as the default name in the Save dialog.
                m_NombreFichero = CUtil.DameNombreFicheroValido(value);
            }
        }

        public string FiltroFichero
        {
            get
            {
                return m_FiltroFichero;
            }
            set
            {
                m_FiltroFichero = value;
            }
        }

        public void ViewReport()
        {
            try
            {
                int iCont;
                string sPath;
                string sFullNameFile;
                // Path.GetTempFileName creates an empty .tmp file with a unique name, and
                // appending ".pdf" gives a path such as "tmp1A2B.tmp.pdf" that cannot clash with
                // another export.
                if (m_NombreFichero == null)
                {
                    m_TempFileName = Path.GetTempFileName() + ".pdf";
                }
                else
                {
                    sPath = Path.GetTempPath();
                    sFullNameFile = sPath + m_NombreFichero + ".pdf";
                    iCont = 1;
                    // Picks the first free name in the temp folder: for "Ventas" it tries
                    // Ventas.pdf, then Ventas-1.pdf, then Ventas-2.pdf, and so on, so an earlier
                    // export that is still open is not overwritten.
                    while (System.IO.File.Exists(sFullNameFile))
                    {
                        sFullNameFile = sPath + m_NombreFichero + "-" + iCont.ToString() + ".pdf";
                        iCont += 1;
                    }
                    m_TempFileName = sFullNameFile;
                }
                // The target path must be set before Export runs, because the export writes to
                // this DiskFileName.
                ReportSource.ExportOptions.DiskFileName = m_TempFileName;
                IFrmVisorInforme inforForm = null;
                // The owning form is passed to Export only when it implements IFrmVisorInforme;
                // otherwise the export gets null.
                if (FindForm() != null && FindForm() is IFrmVisorInforme )
                {
                    inforForm = ( IFrmVisorInforme )FindForm();
                }
                ReportSource.Export(false, inforForm );
                // After a failed or cancelled export the viewer keeps its previous document,
                // although m_TempFileName already points at the new path.
                if (ReportSource.PrintingStatus.Progress == Renravia.CrystalReports.CRPrintingProgress.crPrintingCompleted && !ReportSource.CancelledByUser)
                {
                    pdfViewer1.DocumentFilePath = m_TempFileName;
                }
            }
            catch (Exception ex)
            {
                // Any exception from naming, exporting or loading is traced here and not rethrown,
                // so callers cannot tell a failure from success.
                m_connection.Tr.Trace(
                    TorvoDex.TracerOrigen.TError, "CCrystalViewer.ViewReport", "CCrystalViewer.ViewReport", ex.Message, ex);
            }
        }

        /// <summary>
        /// The base handler runs first, and the delete goes to a background task so the UI thread
        /// never waits on the retry loop in UnlockFile.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (!string.IsNullOrEmpty(m_TempFileName))
                Task.Run(() => UnlockFile());
        }

        public void Save()
        {
            try
            {
                using (SaveFileDialog saveform = new SaveFileDialog())
                {
                    saveform.FileName = NombreFichero;
                    saveform.OverwritePrompt = true;
                    saveform.DefaultExt = ".pdf";
                    saveform.Filter = FiltroFichero;
                    // The start folder is read from the "Publisher" setting under this control's
                    // Name, with My Documents as the default when nothing was saved.
                    saveform.InitialDirectory = (String)m_connection.Sesion.GetSetting(
                        "Publisher",
                        Name,
                        "LastSaveFolder",
                        Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
                    // A remembered folder may have been removed since it was stored, so a missing
                    // one falls back to My Documents.
                    if (!Directory.Exists(saveform.InitialDirectory))
                    {
                        saveform.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    }
                    if (saveform.ShowDialog() == DialogResult.OK)
                    {
                        // Saves the document currently loaded in the viewer rather than exporting
                        // the report again.
                        pdfViewer1.SaveDocument(saveform.FileName);
                        // The parent folder of the chosen file is stored, so the next Save opens
                        // there.
                        string sFolder = System.IO.Directory.GetParent(saveform.FileName).ToString();
                        m_connection.Sesion.SaveSetting(
                            "Publisher",
                            Name,
                            "LastSaveFolder",
                            sFolder);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures are traced with a different Trace overload from ViewReport, passing 0
                // and false where ViewReport passes the exception.
                m_connection.Tr.Trace(
                    TorvoDex.TracerOrigen.TError, "CCrystalViewer.Save", "CCrystalViewer.Save", 0, ex.Message, false);
            }
        }

        /// <summary>
        /// Disposing components also releases the bar manager and bar controller, which were both
        /// created with that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the toolbar. Item Ids run from 0 to 23, which matches MaxItemId 24. The open-file
        /// item is registered with the bar manager and the controller but is not linked into the
        /// command bar.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            SuperToolTip zoomOutSuperToolTip = new SuperToolTip();
            ToolTipTitleItem zoomOutTitleItem = new ToolTipTitleItem();
            ToolTipItem zoomOutItem = new ToolTipItem();
            SuperToolTip zoomInSuperToolTip = new SuperToolTip();
            ToolTipTitleItem zoomInTitleItem = new ToolTipTitleItem();
            ToolTipItem zoomInItem = new ToolTipItem();
            pdfViewer1 = new PdfViewer();
            barManager1 = new BarManager(components);
            pdfCommandBar1 = new PdfCommandBar();
            pdfFileSaveAsBarItem1 = new PdfFileSaveAsBarItem();
            pdfFilePrintBarItem1 = new PdfFilePrintBarItem();
            pdfFindTextBarItem1 = new PdfFindTextBarItem();
            pdfPreviousPageBarItem1 = new PdfPreviousPageBarItem();
            pdfNextPageBarItem1 = new PdfNextPageBarItem();
            pdfSetPageNumberBarItem1 = new PdfSetPageNumberBarItem();
            repositoryItemPageNumberEdit1 = new RepositoryItemPageNumberEdit();
            pdfZoomOutBarItem1 = new PdfZoomOutBarItem();
            pdfZoomInBarItem1 = new PdfZoomInBarItem();
            pdfExactZoomListBarSubItem1 = new PdfExactZoomListBarSubItem();
            pdfZoom10CheckItem1 = new PdfZoom10CheckItem();
            pdfZoom25CheckItem1 = new PdfZoom25CheckItem();
            pdfZoom50CheckItem1 = new PdfZoom50CheckItem();
            pdfZoom75CheckItem1 = new PdfZoom75CheckItem();
            pdfZoom100CheckItem1 = new PdfZoom100CheckItem();
            pdfZoom125CheckItem1 = new PdfZoom125CheckItem();
            pdfZoom150CheckItem1 = new PdfZoom150CheckItem();
            pdfZoom200CheckItem1 = new PdfZoom200CheckItem();
            pdfZoom400CheckItem1 = new PdfZoom400CheckItem();
            pdfZoom500CheckItem1 = new PdfZoom500CheckItem();
            pdfSetActualSizeZoomModeCheckItem1 = new PdfSetActualSizeZoomModeCheckItem();
            pdfSetPageLevelZoomModeCheckItem1 = new PdfSetPageLevelZoomModeCheckItem();
            pdfSetFitWidthZoomModeCheckItem1 = new PdfSetFitWidthZoomModeCheckItem();
            pdfSetFitVisibleZoomModeCheckItem1 = new PdfSetFitVisibleZoomModeCheckItem();
            barDockControlTop = new BarDockControl();
            barDockControlBottom = new BarDockControl();
            barDockControlLeft = new BarDockControl();
            barDockControlRight = new BarDockControl();
            pdfFileOpenBarItem1 = new PdfFileOpenBarItem();
            pdfBarController1 = new PdfBarController(components);
            barAndDockingController1 = new BarAndDockingController();
            ((ISupportInitialize)barManager1).BeginInit();
            ((ISupportInitialize)repositoryItemPageNumberEdit1).BeginInit();
            ((ISupportInitialize)pdfBarController1).BeginInit();
            SuspendLayout();
            // 
            // pdfViewer1
            // 
            pdfViewer1.Dock = DockStyle.Fill;
            pdfViewer1.Location = new Point(0, 24);
            pdfViewer1.MenuManager = barManager1;
            pdfViewer1.Name = "pdfViewer1";
            pdfViewer1.Size = new Size(440, 272);
            pdfViewer1.TabIndex = 0;
            // 
            // barManager1
            // 
            barManager1.AllowCustomization = false;
            barManager1.AllowGlyphSkinning = true;
            barManager1.AllowMoveBarOnToolbar = false;
            barManager1.AllowQuickCustomization = false;
            barManager1.Bars.AddRange(new Bar[] { pdfCommandBar1 });
            barManager1.Controller = barAndDockingController1;
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new BarItem[] {
                pdfFileOpenBarItem1,
                pdfFileSaveAsBarItem1,
                pdfFilePrintBarItem1,
                pdfFindTextBarItem1,
                pdfPreviousPageBarItem1,
                pdfNextPageBarItem1,
                pdfSetPageNumberBarItem1,
                pdfZoomOutBarItem1,
                pdfZoomInBarItem1,
                pdfExactZoomListBarSubItem1,
                pdfZoom10CheckItem1,
                pdfZoom25CheckItem1,
                pdfZoom50CheckItem1,
                pdfZoom75CheckItem1,
                pdfZoom100CheckItem1,
                pdfZoom125CheckItem1,
                pdfZoom150CheckItem1,
                pdfZoom200CheckItem1,
                pdfZoom400CheckItem1,
                pdfZoom500CheckItem1,
                pdfSetActualSizeZoomModeCheckItem1,
                pdfSetPageLevelZoomModeCheckItem1,
                pdfSetFitWidthZoomModeCheckItem1,
                pdfSetFitVisibleZoomModeCheckItem1 });
            barManager1.MaxItemId = 24;
            barManager1.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemPageNumberEdit1 });
            // 
            // pdfCommandBar1
            // 
            pdfCommandBar1.Control = pdfViewer1;
            pdfCommandBar1.DockCol = 0;
            pdfCommandBar1.DockRow = 0;
            pdfCommandBar1.DockStyle = BarDockStyle.Top;
            pdfCommandBar1.FloatLocation = new Point(24, 157);
            pdfCommandBar1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(pdfFileSaveAsBarItem1),
                new LinkPersistInfo(pdfFilePrintBarItem1),
                new LinkPersistInfo(pdfFindTextBarItem1),
                new LinkPersistInfo(pdfPreviousPageBarItem1),
                new LinkPersistInfo(pdfNextPageBarItem1),
                new LinkPersistInfo(pdfSetPageNumberBarItem1),
                new LinkPersistInfo(pdfZoomOutBarItem1),
                new LinkPersistInfo(pdfZoomInBarItem1),
                new LinkPersistInfo(pdfExactZoomListBarSubItem1) });
            pdfCommandBar1.OptionsBar.AllowQuickCustomization = false;
            pdfCommandBar1.OptionsBar.DisableCustomization = true;
            pdfCommandBar1.OptionsBar.DrawBorder = false;
            pdfCommandBar1.OptionsBar.UseWholeRow = true;
            // 
            // pdfFileSaveAsBarItem1
            // 
            pdfFileSaveAsBarItem1.Id = 1;
            pdfFileSaveAsBarItem1.ItemShortcut = new BarShortcut(Keys.Control | Keys.S);
            pdfFileSaveAsBarItem1.Name = "pdfFileSaveAsBarItem1";
            // 
            // pdfFilePrintBarItem1
            // 
            pdfFilePrintBarItem1.Id = 2;
            pdfFilePrintBarItem1.ItemShortcut = new BarShortcut(Keys.Control | Keys.P);
            pdfFilePrintBarItem1.Name = "pdfFilePrintBarItem1";
            // 
            // pdfFindTextBarItem1
            // 
            pdfFindTextBarItem1.Id = 3;
            pdfFindTextBarItem1.ItemShortcut = new BarShortcut(Keys.Control | Keys.F);
            pdfFindTextBarItem1.Name = "pdfFindTextBarItem1";
            // 
            // pdfPreviousPageBarItem1
            // 
            pdfPreviousPageBarItem1.Id = 4;
            pdfPreviousPageBarItem1.Name = "pdfPreviousPageBarItem1";
            // 
            // pdfNextPageBarItem1
            // 
            pdfNextPageBarItem1.Id = 5;
            pdfNextPageBarItem1.Name = "pdfNextPageBarItem1";
            // 
            // pdfSetPageNumberBarItem1
            // 
            pdfSetPageNumberBarItem1.Edit = repositoryItemPageNumberEdit1;
            pdfSetPageNumberBarItem1.Id = 6;
            pdfSetPageNumberBarItem1.Name = "pdfSetPageNumberBarItem1";
            // 
            // repositoryItemPageNumberEdit1
            // 
            repositoryItemPageNumberEdit1.AutoHeight = false;
            repositoryItemPageNumberEdit1.Mask.EditMask = "########;";
            repositoryItemPageNumberEdit1.Name = "repositoryItemPageNumberEdit1";
            repositoryItemPageNumberEdit1.Orientation = PagerOrientation.Horizontal;
            // 
            // pdfZoomOutBarItem1
            // 
            pdfZoomOutBarItem1.Id = 7;
            pdfZoomOutBarItem1.Name = "pdfZoomOutBarItem1";
            zoomOutSuperToolTip.Items.Add(zoomOutTitleItem);
            zoomOutSuperToolTip.Items.Add(zoomOutItem);
            pdfZoomOutBarItem1.SuperTip = zoomOutSuperToolTip;
            // 
            // pdfZoomInBarItem1
            // 
            pdfZoomInBarItem1.Id = 8;
            pdfZoomInBarItem1.Name = "pdfZoomInBarItem1";
            zoomInSuperToolTip.Items.Add(zoomInTitleItem);
            zoomInSuperToolTip.Items.Add(zoomInItem);
            pdfZoomInBarItem1.SuperTip = zoomInSuperToolTip;
            // 
            // pdfExactZoomListBarSubItem1
            // 
            pdfExactZoomListBarSubItem1.Id = 9;
            pdfExactZoomListBarSubItem1.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(pdfZoom10CheckItem1, true),
                new LinkPersistInfo(pdfZoom25CheckItem1),
                new LinkPersistInfo(pdfZoom50CheckItem1),
                new LinkPersistInfo(pdfZoom75CheckItem1),
                new LinkPersistInfo(pdfZoom100CheckItem1),
                new LinkPersistInfo(pdfZoom125CheckItem1),
                new LinkPersistInfo(pdfZoom150CheckItem1),
                new LinkPersistInfo(pdfZoom200CheckItem1),
                new LinkPersistInfo(pdfZoom400CheckItem1),
                new LinkPersistInfo(pdfZoom500CheckItem1),
                new LinkPersistInfo(pdfSetActualSizeZoomModeCheckItem1, true),
                new LinkPersistInfo(pdfSetPageLevelZoomModeCheckItem1),
                new LinkPersistInfo(pdfSetFitWidthZoomModeCheckItem1),
                new LinkPersistInfo(pdfSetFitVisibleZoomModeCheckItem1) });
            pdfExactZoomListBarSubItem1.Name = "pdfExactZoomListBarSubItem1";
            pdfExactZoomListBarSubItem1.PaintStyle = BarItemPaintStyle.CaptionInMenu;
            // 
            // pdfZoom10CheckItem1
            // 
            pdfZoom10CheckItem1.Id = 10;
            pdfZoom10CheckItem1.Name = "pdfZoom10CheckItem1";
            // 
            // pdfZoom25CheckItem1
            // 
            pdfZoom25CheckItem1.Id = 11;
            pdfZoom25CheckItem1.Name = "pdfZoom25CheckItem1";
            // 
            // pdfZoom50CheckItem1
            // 
            pdfZoom50CheckItem1.Id = 12;
            pdfZoom50CheckItem1.Name = "pdfZoom50CheckItem1";
            // 
            // pdfZoom75CheckItem1
            // 
            pdfZoom75CheckItem1.Id = 13;
            pdfZoom75CheckItem1.Name = "pdfZoom75CheckItem1";
            // 
            // pdfZoom100CheckItem1
            // 
            pdfZoom100CheckItem1.Id = 14;
            pdfZoom100CheckItem1.Name = "pdfZoom100CheckItem1";
            // 
            // pdfZoom125CheckItem1
            // 
            pdfZoom125CheckItem1.Id = 15;
            pdfZoom125CheckItem1.Name = "pdfZoom125CheckItem1";
            // 
            // pdfZoom150CheckItem1
            // 
            pdfZoom150CheckItem1.Id = 16;
            pdfZoom150CheckItem1.Name = "pdfZoom150CheckItem1";
            // 
            // pdfZoom200CheckItem1
            // 
            pdfZoom200CheckItem1.Id = 17;
            pdfZoom200CheckItem1.Name = "pdfZoom200CheckItem1";
            // 
            // pdfZoom400CheckItem1
            // 
            pdfZoom400CheckItem1.Id = 18;
            pdfZoom400CheckItem1.Name = "pdfZoom400CheckItem1";
            // 
            // pdfZoom500CheckItem1
            // 
            pdfZoom500CheckItem1.Id = 19;
            pdfZoom500CheckItem1.Name = "pdfZoom500CheckItem1";
            // 
            // pdfSetActualSizeZoomModeCheckItem1
            // 
            pdfSetActualSizeZoomModeCheckItem1.Id = 20;
            pdfSetActualSizeZoomModeCheckItem1.Name = "pdfSetActualSizeZoomModeCheckItem1";
            // 
            // pdfSetPageLevelZoomModeCheckItem1
            // 
            pdfSetPageLevelZoomModeCheckItem1.Id = 21;
            pdfSetPageLevelZoomModeCheckItem1.Name = "pdfSetPageLevelZoomModeCheckItem1";
            // 
            // pdfSetFitWidthZoomModeCheckItem1
            // 
            pdfSetFitWidthZoomModeCheckItem1.Id = 22;
            pdfSetFitWidthZoomModeCheckItem1.Name = "pdfSetFitWidthZoomModeCheckItem1";
            // 
            // pdfSetFitVisibleZoomModeCheckItem1
            // 
            pdfSetFitVisibleZoomModeCheckItem1.Id = 23;
            pdfSetFitVisibleZoomModeCheckItem1.Name = "pdfSetFitVisibleZoomModeCheckItem1";
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(440, 24);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 296);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(440, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 24);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 272);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(440, 24);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 272);
            // 
            // pdfFileOpenBarItem1
            // 
            pdfFileOpenBarItem1.Id = 0;
            pdfFileOpenBarItem1.ItemShortcut = new BarShortcut(Keys.Control | Keys.O);
            pdfFileOpenBarItem1.Name = "pdfFileOpenBarItem1";
            // 
            // pdfBarController1
            // 
            pdfBarController1.BarItems.Add(pdfFileOpenBarItem1);
            pdfBarController1.BarItems.Add(pdfFileSaveAsBarItem1);
            pdfBarController1.BarItems.Add(pdfFilePrintBarItem1);
            pdfBarController1.BarItems.Add(pdfFindTextBarItem1);
            pdfBarController1.BarItems.Add(pdfPreviousPageBarItem1);
            pdfBarController1.BarItems.Add(pdfNextPageBarItem1);
            pdfBarController1.BarItems.Add(pdfSetPageNumberBarItem1);
            pdfBarController1.BarItems.Add(pdfZoomOutBarItem1);
            pdfBarController1.BarItems.Add(pdfZoomInBarItem1);
            pdfBarController1.BarItems.Add(pdfZoom10CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom25CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom50CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom75CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom100CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom125CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom150CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom200CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom400CheckItem1);
            pdfBarController1.BarItems.Add(pdfZoom500CheckItem1);
            pdfBarController1.BarItems.Add(pdfSetActualSizeZoomModeCheckItem1);
            pdfBarController1.BarItems.Add(pdfSetPageLevelZoomModeCheckItem1);
            pdfBarController1.BarItems.Add(pdfSetFitWidthZoomModeCheckItem1);
            pdfBarController1.BarItems.Add(pdfSetFitVisibleZoomModeCheckItem1);
            pdfBarController1.BarItems.Add(pdfExactZoomListBarSubItem1);
            pdfBarController1.Control = pdfViewer1;
            // 
            // CntCrystalViewer
            // 
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(pdfViewer1);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "CntCrystalViewer";
            Size = new Size(440, 296);
            ((ISupportInitialize)barManager1).EndInit();
            ((ISupportInitialize)repositoryItemPageNumberEdit1).EndInit();
            ((ISupportInitialize)pdfBarController1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #region IControl member

        /// <summary>
        /// Each IControl member in this region forwards straight to the matching base Control
        /// member and adds no logic of its own.
        /// </summary>
        int IControl.Left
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

        /// <summary>
        /// Through IControl the name can only be read; it is set on the control itself.
        /// </summary>
        string IControl.Name
        {
            get
            {
                return base.Name;
            }
        }

        int IControl.Top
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

        int IControl.Width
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

        int IControl.Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// The defaults are passed through as they are, so calling SetBounds(10, 20) through
        /// IControl moves the control to 10,20 and also resizes it to 0 by 0.
        /// </summary>
        void IControl.SetBounds(int x, int y, int width = 0, int height = 0)
        {
            base.SetBounds(x, y, width, height);
        }

        bool IControl.Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        bool IControl.Visible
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

        int IControl.TabIndex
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

        bool IControl.TabStop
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

        Control IControl.Parent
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

        System.Windows.Forms.Form IControl.FindForm()
        {
            return base.FindForm();
        }

        void IControl.BringToFront()
        {
            base.BringToFront();
        }

        void IControl.SendToBack()
        {
            base.SendToBack();
        }

        /// <summary>
        /// The add and remove accessors subscribe the handler to the control's own event, so
        /// removing through the interface detaches what adding through it attached.
        /// </summary>
        event EventHandler IControl.Click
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

        event EventHandler IControl.DoubleClick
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

        event EventHandler IControl.Enter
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

        event EventHandler IControl.Leave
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

        event EventHandler IControl.LostFocus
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

        event KeyEventHandler IControl.KeyDown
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

        event KeyPressEventHandler IControl.KeyPress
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

        event KeyEventHandler IControl.KeyUp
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

        event MouseEventHandler IControl.MouseDown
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

        event MouseEventHandler IControl.MouseMove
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

        event MouseEventHandler IControl.MouseUp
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

        event EventHandler IControl.Resize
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

        void IControl.Select()
        {
            base.Select();
        }

        #endregion

        /// <summary>
        /// Makes up to five delete attempts, waiting one second before each, which allows about
        /// five seconds for the viewer or exporter to release the file.
        /// </summary>
        private void UnlockFile()
        {
            int iCont = 5;
            while (iCont > 0)
            {
                Thread.Sleep(1000);
                try
                {
                    // File.Delete does not throw for a missing file, so a path that was never
                    // written ends the loop on the first attempt.
                    System.IO.File.Delete(m_TempFileName);
                    iCont = 0;
                }
                catch
                {
                    // A failed attempt is swallowed and only uses up one retry; after five
                    // failures the temp file is left on disk.
                    iCont -= 1;
                }
            }
        }
    }
}
