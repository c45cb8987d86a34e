/*
 * Breaks a single T-SQL SELECT, including one joined by UNION, UNION ALL, INTERSECT or EXCEPT,
 * into editable parts using the SQL Server script parser, then rebuilds text from those parts.
 * ParseSql produces a CadenaSqlSelect that holds clause strings, three parallel select-list views,
 * a CondicionWhere tree for the WHERE and a list of following queries. The caller can then add
 * WHERE conditions or a validated ORDER BY and call ToString to get the statement back. GetWhere
 * and GetWhereCrystal rewrite the parsed WHERE tree with a table prefix or with @ parameters, and
 * SqlStructs flattens its leaf conditions into SqlStruct rows. AgregaAlias and QuitarAlias are
 * independent text helpers that add and strip aliases.
 */
using TorvoDex;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using Microsoft.SqlServer.Management.SqlParser.SqlCodeDom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace LorlaRo
{
    /// <summary>
    /// Instances come only from ParseSql or the other static members, because the constructor is
    /// private. ParseSql gives each query its own instance, and concatenated queries are nested
    /// instances held in ConsultasConcatenadas.
    /// </summary>
    public class CadenaSqlSelect
    {
        /********** Atributos **********/

        private string _Select = null;
        private string _From = null;
        private string _Where = null;
        private string _GroupBy = null;
        private string _Having = null;
        private string _OrderBy = null;
        /// <summary>
        /// Root of the condition tree built from the parsed WHERE clause. It is set only by
        /// ParseSql and is not updated by AddWhere.
        /// </summary>
        private CondicionWhere _CondicionesWhere = null;
        private readonly IEnumerable<CampoOrderBy> _CamposOrderBy;
        /// <summary>
        /// Receives one entry for each ORDER BY item on every successful AñadeOrderBy call. Entries
        /// are appended and never cleared.
        /// </summary>
        private List<CampoOrderBy> _CamposOrderBy2 = new List<CampoOrderBy>();

        /// <summary>
        /// CamposSelect, CamposSelectSinAlias and CamposSelectSoloAlias are filled together, one
        /// entry per select-list item, so the same index refers to the same item in all three.
        /// </summary>
        List<string> _CamposSelect = null;
        List<string> _CamposSelectSinAlias = null;
        List<string> _CamposSelectSoloAlias = null;
        /// <summary>
        /// Queries that follow this one in a set operation, in source order. It stays null for a
        /// plain SELECT.
        /// </summary>
        List<ConsultaConcatenada> _ConsultasConcatenadas = null;

        /********** Propiedades **********/

        public string Select
        {
            get { return this._Select; }
            set { this._Select = value; }
        }
        public string From
        {
            get { return this._From; }
            set { this._From = value; }
        }
        /// <summary>
        /// When filled by ParseSql this holds the parser's text for the clause, keyword included.
        /// AddWhere rewrites it with a leading " Where ".
        /// </summary>
        public string Where
        {
            get { return this._Where; }
            set
            {
                this._Where = value;
            }
        }
        public string GroupBy
        {
            get { return this._GroupBy; }
            set { this._GroupBy = value; }
        }
        public string Having
        {
            get { return this._Having; }
            set { this._Having = value; }
        }
        public string OrderBy
        {
            get { return this._OrderBy; }
            set { this._OrderBy = value; }
        }
        public CondicionWhere CondicionesWhere
        {
            get { return this._CondicionesWhere; }
            set { this._CondicionesWhere = value; }
        }
        public IEnumerable<CampoOrderBy> CamposOrderBy
        {
            get { return _CamposOrderBy; }
        }
        public List<string> CamposSelect
        {
            get
            {
                return _CamposSelect;
            }

            set
            {
                _CamposSelect = value;
            }
        }
        public List<string> CamposSelectSinAlias
        {
            get
            {
                return _CamposSelectSinAlias;
            }

            set
            {
                _CamposSelectSinAlias = value;
            }
        }
        public List<string> CamposSelectSoloAlias
        {
            get
            {
                return _CamposSelectSoloAlias;
            }

            set
            {
                _CamposSelectSoloAlias = value;
            }
        }
        /// <summary>
        /// ToString appends these after this query's own clauses, each one preceded by its operator
        /// keyword.
        /// </summary>
        public List<ConsultaConcatenada> ConsultasConcatenadas
        {
            get
            {
                return _ConsultasConcatenadas;
            }

            set
            {
                _ConsultasConcatenadas = value;
            }
        }

        /********** Constructor **********/

        private CadenaSqlSelect()
        {
        }

        /// <summary>
        /// Flattens a tree of set operations into its plain query specifications, recursing through
        /// every child of a binary node. A non-binary expression is cast directly, so anything
        /// other than a query specification throws InvalidCastException.
        /// </summary>
        private List<SqlQuerySpecification> _SqlSelectQuerySpecification(SqlQueryExpression queryExpression)
        {
            List<SqlQuerySpecification> retorno = new List<SqlQuerySpecification>();
            if (queryExpression is SqlBinaryQueryExpression)
            {
                foreach (SqlCodeObject sqlCodeObject in queryExpression.Children)
                {
                    retorno.AddRange(_SqlSelectQuerySpecification((SqlQueryExpression)sqlCodeObject));
                }
            }
            else
            {
                retorno.Add((SqlQuerySpecification)queryExpression);
            }
            return retorno;
        }

        /// <summary>
        /// Wraps each computed select-list item of the first query in parentheses and gives it an
        /// alias numbered from 1. For example, "SELECT a, b+c, d*2 FROM t" becomes "SELECT a, (b+c)
        /// AS Campo1, (d*2) AS Campo2 FROM t", and column a is left as it is.
        /// </summary>
        public static string AgregaAlias(string sql)
        {
            SqlQuerySpecification SqlSelectQuery = null;
            ParseResult parseResult = Parser.Parse(sql);
            CadenaSqlSelect CadenaSql = new CadenaSqlSelect();
            // Only the first statement of the first batch is read. If that statement is not a
            // SELECT, the as-cast yields null and the member access throws NullReferenceException.
            SqlSelectSpecification selectSpecification = (parseResult.Script.Batches[0].Statements[0] as SqlSelectStatement)
                .SelectSpecification;

            // Index 0 is the first query specification of a set operation, so later queries in a
            // UNION keep their expressions unaliased.
            SqlSelectQuery = CadenaSql._SqlSelectQuerySpecification(selectSpecification.QueryExpression)[0];
            int i = 1;
            if (SqlSelectQuery != null)
            {
                // The counter i grows only for binary scalar expressions, so aliases stay
                // consecutive even when plain columns sit between computed items.
                foreach (SqlSelectScalarExpression scalarExpression in SqlSelectQuery.SelectClause.Children.OfType<SqlSelectScalarExpression>())
                {
                    if (scalarExpression.Expression is SqlBinaryScalarExpression)
                    {
                        // string.Replace works on the whole statement, so every occurrence of the
                        // expression's text is wrapped, including any outside the select list.
                        sql = sql.Replace(scalarExpression.Expression.Sql, "(" + scalarExpression.Expression.Sql + ") AS Campo" + i);
                        i++;
                    }
                }
            }
            return sql;
        }

        /// <summary>
        /// Splits a SELECT into its clauses, each kept with its keyword ("FROM ...", "WHERE ...",
        /// "ORDER BY ..."), with its select-list fields, its WHERE condition tree and, for set
        /// operations, the following queries with their operators.
        /// </summary>
        public static CadenaSqlSelect ParseSql(string sql)
        {
            // The statement is parsed without checking parseResult.Errors. Reading the first
            // statement of the first batch fails with NullReferenceException if it is not a
            // SELECT.
            ParseResult parseResult = Parser.Parse(sql);
            SqlSelectSpecification selectSpecification = (parseResult.Script.Batches[0].Statements[0] as SqlSelectStatement)
                .SelectSpecification;
            List<KeyValuePair<OperadorConsulta, SqlQuerySpecification>> consultas = new List<KeyValuePair<OperadorConsulta, SqlQuerySpecification>>();
            // Union is only a placeholder for the first query, which has no preceding operator.
            // The Skip(1) below drops it.
            _ConsultasDe(selectSpecification.QueryExpression, OperadorConsulta.Union, consultas);

            CadenaSqlSelect CadenaSql = _DesdeConsulta(consultas[0].Value);
            // ToString writes the ORDER BY after the concatenated queries only when there are some,
            // so a single query keeps the list null.
            if (consultas.Count > 1)
            {
                CadenaSql.ConsultasConcatenadas = consultas.Skip(1)
                    .Select(c => new ConsultaConcatenada { Operador = c.Key, Consulta = _DesdeConsulta(c.Value) }).ToList();
            }
            // The ORDER BY is read from the whole select specification rather than from a single
            // query, because with set operations it applies to the combined result.
            CadenaSql.OrderBy = selectSpecification.OrderByClause?.Sql;
            return CadenaSql;
        }

        /// <summary>
        /// Walks a set-operation tree left to right, pairing each leaf query with the operator that
        /// joins it to what comes before. For example, ((A UNION B) EXCEPT C) yields (Union, A),
        /// (Union, B), (Except, C).
        /// </summary>
        private static void _ConsultasDe(SqlQueryExpression queryExpression, OperadorConsulta operador, List<KeyValuePair<OperadorConsulta, SqlQuerySpecification>> consultas)
        {
            if (queryExpression is SqlBinaryQueryExpression binaria)
            {
                _ConsultasDe(binaria.Left, operador, consultas);
                // The right operand takes the node's operator, mapped by name. Enum.Parse throws
                // ArgumentException when OperadorConsulta has no member with the same name as the
                // parser's operator.
                _ConsultasDe(binaria.Right, (OperadorConsulta)Enum.Parse(typeof(OperadorConsulta), binaria.Operator.ToString()), consultas);
            }
            else
            {
                consultas.Add(new KeyValuePair<OperadorConsulta, SqlQuerySpecification>(operador, (SqlQuerySpecification)queryExpression));
            }
        }

        /// <summary>
        /// Builds one CadenaSqlSelect from a single query specification. Optional clauses that are
        /// absent stay null, which ToString then skips. OrderBy and ConsultasConcatenadas are left
        /// for ParseSql to set.
        /// </summary>
        private static CadenaSqlSelect _DesdeConsulta(SqlQuerySpecification consulta)
        {
            CadenaSqlSelect CadenaSql = new CadenaSqlSelect
            {
                Select = consulta.SelectClause.Sql,
                From = consulta.FromClause?.Sql,
                Where = consulta.WhereClause?.Sql,
                GroupBy = consulta.GroupByClause?.Sql,
                Having = consulta.HavingClause?.Sql,
                CamposSelect = new List<string>(),
                CamposSelectSinAlias = new List<string>(),
                CamposSelectSoloAlias = new List<string>()
            };
            // Examples: "t.Nombre AS N" adds "t.Nombre AS N", "t.Nombre" and "N". "t.Id" adds
            // "t.Id", "t.Id" and "Id". "a+b" adds "a+b" to all three lists. A child that is not a
            // scalar expression keeps its own text in all three lists.
            foreach (SqlCodeObject campo in consulta.SelectClause.Children)
            {
                CadenaSql.CamposSelect.Add(campo.Sql);
                SqlSelectScalarExpression scalarExpression = campo as SqlSelectScalarExpression;
                CadenaSql.CamposSelectSinAlias.Add(scalarExpression == null ? campo.Sql : scalarExpression.Expression.Sql);
                // Without an alias, a column reference is known by its last name part and any other
                // expression by its text.
                SqlColumnRefExpression columna = scalarExpression?.Expression as SqlColumnRefExpression;
                CadenaSql.CamposSelectSoloAlias.Add(scalarExpression?.Alias != null ? scalarExpression.Alias.Sql
                    : columna != null ? columna.MultipartIdentifier.Identifiers.Last().Sql : CadenaSql.CamposSelectSinAlias.Last());
            }
            if (consulta.WhereClause != null)
            {
                CadenaSql.CondicionesWhere = _RecorreSqlBooleanExpression(consulta.WhereClause.Expression, CadenaSql, null);
            }
            return CadenaSql;
        }

        /********** Public **********/

        public void AddWhere(string where)
        {
            // Null is ignored and leaves Where unchanged.
            if (where == null)
            {
                return;
            }
            where = where.Trim();
            // A caller may pass the condition with or without its WHERE keyword. Both "WHERE a=1"
            // and "a=1" end up as "a=1".
            if (where.Trim().StartsWith("WHERE", StringComparison.OrdinalIgnoreCase))
            {
                where = where.Substring(5).Trim();
            }
            // Example: starting from null, AddWhere("a=1") gives " Where a=1", and a following
            // AddWhere("b=2") gives " Where (a=1) AND (b=2)". Only the Where string changes, so
            // GetWhere, GetWhereCrystal and SqlStructs still reflect the tree parsed by ParseSql.
            if (this.Where == null)
            {
                Where = " Where " + where;
                return;
            }
            else
            {
                // Keeps the existing condition and ANDs the new one onto it, each in parentheses
                // so OR inside either side cannot rebind. Trim and Substring(5) drop the leading
                // "Where" of the stored value, which this method writes as " Where ", and Trim
                // then removes the remaining space. A Where assigned directly through the
                // property must also start with a five-character keyword or the cut lands in the
                // wrong place.
                Where = " Where (" + Where.Trim().Substring(5).Trim() + ") AND (" + where + ")";
            }
        }

        /// <summary>
        /// Validates an ORDER BY by parsing it together with the current clauses. On success it
        /// stores the ORDER BY and records its items. Null input returns false with error left
        /// null. Parse errors and exceptions return false with error set, and OrderBy stays
        /// unchanged.
        /// </summary>
        public bool AñadeOrderBy(string orderby, out string error)
        {
            error = null;
            try
            {
                if (orderby == null)
                {
                    return false;
                }
                // Text without the keyword gets it added, so "Nombre DESC" becomes "Order By
                // Nombre DESC".
                if (orderby.IndexOf("ORDER BY", StringComparison.OrdinalIgnoreCase) == -1)
                {
                    orderby = "Order By " + orderby;
                }
                orderby = orderby.Trim();

                // The test statement joins only Select, From and Where. GroupBy and Having are not
                // part of the check.
                string SQL = this.Select + " " + this.From + " " + this.Where + " " + orderby;
                ParseResult parseResult = Parser.Parse(SQL);
                // Warnings are ignored. Only the first real error is reported, together with the
                // statement that was tried.
                var errores = parseResult.Errors.Where(f => !f.IsWarning);
                if (errores.Count() > 0)
                {
                    error = "No se ha generado el Order By esperado: \r\n" + SQL + "\r\n\r\n" + errores.First().Message;
                    return false;
                }

                SqlOrderByClause OrderByClause = (parseResult.Script.Batches[0].Statements[0] as SqlSelectStatement)
                    .SelectSpecification.OrderByClause;
                // This runs only after a clean parse, so the ORDER BY clause is known to exist. An
                // item that is neither a column reference nor a scalar subquery makes the cast
                // inside throw, and the catch below then reports that exception.
                _RecorreOrderByClause(OrderByClause);
                this.OrderBy = orderby;
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the parsed WHERE with every field prefixed by tabla, or with fields as they are
        /// when tabla is null or empty. An empty result becomes "" rather than a bare keyword.
        /// </summary>
        public string GetWhere(string tabla)
        {
            if (this.CondicionesWhere == null)
            {
                return "";
            }
            string w = _RecorreCondicionWhere(this.CondicionesWhere, tabla, false);
            if (w.Length == 0)
            {
                return "";
            }
            return " Where " + w;
        }

        /// <summary>
        /// Same rebuild with no table prefix, but without a keyword and with qualifying values
        /// turned into @ parameters (see _EsValor).
        /// </summary>
        public string GetWhereCrystal()
        {
            if (this.CondicionesWhere == null)
            {
                return "";
            }
            string w = _RecorreCondicionWhere(this.CondicionesWhere, "", true);
            if (w.Length == 0)
            {
                return "";
            }
            return w;
        }

        /// <summary>
        /// Builds the text for one node as left side, then operator, then right side, wrapped in
        /// parentheses. Example with Tabla "t" and the tree for "a = 1 AND b LIKE 'x%'": "((t.a=1)
        /// AND (t.b Like 'x%'))". Each side takes the first of field, subcondition or value that is
        /// set.
        /// </summary>
        private string _RecorreCondicionWhere(CondicionWhere condicionWhere, string Tabla, bool parametros)
        {
            string where = "";

            if (condicionWhere.CampoIzquierda != null)
            {
                if (condicionWhere.ExpresionIzquierda == null)
                {
                    where = where + (string.IsNullOrEmpty(Tabla) ? condicionWhere.CampoIzquierda : Tabla + "." + condicionWhere.CampoIzquierda);
                }
                else
                {
                    string CadenaCampos = condicionWhere.CampoIzquierda;
                    // For a computed left side such as "Nombre + Apellido", only the column
                    // references that are direct children of the expression are prefixed. With
                    // Tabla "t" that gives "t.Nombre + t.Apellido".
                    IOrderedEnumerable<string> IzqCampos = condicionWhere.ExpresionIzquierda.Children.Where(f => f is SqlColumnRefExpression)
                            .Select(f => f.Sql).OrderByDescending(f => f.Length);

                    // Replacements run in order from the longest name to the shortest and ignore
                    // case.
                    foreach (string Campo in IzqCampos)
                    {
                        CadenaCampos = CadenaCampos.Replace(Campo, (string.IsNullOrEmpty(Tabla) ? Campo : Tabla + "." + Campo), StringComparison.OrdinalIgnoreCase);
                    }
                    where = where + CadenaCampos;
                }
            }
            else if (condicionWhere.CondicionIzquierda != null)
            {
                where = where + _RecorreCondicionWhere(condicionWhere.CondicionIzquierda, Tabla, parametros);
            }
            else if (condicionWhere.ValorIzquierda != null)
            {
                // With parametros set, a value such as "Param.Fecha" becomes "@Param.Fecha", while
                // literals such as "12.5" or "'abc'" are written unchanged.
                if (parametros && _EsValor(condicionWhere.ValorIzquierda))
                {
                    where = where + "@" + condicionWhere.ValorIzquierda.Trim() + "";
                }
                else
                {
                    where = where + condicionWhere.ValorIzquierda;
                }
            }

            // A node without an operator adds nothing between its sides. A set operator with no
            // entry in _CambiaOperador throws InvalidOperationException.
            if (condicionWhere.Operador != null)
            {
                where = where + _CambiaOperador(condicionWhere.Operador);
            }

            if (condicionWhere.CampoDerecha != null)
            {
                where = where + (string.IsNullOrEmpty(Tabla) ? condicionWhere.CampoDerecha : Tabla + "." + condicionWhere.CampoDerecha);
            }
            else if (condicionWhere.CondicionDerecha != null)
            {
                where = where + _RecorreCondicionWhere(condicionWhere.CondicionDerecha, Tabla, parametros);
            }
            else if (condicionWhere.ValorDerecha != null)
            {
                if (parametros && _EsValor(condicionWhere.ValorDerecha))
                {
                    where = where + "@" + condicionWhere.ValorDerecha.Trim() + "";
                }
                else
                {
                    where = where + condicionWhere.ValorDerecha;
                }
            }

            // Conditions the tree builder does not break apart, such as NOT, IS NULL or EXISTS,
            // produce no pieces. Their source text is used as it stands, without table prefix or
            // parameters.
            if (where.Length == 0 && !string.IsNullOrEmpty(condicionWhere.Texto))
            {
                where = condicionWhere.Texto;
            }

            if (where.Length > 0)
            {
                return "(" + where + ")";
            }
            return "";
        }

        /// <summary>
        /// Decides whether a value is a dotted name that should become a parameter. It returns true
        /// only when the value contains ".", contains no "@", no ":" and no "DateTime", and is not
        /// a number.
        /// </summary>
        private bool _EsValor(string valor)
        {
            valor = valor.Trim();
            if (valor.Contains("@"))
            {
                return false;
            }
            if (valor.Contains(":"))
            {
                return false;
            }
            if (!valor.Contains("."))
            {
                return false;
            }
            if (valor.IndexOf("DateTime", StringComparison.OrdinalIgnoreCase) > -1)
            {
                return false;
            }
            decimal a;
            // decimal.TryParse uses the current culture, so "12.5" counts as a number and stays a
            // literal wherever "." is accepted by that culture.
            if (decimal.TryParse(valor, out a))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Translates the operator names stored by _RecorreSqlBooleanExpression back into SQL. AND,
        /// OR, Between, Like and In come padded with spaces, while comparison symbols have none, so
        /// "a=1" is written without spaces.
        /// </summary>
        private string _CambiaOperador(string operador)
        {
            switch (operador)
            {
                case "Equals":
                    return "=";
                case "GreaterThan":
                    return ">";
                case "LessThan":
                    return "<";
                case "GreaterThanOrEqual":
                    return ">=";
                case "LessThanOrEqual":
                    return "<=";
                case "LessOrGreaterThan":
                    return "<>";
                case "And":
                    return " AND ";
                case "Between":
                    return " Between ";
                case "Like":
                    return " Like ";
                case "Or":
                    return " OR ";
                case "In":
                    return " In ";
                default:
                    break;
            }
            // Any other name, such as a comparison operator missing from the switch above, throws
            // instead of producing a guess.
            throw new InvalidOperationException("En la función CambioOperador solo se aceptan los operadores del parsing de SQL");
        }

        /// <summary>
        /// Joins the clauses that are not null with single spaces, in SELECT, FROM, WHERE, GROUP
        /// BY, HAVING order. Clause strings already carry their keywords.
        /// </summary>
        public override string ToString()
        {
            StringBuilder retorno = new StringBuilder();
            if (this.Select != null)
            {
                retorno.Append(this.Select);
            }
            if (this.From != null)
            {
                if (retorno.Length > 0)
                {
                    retorno.Append(" ");
                }
                retorno.Append(this.From);
            }
            if (this.Where != null)
            {
                if (retorno.Length > 0)
                {
                    retorno.Append(" ");
                }
                retorno.Append(this.Where);
            }
            if (this.GroupBy != null)
            {
                if (retorno.Length > 0)
                {
                    retorno.Append(" ");
                }
                retorno.Append(this.GroupBy);
            }
            if (this.Having != null)
            {
                if (retorno.Length > 0)
                {
                    retorno.Append(" ");
                }
                retorno.Append(this.Having);
            }
            if (this.OrderBy != null)
            {
                // With concatenated queries the ORDER BY is held back so that it follows the last
                // query and applies to the combined result.
                if (ConsultasConcatenadas == null || ConsultasConcatenadas.Count == 0)
                {
                    if (retorno.Length > 0)
                    {
                        retorno.Append(" ");
                    }
                    retorno.Append(this.OrderBy);
                }
            }
            // Each following query is written by its own ToString after its operator keyword. An
            // operator outside the four cases adds no keyword.
            if (this.ConsultasConcatenadas != null)
            {
                foreach (ConsultaConcatenada consulta in this.ConsultasConcatenadas)
                {
                    switch (consulta.Operador)
                    {
                        case OperadorConsulta.Union:
                            retorno.Append(" UNION ");
                            break;
                        case OperadorConsulta.UnionAll:
                            retorno.Append(" UNION ALL ");
                            break;
                        case OperadorConsulta.Intersect:
                            retorno.Append(" INTERSECT ");
                            break;
                        case OperadorConsulta.Except:
                            retorno.Append(" EXCEPT ");
                            break;
                        default:
                            break;
                    }
                    // Nested queries come from _DesdeConsulta, which leaves their OrderBy null, so
                    // only the outer ORDER BY is written.
                    retorno.Append(consulta.Consulta.ToString());
                }
                if (this.OrderBy != null)
                {
                    if (retorno.Length > 0)
                    {
                        retorno.Append(" ");
                    }
                    retorno.Append(this.OrderBy);
                }
            }
            return retorno.ToString();
        }

        /// <summary>
        /// Returns the leaf conditions of the parsed WHERE tree, or an empty list when there is no
        /// WHERE.
        /// </summary>
        public List<SqlStruct> SqlStructs()
        {
            List<SqlStruct> retorno = new List<SqlStruct>();

            if (this.CondicionesWhere != null)
            {
                retorno.AddRange(CondicionesWhere.SqlStructs());
            }
            return retorno;
        }

        /// <summary>
        /// Strips the table qualifier from bracketed column references and joins the results with
        /// commas. An empty string returns "".
        /// </summary>
        public string QuitarAlias(string Cadena)
        {
            if (Cadena != "")
            {
                string cadena = "";
                // The first pattern only matches text that begins with "[". Unbracketed names such
                // as t.col produce no match, and the input then comes back unchanged.
                MatchCollection allMatches = Regex.Matches(Cadena, @"(?i)\[(?:(?:\w+\]\s*\.\s*)?\[)?(?<table>\w+)(?:\])?\s*\.\s*\[?(?<column>\w+)\]?");
                foreach (var match in allMatches)
                {
                    // Each match loses the leading prefix matched by the second pattern and any
                    // commas, then gets a trailing comma.
                    cadena += Regex.Replace(match.ToString(), @"(^\w*\.)|(^\[\w*\])|(^\[\w*\]\.)", "", RegexOptions.IgnorePatternWhitespace).Replace(",", "") + ",";
                }
                // The final Remove drops the last trailing comma added in the loop.
                if (cadena == "")
                {
                    cadena = Cadena;
                }
                else
                {
                    cadena = cadena.Remove(cadena.Length - 1);
                }
                return cadena;
            }
            return "";
        }

        /// <summary>
        /// Only SqlOrderByItem children are read, in source order.
        /// </summary>
        private void _RecorreOrderByClause(SqlOrderByClause orderByClause)
        {
            foreach (SqlOrderByItem item in orderByClause.Children.OfType<SqlOrderByItem>())
            {
                _CamposOrderBy2.Add(_RecorreOrderByItem(item));
            }
        }

        /// <summary>
        /// Turns one ORDER BY item into a CampoOrderBy. Asc is true only for an explicit Ascending
        /// sort order as reported by the parser.
        /// </summary>
        private CampoOrderBy _RecorreOrderByItem(SqlOrderByItem item)
        {
            string alias;
            string CampoYTabla;
            if (item.Expression is SqlColumnRefExpression)
            {
                _RecorreColumnRefExpression(((SqlColumnRefExpression)item.Expression), out alias, out CampoYTabla);
            }
            else
            {
                // Any item that is not a column reference is assumed to be a scalar subquery.
                // Other expressions throw InvalidCastException, and a subquery without an alias
                // throws NullReferenceException.
                SqlScalarSubqueryExpression scalarSubqueryExpression = (SqlScalarSubqueryExpression)item.Expression;
                alias = scalarSubqueryExpression.Alias.Sql;
                CampoYTabla = scalarSubqueryExpression.Alias.Sql;
            }
            return new CampoOrderBy(alias, CampoYTabla, item.SortOrder == SqlSortOrder.Ascending);
        }

        /// <summary>
        /// Splits a column reference into its bare name and its full text. "Nombre" gives
        /// ("Nombre", "Nombre"), "t.Nombre" gives ("Nombre", "t.Nombre"), and "s.t.Nombre" gives
        /// ("Nombre", "s.t.Nombre").
        /// </summary>
        private void _RecorreColumnRefExpression(SqlColumnRefExpression columnRefExpression, out string alias, out string Campoytabla)
        {
            if (columnRefExpression.MultipartIdentifier != null)
            {
                if (columnRefExpression.MultipartIdentifier.Identifiers.Count == 1)
                {
                    // For a one-part name carrying an alias, the second value is the identifier
                    // alone rather than the whole text.
                    alias = columnRefExpression.Sql;
                    if (columnRefExpression.Alias == null)
                    {
                        Campoytabla = columnRefExpression.Sql;
                    }
                    else
                    {
                        Campoytabla = columnRefExpression.MultipartIdentifier.Identifiers[0].Sql;
                    }
                }
                else if (columnRefExpression.MultipartIdentifier.Identifiers.Count == 2)
                {
                    alias = columnRefExpression.MultipartIdentifier.Identifiers[1].Sql;
                    Campoytabla = columnRefExpression.Sql;
                }
                else if (columnRefExpression.MultipartIdentifier.Identifiers.Count == 3)
                {
                    alias = columnRefExpression.MultipartIdentifier.Identifiers[2].Sql;
                    Campoytabla = columnRefExpression.Sql;
                }
                else
                {
                    // References with four or more parts, and those with no multipart identifier,
                    // throw InvalidOperationException.
                    throw new InvalidOperationException("???");
                }
            }
            else
            {
                throw new InvalidOperationException("???");
            }
        }

        /// <summary>
        /// Recursively converts a parsed boolean expression into a CondicionWhere. Texto always
        /// keeps the node's source text. Node types not handled below get only Texto, and
        /// _RecorreCondicionWhere falls back to that text.
        /// </summary>
        private static CondicionWhere _RecorreSqlBooleanExpression(SqlBooleanExpression booleanExpression, CadenaSqlSelect cadenaSQLSelect, CondicionWhere cond)
        {
            CondicionWhere cw = new CondicionWhere
            {
                Texto = booleanExpression.Sql
            };

            // AND and OR nodes store the operator's enum name ("And" or "Or") and recurse into
            // both sides, so the tree follows the parser's nesting.
            if (booleanExpression is SqlBinaryBooleanExpression)
            {
                SqlBinaryBooleanExpression exp = (SqlBinaryBooleanExpression)booleanExpression;
                cw.Operador = exp.Operator.ToString();
                cw.CondicionIzquierda = _RecorreSqlBooleanExpression(exp.Left, cadenaSQLSelect, cw);
                cw.CondicionDerecha = _RecorreSqlBooleanExpression(exp.Right, cadenaSQLSelect, cw);
            }
            else if (booleanExpression is SqlComparisonBooleanExpression)
            {
                // Each side of a comparison is recorded as a field when it is a column reference
                // and as a value otherwise. For example, "1 = a" gives ValorIzquierda "1" and
                // CampoDerecha "a".
                SqlComparisonBooleanExpression exp = (SqlComparisonBooleanExpression)booleanExpression;
                cw.Operador = exp.ComparisonOperator.ToString();
                if (exp.Left is SqlColumnRefExpression)
                {
                    cw.CampoIzquierda = exp.Left.Sql;
                }
                else
                {
                    cw.ValorIzquierda = exp.Left.Sql;
                }
                if (exp.Right is SqlColumnRefExpression)
                {
                    cw.CampoDerecha = exp.Right.Sql;
                }
                else
                {
                    cw.ValorDerecha = exp.Right.Sql;
                }
            }
            else if (booleanExpression is SqlBetweenBooleanExpression)
            {
                // The tested expression is always stored as the left field. It is also kept as
                // ExpresionIzquierda when it is computed, so that its inner columns can be
                // prefixed.
                SqlBetweenBooleanExpression exp = (SqlBetweenBooleanExpression)booleanExpression;
                cw.Operador = "Between";
                cw.CampoIzquierda = exp.TestExpression.Sql;
                if (!(exp.TestExpression is SqlColumnRefExpression))
                {
                    cw.ExpresionIzquierda = exp.TestExpression;
                }
                // Both bounds go into one value, for example "1 AND 10", so the rebuilt text reads
                // "x Between 1 AND 10".
                cw.ValorDerecha = exp.BeginExpression.Sql + " AND " + exp.EndExpression.Sql;
            }
            if (booleanExpression is SqlLikeBooleanExpression)
            {
                SqlLikeBooleanExpression exp = (SqlLikeBooleanExpression)booleanExpression;
                cw.Operador = "Like";
                cw.CampoIzquierda = exp.Expression.Sql;
                if (!(exp.Expression is SqlColumnRefExpression))
                {
                    cw.ExpresionIzquierda = (exp.Expression as SqlScalarExpression);
                }
                cw.ValorDerecha = exp.LikePattern.Sql;
            }
            if (booleanExpression is SqlInBooleanExpression)
            {
                SqlInBooleanExpression exp = (SqlInBooleanExpression)booleanExpression;
                cw.Operador = "In";
                cw.CampoIzquierda = exp.InExpression.Sql;
                if (!(exp.InExpression is SqlColumnRefExpression))
                {
                    cw.ExpresionIzquierda = (exp.InExpression as SqlScalarExpression);
                }
                cw.ValorDerecha = exp.ComparisonValue.Sql;
            }

            // The returned node is attached by the caller: as CondicionIzquierda or
            // CondicionDerecha of its parent, or as the root in _DesdeConsulta.
            return cw;
        }
    }

    /// <summary>
    /// One ORDER BY item as built by _RecorreOrderByItem. It is set once through the internal
    /// constructor and is read-only afterwards.
    /// </summary>
    public class CampoOrderBy
    {
        private readonly string _Alias;
        private readonly string _Campo;
        private readonly bool _Asc;

        internal CampoOrderBy(string alias, string campo, bool asc)
        {
            this._Alias = alias;
            this._Campo = campo;
            this._Asc = asc;
        }

        public string Alias { get { return this._Alias; } }
        public string Campo { get { return this._Campo; } }
        public bool Asc { get { return this._Asc; } }
    }

    /// <summary>
    /// Node of the WHERE tree. An inner AND or OR node uses CondicionIzquierda and
    /// CondicionDerecha. A leaf uses the Campo and Valor fields with ExpresionIzquierda. Which
    /// fields are set decides how _RecorreCondicionWhere and SqlStructs treat the node.
    /// </summary>
    public class CondicionWhere
    {
        /// <summary>
        /// Holds the parser's operator name ("Equals", "And", "Between"…), not the SQL symbol.
        /// _CambiaOperador does the translation.
        /// </summary>
        public string Operador;
        /// <summary>
        /// Source text of the condition. It is used when the node cannot be rebuilt from its parts,
        /// and its outer parentheses drive Abre and Cierra in SqlStructs.
        /// </summary>
        public string Texto;
        public CondicionWhere CondicionIzquierda;
        public string CampoIzquierda;
        public string ValorIzquierda;
        public CondicionWhere CondicionDerecha;
        public string CampoDerecha;
        public string ValorDerecha;

        /// <summary>
        /// Set only when the left side is a computed expression rather than a plain column. In that
        /// case CampoIzquierda holds that expression's text.
        /// </summary>
        public SqlScalarExpression ExpresionIzquierda;
        public SqlScalarExpression ExpresionDerecha;

        /// <summary>
        /// Prefers the left field and falls back to the right one, so a comparison written as "1 =
        /// a" still reports "a".
        /// </summary>
        public string Campo
        {
            get
            {
                if (CampoIzquierda == null)
                {
                    return CampoDerecha;
                }
                return CampoIzquierda;
            }
        }
        /// <summary>
        /// Prefers the left value and falls back to the right one, mirroring Campo.
        /// </summary>
        public string Valor
        {
            get
            {
                if (ValorIzquierda == null)
                {
                    return ValorDerecha;
                }
                return ValorIzquierda;
            }
        }

        /// <summary>
        /// Collects leaf conditions depth first, left subtree before right. AND and OR nodes have
        /// no Campo and add no row of their own. Example: "a = 1" yields Campo "a", Condicion
        /// "Equals" and Valor "1".
        /// </summary>
        public List<SqlStruct> SqlStructs()
        {
            List<SqlStruct> retorno = new List<SqlStruct>();

            if (this.CondicionIzquierda != null)
            {
                retorno.AddRange(CondicionIzquierda.SqlStructs());
            }
            if (this.CondicionDerecha != null)
            {
                retorno.AddRange(CondicionDerecha.SqlStructs());
            }
            if (this.Campo != null)
            {
                // Abre and Cierra record whether the condition's source text starts with "(" or
                // ends with ")", so the rows keep where grouping opens and closes.
                SqlStruct sqlStruct = new SqlStruct()
                {

                    Abre = this.Texto.Trim().StartsWith("(") ? "(" : "",
                    Cierra = this.Texto.Trim().EndsWith(")") ? ")" : "",
                    Campo = this.Campo,
                    Condicion = this.Operador,
                    Valor = this.Valor
                };
                retorno.Add(sqlStruct);
            }
            return retorno;
        }
    }

    /// <summary>
    /// A query that follows another in a set operation, together with the operator written before
    /// it.
    /// </summary>
    public class ConsultaConcatenada
    {
        private OperadorConsulta _Operador;

        private CadenaSqlSelect _Consulta;
        public OperadorConsulta Operador
        {
            get { return _Operador; }
            set { _Operador = value; }
        }
        public CadenaSqlSelect Consulta
        {
            get { return _Consulta; }
            set { _Consulta = value; }
        }
    }
}
