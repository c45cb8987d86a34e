/*
 * Turns the first-run answers in a SettingsErp into its lasting configuration and writes it as
 * indented JSON next to the assembly. Along the way it builds a progress text that never includes
 * the passwords. Any failure turns that text, plus the exception details, into a
 * ConfiguradorDatabaseExecException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Microsoft.Data.SqlClient;

namespace DraviVex;

public class ConfiguradorDatabaseExecException : Exception 
{
    public ConfiguradorDatabaseExecException(string message) : base(message)
    {
    }
}
public static class ConfiguradorDatabase
{   
    /// <summary>
    /// Rellena el fichero de configuracion a partir de los datos de primera ejecucion rellenados por la aplicacion
    /// </summary>
    /// <returns>True si la ejecucion fue correcta  </returns>
    /// <exception cref="ConfiguradorDatabaseExecException">En caso de problemas cae con un  ConfiguradorDatabaseExecException con conexion y stackTrace</exception>
    public static bool ConfiguraFirstRun(SettingsErp settings)
    {
        // The log text grows step by step, so an exception message shows which step was reached
        // last.
        var salida = Strings.Items(0);
        try
        {
            var first = settings.FirstRun;
            var Sqlconnection = new SqlConnectionStringBuilder();
            Sqlconnection.DataSource = first.InstanciaSQL;
            Sqlconnection.UserID = first.UsuarioSA;
            Sqlconnection.Password = first.PasswordSA;
            Sqlconnection.TrustServerCertificate = false;
#pragma warning disable CS0618 // El tipo o el miembro están obsoletos
            Sqlconnection.Encrypt = false;
#pragma warning restore CS0618 // El tipo o el miembro están obsoletos
                
                
           
           
            salida += Strings.Items(1) +  first.InstanciaSQL + Strings.Items(2);
            salida += Strings.Items(3) + first.UsuarioSA + Strings.Items(2);
            // Passwords appear only as four asterisks, which keeps the entered secrets out of the
            // log text.
            salida += Strings.Items(4) + "****" + Strings.Items(2);
           
            salida += Strings.Items(5) + first.UsuarioERP + Strings.Items(2);
            salida += Strings.Items(6) + "****" + Strings.Items(2);
                
           
            // Creamos la conexion para el fichero de configuracion 
            var conexion = new ConexionSettings
            {
                BaseDeDatos = first.NombreBaseDatos,
                NombreConexion = first.NombreBaseDatos,
                Servidor = first.InstanciaSQL
            };
            // Any earlier connection list is replaced by this single entry, which uses the
            // database name both as its name and its database.
            settings.Conexiones = new List<ConexionSettings> { conexion };
            settings.UltimoUsuario = first.UsuarioERP;
            settings.UltimaConexion = first.NombreBaseDatos;
            var options = new JsonSerializerOptions { WriteIndented = true };
            string jsonErpSettings = Strings.Items(7);
            // Assembly.Location is a file path, so Parent gives the folder that holds the
            // assembly, where the file is written.
            var assemblyLocationInfo = new DirectoryInfo(typeof(ConfiguradorDatabase).Assembly.Location);
            string fichero = Path.Combine(assemblyLocationInfo.Parent.FullName, jsonErpSettings);
            // FirstRun is cleared before serializing so the first-run block and its passwords are
            // not saved; the local variable 'first' still holds the values.
            settings.FirstRun = null;
            string jsonString = JsonSerializer.Serialize(settings, options);
            salida += Strings.Items(8);
                
            File.WriteAllText(fichero, jsonString);
            
            return true;
        }
        catch (Exception ex)
        {
            salida += ex.ToString();
            // The settings object has already been changed by this point, even if the write
            // failed.
            throw new ConfiguradorDatabaseExecException(salida);
        }
        
        
    }
}
