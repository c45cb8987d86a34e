/*
 * Contract for capturing a signature and handing it back as biometric text, Base64 or a saved
 * file, with errors returned by ref.
 */
namespace AhoraDispositivos
{
    public interface IWacom_Firmar { 
        string TextoVentana { get; set; }
        string TextoDocumento { get; set; }
        string ObtenerBiometriaFirma { get; }
        bool ObtenerFirma(ref string aError);
        string FirmaBase64(ref string aError);
        bool GuardarFirma(string aNomArchivo, ref string aError);
    }
}
