/*
 * Adds a SqlParameter built from a Valor, typing strings and empty values as VarChar, with empty
 * values sent as DBNull.
 */
using DraviVex;
using Microsoft.Data.SqlClient;
using System.Data;

namespace TorvoDex
{
	public static class SqlParameterCollecionExtensions
	{
		public static void AddFromValor(this SqlParameterCollection collection, string name, Valor valor)
		{
			object? value = valor.ToObject();

			var sqlParameter = new SqlParameter(name, value);

			if (value is string)
			{
				string strValue = value.ToString();
				sqlParameter.SqlDbType = SqlDbType.VarChar;
				// Shorter strings get a fixed Size of 8000, so "abc" is sent with Size 8000;
				// strings of 8000 characters or more leave Size unset here.
				if (strValue.Length < 8000)
					sqlParameter.Size = 8000;
			}
			else if (value is ValorEmpty)
			{
				sqlParameter.SqlDbType = SqlDbType.VarChar;
				sqlParameter.Value = DBNull.Value;
			}

			collection.Add(sqlParameter);
		}
	}
}
