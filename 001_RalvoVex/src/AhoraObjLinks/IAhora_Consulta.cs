/*
 * Query contract built on IItem. ISQLCampo fields are added with AñadirCampo or looked up with
 * CampoGet. PreparaConsulta receives aFrom, an optional aFromSust and a level limit that defaults
 * to 0. GeneraSQL and ConsultaSQL produce the statement, and Where, Join and WhereCol expose its
 * pieces. Preparada, Ejecucion and SoloLectura are read-only flags that callers can check.
 */
using DraviVex;
using TorvoDex;
using System;

namespace AhoraObjLinks
{
    public interface IAhora_Consulta : IItem
    {
        ISQLCampo AñadirCampo(String aTabla, String aCampo, String aCondicion, Valor aValor, String aConector);

        ISQLCampo CampoGet(Valor aCampo, String aTabla = "");

        IVB6Collection<ISQLCampo> CamposConsulta { get; }

        String CamposConsultaSQL(String aObjetoStr = "");

        ISQLCampo CampoSeleccGet { get; }

        /// <summary>
        /// Write-only counterpart of CampoSeleccGet. It takes a String while the getter returns an
        /// ISQLCampo, so the pair cannot be one property.
        /// </summary>
        String CampoSeleccSet { set; }

        Boolean CargaCampos(String aObjetoStr = "");

        String ConsultaSQL(Boolean aPideValores = true, Object Propietario = null);

        Boolean Ejecucion { get; }

        Boolean GeneraSQL();

        String Join { get; }

        int NivelesMax { get; }

        Boolean PreparaConsulta(String aFrom, String aFromSust = "", int aNivelesMax = 0);

        Boolean Preparada { get; }

        Valor RecargarCampos(String aObjetoStr = "");

        Boolean Show_SoloLectura(String aObjetoStr, IForm aPropietario = null, Boolean aModal = true);

        Boolean Show_Valores(IForm aPropietario = null, Boolean aModal = true);

        Boolean Show_Valores_Cancelado { get; }

        Boolean SoloLectura { get; }

        int ValoresPregunta { get; }

        int ValoresPregunta_SinAsignar { get; }

        String Where { get; }

        IVB6Collection<ISQLWhere> WhereCol { get; }

        public Boolean Show(IForm aParent, Boolean aVentanaNueva = false, Boolean aModal = false);
        public IFrmBusquedasListados PantallaParametros { get; }

        IBuscador Buscador { get; set; }
    }
}
