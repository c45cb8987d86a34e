/*
 * Connection interceptor that runs a command each time EF Core opens a connection, built from a
 * fixed prefix and the document id it was constructed with.
 */
namespace TorvoDex
{
    using System;
    using System.Data;
    using System.Data.Common;
    using Microsoft.EntityFrameworkCore.Diagnostics;

    internal class SaveChangesInterceptorTablets : DbConnectionInterceptor
    {
        private int IdDocumento;

        public SaveChangesInterceptorTablets(int idDoc)
        {
            IdDocumento = idDoc;
        }

        public override void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData)
        {
            try
            {
                DbCommand cmd = connection.CreateCommand();
                // For an id of 42 the command text becomes compc.idp42.
                cmd.CommandText = $"compc.idp{IdDocumento}";
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
            catch (NullReferenceException)
            {
                // A NullReferenceException is ignored so the open still completes; other
                // exceptions from the command reach the caller.
                ;
            }
        }
    }
}
