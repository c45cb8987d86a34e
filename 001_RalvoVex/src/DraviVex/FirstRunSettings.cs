/*
 * Holds the values entered on first run: the SQL administrator and ERP credentials, the SQL
 * instance, the database name and a DACPAC file path.
 */
namespace DraviVex;

public class FirstRunSettings
{
    /// <summary>
    /// Each property simply reads and writes its own private field, with no checks.
    /// </summary>
    private string _usuarioSa;   public string UsuarioSA { get { return _usuarioSa; } set { _usuarioSa = value; } }    
    private string _passwordSa;  public string PasswordSA { get { return _passwordSa; } set { _passwordSa = value; } }    
    private string _usuarioErp;  public string UsuarioERP { get { return _usuarioErp; } set { _usuarioErp = value; } }    
    private string _passwordErp; public string PasswordERP { get { return _passwordErp; } set { _passwordErp = value; } }
    private string _instancia;   public string InstanciaSQL { get { return _instancia;} set { _instancia = value; } } 
    private string _nombreBbdd;  public string NombreBaseDatos { get { return _nombreBbdd;} set { _nombreBbdd = value; } }  
    private string _ficheroDacPac; public string FicheroDacPac { get { return _ficheroDacPac;} set { _ficheroDacPac = value; } }  
}
