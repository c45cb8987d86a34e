/*
 * Implements IWacom_Firmar by forwarding every signature operation to an external process through
 * a local named pipe. Each property access or method first calls EnviarAccion, which opens a fresh
 * connection, checks the handshake and writes a JSON envelope with the action code and optional
 * text; the caller then reads exactly one reply string into the shared scadena field. ObtenerFirma
 * and GuardarFirma treat an empty reply as success and any other text as the error, while
 * FirmaBase64 expects a JSON reply. Read failures are rethrown with a fixed prefix and only the
 * original message.
 */
using DraviVex;
using System;
using System.Linq;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text.Json;
using AhoraDispositivos;
using System.Windows;

namespace DraviVex
{
    public class Wacom : IWacom_Firmar
    {
        /// <summary>
        /// Reader and writer over pipeActual, replaced by each EnviarAccion call; every public
        /// member calls EnviarAccion before using it.
        /// </summary>
        StreamString ss;

        /// <summary>
        /// Connection behind ss; closed when the next EnviarAccion opens a new one.
        /// </summary>
        NamedPipeClientStream pipeActual;

        /// <summary>
        /// System.Text.Json writes enums as numbers by default, so these numeric values are what
        /// the other process receives; renumbering them changes the protocol.
        /// </summary>
        public enum EAccionWacom
        {
            GetTextoVentana = 0,
            SetTextoVentana = 1,
            ObtenerFirma = 2,
            GetTextoDocumento = 3,
            SetTextoDocumento = 4,
            ObtenerBiometriaFirma = 5,
            FirmaBase64 = 6,
            GuardarFirma = 7
        };
        public class ComunicacionWacom
        {
            private EAccionWacom accionAEjecutar;
            public EAccionWacom AccionAEjecutar { get => accionAEjecutar; set => accionAEjecutar = value; }
            private string stexto;
            public string Texto { get => stexto; set => stexto = value; }

        }
        /// <summary>
        /// Shape of the JSON reply to FirmaBase64; default deserialization matches property names
        /// case-sensitively, so the reply must use the keys Texto and Error exactly.
        /// </summary>
        public class ResultadoWacom
        {
            private string stexto;
            public string Texto { get => stexto; set => stexto = value; }
            private string serror;
            public string Error { get => serror; set => serror = value; }

        }
        public string TextoVentana {
            get {
                EnviarAccion(EAccionWacom.GetTextoVentana);

                try { scadena= ss.ReadString(); }
                catch (Exception ex) { throw new Exception($@"{ "Proceso Wacom:"}{ex.Message}"); }

                return scadena;

            }
            set {
                // The reply is read even though the setter discards it, so the exchange completes
                // before the next call closes this connection.
                EnviarAccion(EAccionWacom.SetTextoVentana, value);
                try { scadena = ss.ReadString(); }
                catch (Exception ex) { throw new Exception($@"{ "Proceso Wacom:" }{ex.Message}"); }

            }
                        
        }

        public string TextoDocumento {
            get {
                EnviarAccion(EAccionWacom.GetTextoDocumento);
                try { scadena= ss.ReadString(); }
                catch (Exception ex) { throw new Exception($@"{ "Proceso Wacom:" }{ex.Message}"); }

                return scadena;
            }
            set {

                EnviarAccion(EAccionWacom.SetTextoDocumento, value);
                try { scadena= ss.ReadString(); }
                catch (Exception ex) { throw new Exception($@"{ "Proceso Wacom:" }{ex.Message}"); }

            }
        }

        public bool ObtenerFirma(ref string aError)
        {
            EnviarAccion(EAccionWacom.ObtenerFirma);
            var conexion = GalmeTix.Current.GetService<TorvoDex.IConexion>();
            try
            {
                scadena = ss.ReadString();
                // A reply containing this text is translated through conexion.Traducir and thrown;
                // the catch below then wraps it once more with the prefix.
                if (scadena.Contains("Sessión cerrada")) {
                    throw new Exception(conexion.Traducir(8975, scadena)); 
                }
            }
            catch (Exception ex)
            {
                throw new Exception($@"{ "Proceso Wacom:" }{ex.Message}"); 
            }

            aError = "";

            // Example: reply "" leaves aError as "" and returns true; reply "timeout" sets aError
            // to "timeout" and returns false.
            if (scadena != "")
                aError = scadena;

            return scadena == "";
        }

        public string ObtenerBiometriaFirma
        {
            get
            {
                EnviarAccion(EAccionWacom.ObtenerBiometriaFirma);
                try { scadena= ss.ReadString(); }
                catch (Exception ex) { throw new Exception($@"{ "Proceso Wacom:" }{ex.Message}"); }

                return scadena;
            }
        }

        public string FirmaBase64(ref string aError)
        {
            EnviarAccion(EAccionWacom.FirmaBase64);
            try { scadena= ss.ReadString(); }
            catch (Exception ex) { throw new Exception($@"{ "Proceso Wacom:" }{ex.Message}"); }

            ResultadoWacom data = new ResultadoWacom();
            // A reply that is not valid JSON throws JsonException here, outside the try, so it
            // reaches the caller unwrapped.
            data = JsonSerializer.Deserialize<ResultadoWacom>(scadena);

            aError = data.Error;
            return data.Texto;

        }

        public bool GuardarFirma(string aNomArchivo, ref string aError)
        {

            EnviarAccion(EAccionWacom.GuardarFirma, aNomArchivo);
            try { scadena = ss.ReadString(); }
            catch (Exception ex) { throw new Exception($@"{ "Proceso Wacom:"}{ex.Message}"); }

            aError = "";
 
            if (scadena != "")
                aError = scadena;

            return aError == "";

        }

        private void EnviarAccion(EAccionWacom pAccion, string pTexto = "")
        {
            var conexion = GalmeTix.Current.GetService<TorvoDex.IConexion>();
            var identifier = $@"{@"AHORAWIN_Main"}{conexion.MainThreadId.ToString()}"; 
            // Only one connection is kept: the previous one is disposed first, so its reply must
            // already have been read before the next action is sent.
            pipeActual?.Dispose();
            var pipeClient = new NamedPipeClientStream(".", identifier, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.None);
            pipeActual = pipeClient;

            try { pipeClient.Connect(2000); }
            catch (Exception ex) { throw new Exception($@"{ "el proceso de PILOTO_Firma_Auto no está arrancado o este proceso no lo ha registrado correctamente (faltaría alguna línea del tipo: NamedPipeMainThreadId = \"" }{identifier}{ "\"; en el ini que hay junto a PILOTO_Firma_Auto.exe. Error while connecting to the server. "}", ex); }

            ss = new StreamString(pipeClient);
            var str = ss.ReadString();
            // The server's first string must equal the pipe name, ignoring case, before any
            // request is written.
            if (str.ToLower() != identifier.ToLower()) { throw new Exception(@"El mensaje recibido no se corresponde correctamente con el identificador emitido desde AHORAWIN."); } 
            
            ComunicacionWacom com = new ComunicacionWacom();
            com.AccionAEjecutar = pAccion;
            com.Texto = pTexto;

            // The request reuses the report JSON envelope with the communication action and
            // carries the ComunicacionWacom payload as a nested object.
            var auxiliarJSON = new Renravia.CrystalReports.JSONCrystalReport()
            {
                Accion = Renravia.CrystalReports.JSONCrystalReportAction.ComunicacionWACOM,
                ComunicacionWacomAuxiliar = com
            };

            var result_string = JsonSerializer.Serialize(auxiliarJSON);
            ss.WriteString(result_string);

        }

        /// <summary>
        /// Latest reply, shared by all members; each call overwrites it, so its value holds only
        /// until the next read.
        /// </summary>
        private string scadena = "";
    }
}
