/*
 * Contract for a control bound to a source, identified by ObjOrigen, ObjPOrigen, TablaOrigen and
 * TablaCOrigen. It carries type, format, caption and validation settings, and raises BeforeUpdate,
 * AfterUpdate, CaptionClick and TextChanged. It extends DraviVex.IControl and IControlTraducible
 * and redeclares CaptionControl with the same type.
 */
using System;

namespace RalvoVex
{
    public interface IControlEnlazable :DraviVex.IControl, IControlTraducible
    {
        string ObjOrigen { get; set; }

        string ObjPOrigen { get; set; }

        bool Modificado { get; set; }

        System.Drawing.Font Font { get; set; }

        EBorderStyles BorderStyle { get; set; }

        bool ReadOnly { get; set; }

        /// <summary>
        /// Text and Value are both Valor but are separate properties.
        /// </summary>
        DraviVex.Valor Text { get; set; }

        /// <summary>
        /// Write-only, like EObjetoValue: callers can assign through this interface but cannot read
        /// back.
        /// </summary>
        DraviVex.Valor Inicializa { set; }


        string TablaOrigen { get; set; }

        string TablaCOrigen { get; set; }

        string Descripcion { get; set; }

        ETipoDato TipoDato { get; set; }

        EFormatoCampo Formato { get; set; }

        /// <summary>
        /// Presentacion shares the EFormatoCampo type with Formato but is a distinct property.
        /// </summary>
        EFormatoCampo Presentacion { get; set; }


        bool Necesario { get; set; }

        bool Actualizable { get; set; }

        void AplicaEstilo();

        DraviVex.Valor EObjetoValue { set; }

        /// <summary>
        /// etiqueta asociado al control
        /// </summary>
        string CaptionControl { get; set; }

        /// <summary>
        /// indica cuando se mostrará la etiqueta
        /// </summary>
        bool CaptionVisible { get; set; }

        bool CaptionLink { get; set; }

        bool CaptionLinkOnLocked { get; set; }

        int CaptionWidth { get; set; }

        DraviVex.AlignmentConstants CaptionAlign { get; set; }

        /// <summary>
        /// indica cuando se mostrará la etiqueta
        /// </summary>
        ECaptionPosition CaptionPosition { get; set; }

        string ToolTipText { get; set; }

        DraviVex.Valor Value { get; set; }

        DraviVex.Valor ObjetoSincrono { get; }

        event EventHandler AfterUpdate;

        event BeforeUpdateEventHandler BeforeUpdate;
        /// <summary>
        /// The delegate is nested in the interface, so outside code names it
        /// IControlEnlazable.BeforeUpdateEventHandler.
        /// </summary>
        public delegate void BeforeUpdateEventHandler(object sender, BeforeUpdateEventArgs args);

        event CaptionClickEventHandler CaptionClick;
        public delegate void CaptionClickEventHandler(object sender, CaptionClickEventArgs args);

        event EventHandler TextChanged;

        ICntLabel ControlLabel { get; }

        bool EsTipoString();

        void ActualizaObjeto();
    }
}
