/*
 * Runs one SQL Server statement right after a connection opens, so queries on that connection
 * treat double-quoted text as string literals rather than identifiers.
 */
using System.Data;
using System.Data.Common;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace TorvoDex
{
    /// <summary>
    /// Turns QUOTED_IDENTIFIER off on every connection the context opens.
    /// </summary>
    internal class DbConnectionInterceptorSetQuotedOff : DbConnectionInterceptor
    {
        /// <summary>
        /// Only the synchronous open is overridden; an asynchronous open goes through
        /// ConnectionOpenedAsync, which this class leaves as the base does.
        /// </summary>
        public override void ConnectionOpened(DbConnection connection, ConnectionEndEventData eventData)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "SET QUOTED_IDENTIFIER OFF";
                cmd.CommandType = CommandType.Text;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
