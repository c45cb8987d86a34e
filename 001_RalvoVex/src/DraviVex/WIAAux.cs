/*
 * Asks a separate scanning process, over a local named pipe, to scan into fileName and reports
 * whether that file then exists. The pipe name is a fixed prefix plus the main thread id from the
 * connection service; after connecting, the server must first send back that same name, compared
 * ignoring case, before the JSON scan request is written.
 */
using TorvoDex;
using System;
using System.IO.Pipes;
using System.Security.Principal;
using System.Text.Json;
using System.Windows;
using AhoraDispositivos;
namespace DraviVex
{
    public class WIAAux
    {
        public static bool EscaneaDocumento(string fileName)
        {
            var conexion = GalmeTix.Current.GetService<TorvoDex.IConexion>();
            var identifier = $@"{@"AHORAWIN_Main"}{conexion.MainThreadId.ToString()}"; 
            var pipeClient = new NamedPipeClientStream(".", identifier, PipeDirection.InOut, PipeOptions.None, TokenImpersonationLevel.None);
            try
            {
                // Waits up to 2000 ms; a timeout or a missing server is rethrown with the expected
                // pipe name in the message.
                pipeClient.Connect(2000);
            }
            catch(Exception ex)
            {
                throw new Exception($@"{ "el proceso de PILOTO_Scanner_Auto no está arrancado o este proceso no lo ha registrado correctamente (faltaría alguna línea del tipo: NamedPipeMainThreadId = \"" }{identifier}{ "\"; en el ini que hay junto a PILOTO_Scanner_Auto.exe. Error while connecting to the server. "}", ex);
            }

            StreamString ss = new StreamString(pipeClient);
            
                var str = ss.ReadString();
                if (str.ToLower() != identifier.ToLower()) { throw new Exception(@"El mensaje recibido no se corresponde correctamente con el identificador emitido desde AHORAWIN."); }
           
            var processNameResponse = JsonSerializer.Serialize(new Renravia.CrystalReports.JSONCrystalReport()
            {
                Accion = Renravia.CrystalReports.JSONCrystalReportAction.CREscanear,
                Fichero = fileName
            });
            ss.WriteString(processNameResponse);
            string respuesta = "";
            try
            {
                respuesta = ss.ReadString();
            }
            catch(Exception)
            {
                // A failed read of the reply is reported as false instead of an exception.
                return false;
            }
            if (respuesta != "OK")
            {
                // Any reply other than "OK" is followed by a second string holding the error text,
                // which is thrown.
                string error = ss.ReadString();
                throw new Exception($@"{ "Error en comunicación con AHORAWIN\n"}{error}");
            }
            pipeClient.Close();

            if (System.IO.File.Exists(fileName))
                return true;

            return false;
        }
    }
}
