/*
 * Binds DevExpress reports and their subreports to one SQL data source built from the
 * application's connection service, and caches that source per instance. A report with no data
 * source gets the cached source. A report whose SQL source has the managed connection name gets
 * the cached source in its place, keeps its own queries, is filled and gets its data member back.
 * Fill errors are collected into the returned message. Unless filling is skipped, the connection
 * then has its credentials blacked out and stores only its name.
 */
using DraviVex;
using TorvoDex;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.DataAccess.Sql;
using DevExpress.XtraReports.UI;
using System;

namespace DraviVex.Reporting {
    internal class ReportDataSourceManager
    {
        /// <summary>
        /// Cache shared by every report this instance binds, so queries copied into it from one
        /// report stay there for later reports.
        /// </summary>
        private SqlDataSource _ds2;
        private IConexion _cx;
        internal string GetConnectionName() { return aou.atu.C(); }
        public ReportDataSourceManager()
        {
            _cx = GalmeTix.Current.GetService<IConexion>();
        }

        /// <summary>
        /// A passed source replaces the cache. Otherwise the cached source is returned, or null
        /// when the connection service was not found. A new source is built from the connection
        /// string only when neither exists.
        /// </summary>
        internal SqlDataSource GetSqlDataSource(SqlDataSource ds = null)
        {
            if (ds != null)
            {
                _ds2 = ds;
            }
            if (_cx == null || _ds2 != null)
            {
                return _ds2;
            }
            SqlDataSource ds2 = new SqlDataSource(new CustomStringConnectionParameters(_cx.ConnectionString));
            ds2.Name = GetConnectionName();
            ds2.ConnectionName = GetConnectionName();
            _ds2 = ds2;
            return ds2;
        }

        /// <summary>
        /// Binds the main report first, then each subreport that already has a report source, all
        /// to the same cached data source.
        /// </summary>
        internal void SetReportDataSource(XtraReport report, bool doNotFill = false)
        {
            SetReportDataSource(report, doNotFill, null);
            foreach (XRControl ctrl in report.AllControls<XRControl>())
            {
                if (ctrl is XRSubreport)
                {
                    XRSubreport subReport = ctrl as XRSubreport;
                    if (subReport.ReportSource != null)
                    {
                        SetReportDataSource(subReport.ReportSource, doNotFill, null);
                    }
                }
            }
        }

        internal string SetReportDataSource(XtraReport report, bool doNotFill = false, SqlDataSource _sds = null)
        {
            string errorMessage = aou.atu.c();
            bool needChangeDBConnection = false;
            if (report.DataSource == null)
            {
                if (doNotFill == false)
                {
                    report.DataSource = GetSqlDataSource(_sds);
                }
                else
                {
                    report.DataSource = GetSqlDataSource();
                }
                // With doNotFill true, any passed source is ignored and the cache is used as it
                // is; this branch never calls Fill.
                needChangeDBConnection = true;
            }
            else if(report.DataSource is SqlDataSource && (report.DataSource as SqlDataSource).ConnectionName == GetConnectionName())
            {
                needChangeDBConnection = true;
                SqlDataSource tempSql = report.DataSource as SqlDataSource;
                string tempDM = report.DataMember;
                SqlQueryCollection qc = tempSql.Queries;
                // References to the old source throughout the report are redirected to the cached
                // one. Old queries whose names the cached source lacks are then added, so the
                // report's bindings still find their queries.
                DevExpress.XtraReports.DataSourceManager.ReplaceDataSource(report, report.DataSource, GetSqlDataSource(_sds), true);
                foreach (SqlQuery sq in qc)
                {
                    if ((report.DataSource as SqlDataSource).Queries.ContainsName(sq.Name) == false)
                    {
                        (report.DataSource as SqlDataSource).Queries.Add(sq);
                    }
                }
                if(doNotFill == false)
                {
                    try
                    {
                        (report.DataSource as SqlDataSource).Fill();
                    }
                    catch (Exception ex)
                    {
                        if (errorMessage.Contains(ex.Message) == false)
                        {
                            string error = ex.Message;
                            // For an AggregateException whose first inner exception wraps another,
                            // the text of that innermost exception is appended after a separator.
                            if(ex is AggregateException && (ex as AggregateException).InnerExceptions.Count > 0 && (ex as AggregateException).InnerExceptions[0].InnerException != null)
                            {
                                error = error + aou.atu.D() + (ex as AggregateException).InnerExceptions[0].InnerException?.ToString();
                            }
                            if (errorMessage.Length > 0)
                            {
                                errorMessage = errorMessage + Environment.NewLine + error;
                            }
                            else
                            {
                                errorMessage = error;
                            }
                        }
                    }
                }
                // Restores the data member read before the swap.
                report.DataMember = tempDM;
            }
            // Covers both branches that assigned a source. With doNotFill true, the connection
            // keeps its credentials.
            if (needChangeDBConnection && doNotFill == false)
            {
                (report.DataSource as SqlDataSource).Connection.BlackoutCredentials();
                (report.DataSource as SqlDataSource).Connection.StoreConnectionNameOnly = true;
            }
            return errorMessage;
        }
    }
}
