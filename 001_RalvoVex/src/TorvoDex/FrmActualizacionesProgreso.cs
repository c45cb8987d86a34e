/*
 * Shows a fixed-size progress window with no close box: a busy panel above a 0–100 bar that is
 * mirrored to the taskbar, both public so code outside the form can update them.
 */
using RalvoVex;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;
using System;

namespace TorvoDex
{
    public class FrmActualizacionesProgreso : RalvoVex.Form
    {
        private System.ComponentModel.IContainer components = null;
        public ProgressPanel ppMensaje;
        public CntProgressBar pbUpdate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pbUpdate = new CntProgressBar();
            ppMensaje = new ProgressPanel();
            ((System.ComponentModel.ISupportInitialize)pbUpdate.Properties).BeginInit();
            SuspendLayout();
            // 
            // pbUpdate
            // 
            pbUpdate.Location = new System.Drawing.Point(12, 57);
            pbUpdate.Max = 100;
            pbUpdate.Min = 0;
            pbUpdate.Name = "pbUpdate";
            pbUpdate.Properties.ShowTitle = true;
            pbUpdate.Properties.Step = 1;
            pbUpdate.ShowProgressInTaskBar = true;
            pbUpdate.Size = new System.Drawing.Size(608, 26);
            pbUpdate.TabIndex = 7;
            pbUpdate.Value = 0;
            // 
            // ppMensaje
            // 
            ppMensaje.Appearance.BackColor = System.Drawing.Color.Transparent;
            ppMensaje.Appearance.Options.UseBackColor = true;
            ppMensaje.AppearanceDescription.Options.UseTextOptions = true;
            ppMensaje.AppearanceDescription.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            ppMensaje.Caption = "Actualizando ...";
            ppMensaje.Description = "Actualizando el sistema, no cierre esta ventana por favor.";
            ppMensaje.Location = new System.Drawing.Point(12, 12);
            ppMensaje.Name = "ppMensaje";
            ppMensaje.Size = new System.Drawing.Size(608, 39);
            ppMensaje.TabIndex = 6;
            ppMensaje.Text = "Espere un momento por favor...";
            // 
            // FrmActualizacionesProgreso
            // 
            AccessibleName = "FrmActualizacionesProgreso";
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            ClientSize = new System.Drawing.Size(636, 97);
            ControlBox = false;
            Controls.Add(pbUpdate);
            Controls.Add(ppMensaje);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Name = "FrmActualizacionesProgreso";
            Text = "FrmActualizacionesProgreso";
            ((System.ComponentModel.ISupportInitialize)pbUpdate.Properties).EndInit();
            ResumeLayout(false);
        }

        public FrmActualizacionesProgreso()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace, so a failed layout setup reaches the
                // caller.
                throw;
            }
        }
    }
}
