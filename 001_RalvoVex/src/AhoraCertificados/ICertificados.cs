/*
 * Defines the Satelite choice between ERP and TPV, and the ICertificados contract.
 * EstablecerConexion takes the server, database, credentials and a Satelite. The other members
 * check, store, sign and validate certificates, and encrypt and decrypt strings with AES.
 */
using AhoraCertificados;
using DraviVex;

namespace AhoraCertificados
{
	public enum Satelite
	{
		ERP = 0,
		TPV = 1
	}

	public interface ICertificados
	{
		bool EstablecerConexion(string aServidor, string aBBDD, string aUsuario, string aClave, Satelite aSatelite);
		/// <summary>
		/// Failure is reported as a false result, with the message text passed back through a ref
		/// string. The storage and validation methods follow the same pattern.
		/// </summary>
		bool ComprobarCertificado(int aIdDocSesion, ref string aErrores, bool aSoftware = false);
		string FirmarDocumento();
		bool GuardarCertificadoBD64_DesdeRuta(string aEquipo, int aIdEmpresa, string aRutaCertificado, ref string lErrores);
		bool GuardarPasswordEncriptada(string aEquipo, int aIdEmpresa, string aClaveCertificado, ref string lErrores);
		bool LanzarAsistenteTBAI();
		bool MontarImagen_Binario(int aIdDoc, ref string lErrores);
		string AESEncrypt(string encriptarCadena);
		bool ValidarCertificado(ref string aErrores, Valor aCertificado, string aClave, ref string fechaCaducidad, ref string nombreCertificado, ref string otrosDatos);
		bool GuardarCertificadoBD64_Tabla(byte[] certificado, string claveCertificado, string varJSON, ref string errores);
		string AESDecrypt(string aCadenaDesencriptar);
	}
}
