/*
 * Enumerates service actions; Parar is 0, so it is the enum's default value.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using DraviVex;
using AhoraCertificados;

namespace AhoraCertificados
{
	public enum eServicioAcciones
	{
		Iniciar = 1,
		Parar = 0,
		Reiniciar = 2
	}
}
