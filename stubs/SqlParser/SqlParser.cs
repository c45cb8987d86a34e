// Stand-in for Microsoft.SqlServer.Management.SqlParser (not served): Parser.Parse hands the text on to ScriptDom and wraps its tree.
using System.Reflection;
using Microsoft.SqlServer.Management.SqlParser.SqlCodeDom;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace Microsoft.SqlServer.Management.SqlParser.Parser {
    public static class Parser {
        public static ParseResult Parse(string sql) {
            // The text goes through ScriptDom's TSql160Parser with quoted identifiers on, not the
            // SqlParser library's own parser, so the errors and the tree are ScriptDom's.
            var fragment = new TSql160Parser(true).Parse(new StringReader(sql), out IList<ParseError> errors);
            return new ParseResult {
                Script = (SqlScript)SqlCodeObject.Wrap(fragment, sql),
                Errors = errors.Select(e => new Error { Message = e.Message, IsWarning = false }).ToList()
            };
        }
    }

    public class ParseResult {
        public SqlScript Script { get; internal set; }
        public IEnumerable<Error> Errors { get; internal set; }
    }

    public class Error {
        public string Message { get; internal set; }
        public bool IsWarning { get; internal set; }
    }
}

namespace Microsoft.SqlServer.Management.SqlParser.SqlCodeDom {
    public class SqlCodeObject {
        internal TSqlFragment Fragment;
        internal string Text;

        public virtual string Sql => Fragment.StartOffset < 0 ? "" : Text.Substring(Fragment.StartOffset, Fragment.FragmentLength);

        /// <summary>The fragments directly under this one, in the order they stand in the text.</summary>
        public virtual IEnumerable<SqlCodeObject> Children => Fragment.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetIndexParameters().Length == 0)
            .SelectMany(p => p.GetValue(Fragment) switch {
                TSqlFragment f => new[] { f },
                System.Collections.IEnumerable lista when p.PropertyType != typeof(string) => lista.OfType<TSqlFragment>(),
                _ => Enumerable.Empty<TSqlFragment>()
            })
            .Where(f => f.StartOffset >= 0).OrderBy(f => f.StartOffset).Select(f => Wrap(f, Text)).ToList();

        protected T Child<T>(TSqlFragment fragment) where T : SqlCodeObject => fragment == null ? null : (T)Wrap(fragment, Text);

        internal static SqlCodeObject Wrap(TSqlFragment fragment, string text) {
            while (fragment is BooleanParenthesisExpression || fragment is QueryParenthesisExpression)
                fragment = fragment is BooleanParenthesisExpression b ? b.Expression : ((QueryParenthesisExpression)fragment).QueryExpression;
            SqlCodeObject objeto = fragment switch {
                TSqlScript _ => new SqlScript(),
                TSqlBatch _ => new SqlBatch(),
                SelectStatement _ => new SqlSelectStatement(),
                QuerySpecification _ => new SqlQuerySpecification(),
                BinaryQueryExpression _ => new SqlBinaryQueryExpression(),
                SelectScalarExpression _ => new SqlSelectScalarExpression(),
                OrderByClause _ => new SqlOrderByClause(),
                ExpressionWithSortOrder _ => new SqlOrderByItem(),
                ColumnReferenceExpression _ => new SqlColumnRefExpression(),
                BinaryExpression _ => new SqlBinaryScalarExpression(),
                ScalarSubquery _ => new SqlScalarSubqueryExpression(),
                ScalarExpression _ => new SqlScalarExpression(),
                BooleanBinaryExpression _ => new SqlBinaryBooleanExpression(),
                BooleanComparisonExpression _ => new SqlComparisonBooleanExpression(),
                BooleanTernaryExpression _ => new SqlBetweenBooleanExpression(),
                LikePredicate _ => new SqlLikeBooleanExpression(),
                InPredicate _ => new SqlInBooleanExpression(),
                BooleanExpression _ => new SqlBooleanExpression(),
                MultiPartIdentifier _ => new SqlMultipartIdentifier(),
                Identifier _ => new SqlIdentifier(),
                IdentifierOrValueExpression _ => new SqlIdentifier(),
                TSqlStatement _ => new SqlStatement(),
                _ => new SqlCodeObject()
            };
            objeto.Fragment = fragment;
            objeto.Text = text;
            return objeto;
        }
    }

    public class SqlScript : SqlCodeObject {
        public IList<SqlBatch> Batches => ((TSqlScript)Fragment).Batches.Select(Child<SqlBatch>).ToList();
    }

    public class SqlBatch : SqlCodeObject {
        public IList<SqlStatement> Statements => ((TSqlBatch)Fragment).Statements.Select(Child<SqlStatement>).ToList();
    }

    public class SqlStatement : SqlCodeObject { }

    public class SqlSelectStatement : SqlStatement {
        public SqlSelectSpecification SelectSpecification => new SqlSelectSpecification { Fragment = Fragment, Text = Text };
    }

    public class SqlSelectSpecification : SqlCodeObject {
        public SqlQueryExpression QueryExpression => Child<SqlQueryExpression>(((SelectStatement)Fragment).QueryExpression);
        public SqlOrderByClause OrderByClause => Child<SqlOrderByClause>(((SelectStatement)Fragment).QueryExpression.OrderByClause);
    }

    public class SqlQueryExpression : SqlCodeObject { }

    public enum SqlBinaryQueryOperatorType { Union, UnionAll, Except, Intersect }

    public class SqlBinaryQueryExpression : SqlQueryExpression {
        private BinaryQueryExpression Expresion => (BinaryQueryExpression)Fragment;
        public SqlQueryExpression Left => Child<SqlQueryExpression>(Expresion.FirstQueryExpression);
        public SqlQueryExpression Right => Child<SqlQueryExpression>(Expresion.SecondQueryExpression);
        public SqlBinaryQueryOperatorType Operator => Expresion.BinaryQueryExpressionType switch {
            BinaryQueryExpressionType.Union => Expresion.All ? SqlBinaryQueryOperatorType.UnionAll : SqlBinaryQueryOperatorType.Union,
            BinaryQueryExpressionType.Except => SqlBinaryQueryOperatorType.Except,
            _ => SqlBinaryQueryOperatorType.Intersect
        };
        public override IEnumerable<SqlCodeObject> Children => new SqlCodeObject[] { Left, Right };
    }

    public class SqlQuerySpecification : SqlQueryExpression {
        private QuerySpecification Consulta => (QuerySpecification)Fragment;
        public SqlSelectClause SelectClause => new SqlSelectClause { Fragment = Fragment, Text = Text };
        public SqlCodeObject FromClause => Child<SqlCodeObject>(Consulta.FromClause);
        public SqlWhereClause WhereClause => Consulta.WhereClause == null ? null : new SqlWhereClause { Fragment = Consulta.WhereClause, Text = Text };
        public SqlCodeObject GroupByClause => Child<SqlCodeObject>(Consulta.GroupByClause);
        public SqlWhereClause HavingClause => Consulta.HavingClause == null ? null : new SqlWhereClause { Fragment = Consulta.HavingClause, Text = Text };
    }

    /// <summary>The select list of a query: from SELECT to its last element.</summary>
    public class SqlSelectClause : SqlCodeObject {
        private QuerySpecification Consulta => (QuerySpecification)Fragment;
        public override string Sql {
            get {
                var ultimo = Consulta.SelectElements.Last();
                return Text.Substring(Consulta.StartOffset, ultimo.StartOffset + ultimo.FragmentLength - Consulta.StartOffset);
            }
        }
        public override IEnumerable<SqlCodeObject> Children => Consulta.SelectElements.Select(Child<SqlCodeObject>).ToList();
    }

    public class SqlWhereClause : SqlCodeObject {
        public SqlBooleanExpression Expression => Child<SqlBooleanExpression>(Fragment is WhereClause w ? w.SearchCondition : ((HavingClause)Fragment).SearchCondition);
    }

    public class SqlIdentifier : SqlCodeObject { }

    public class SqlMultipartIdentifier : SqlCodeObject {
        public IList<SqlIdentifier> Identifiers => ((MultiPartIdentifier)Fragment).Identifiers.Select(Child<SqlIdentifier>).ToList();
    }

    public class SqlSelectScalarExpression : SqlCodeObject {
        private SelectScalarExpression Elemento => (SelectScalarExpression)Fragment;
        public SqlScalarExpression Expression {
            get {
                var expresion = Child<SqlScalarExpression>(Elemento.Expression);
                expresion.Alias = Alias;
                return expresion;
            }
        }
        public SqlIdentifier Alias => Child<SqlIdentifier>(Elemento.ColumnName);
    }

    public class SqlScalarExpression : SqlCodeObject {
        /// <summary>The name given with AS when the expression is a select-list element; null elsewhere.</summary>
        public SqlIdentifier Alias { get; internal set; }
    }

    public class SqlColumnRefExpression : SqlScalarExpression {
        public SqlMultipartIdentifier MultipartIdentifier => Child<SqlMultipartIdentifier>(((ColumnReferenceExpression)Fragment).MultiPartIdentifier);
    }

    public class SqlBinaryScalarExpression : SqlScalarExpression { }

    public class SqlScalarSubqueryExpression : SqlScalarExpression { }

    public class SqlBooleanExpression : SqlCodeObject { }

    public enum SqlBooleanOperatorType { And, Or }

    public class SqlBinaryBooleanExpression : SqlBooleanExpression {
        private BooleanBinaryExpression Expresion => (BooleanBinaryExpression)Fragment;
        public SqlBooleanExpression Left => Child<SqlBooleanExpression>(Expresion.FirstExpression);
        public SqlBooleanExpression Right => Child<SqlBooleanExpression>(Expresion.SecondExpression);
        public SqlBooleanOperatorType Operator => Expresion.BinaryExpressionType == BooleanBinaryExpressionType.And ? SqlBooleanOperatorType.And : SqlBooleanOperatorType.Or;
    }

    public enum SqlComparisonBooleanExpressionType { Equals, GreaterThan, LessThan, GreaterThanOrEqual, LessThanOrEqual, LessOrGreaterThan, NotEqual, NotLessThan, NotGreaterThan, LeftOuterJoin, RightOuterJoin, IsDistinctFrom, IsNotDistinctFrom }

    public class SqlComparisonBooleanExpression : SqlBooleanExpression {
        private BooleanComparisonExpression Expresion => (BooleanComparisonExpression)Fragment;
        public SqlScalarExpression Left => Child<SqlScalarExpression>(Expresion.FirstExpression);
        public SqlScalarExpression Right => Child<SqlScalarExpression>(Expresion.SecondExpression);
        public SqlComparisonBooleanExpressionType ComparisonOperator => Expresion.ComparisonType switch {
            BooleanComparisonType.GreaterThanOrEqualTo => SqlComparisonBooleanExpressionType.GreaterThanOrEqual,
            BooleanComparisonType.LessThanOrEqualTo => SqlComparisonBooleanExpressionType.LessThanOrEqual,
            BooleanComparisonType.NotEqualToBrackets => SqlComparisonBooleanExpressionType.LessOrGreaterThan,
            BooleanComparisonType.NotEqualToExclamation => SqlComparisonBooleanExpressionType.NotEqual,
            var tipo => (SqlComparisonBooleanExpressionType)Enum.Parse(typeof(SqlComparisonBooleanExpressionType), tipo.ToString())
        };
    }

    public class SqlBetweenBooleanExpression : SqlBooleanExpression {
        private BooleanTernaryExpression Expresion => (BooleanTernaryExpression)Fragment;
        public SqlScalarExpression TestExpression => Child<SqlScalarExpression>(Expresion.FirstExpression);
        public SqlScalarExpression BeginExpression => Child<SqlScalarExpression>(Expresion.SecondExpression);
        public SqlScalarExpression EndExpression => Child<SqlScalarExpression>(Expresion.ThirdExpression);
    }

    public class SqlLikeBooleanExpression : SqlBooleanExpression {
        public SqlScalarExpression Expression => Child<SqlScalarExpression>(((LikePredicate)Fragment).FirstExpression);
        public SqlScalarExpression LikePattern => Child<SqlScalarExpression>(((LikePredicate)Fragment).SecondExpression);
    }

    public class SqlInBooleanExpression : SqlBooleanExpression {
        public SqlScalarExpression InExpression => Child<SqlScalarExpression>(((InPredicate)Fragment).Expression);

        /// <summary>The parenthesised list or subquery after IN.</summary>
        public SqlCodeObject ComparisonValue => new SqlInList { Fragment = Fragment, Text = Text };

        private class SqlInList : SqlCodeObject {
            public override string Sql {
                get {
                    var expresion = ((InPredicate)Fragment).Expression;
                    int desde = Text.IndexOf('(', expresion.StartOffset + expresion.FragmentLength);
                    return Text.Substring(desde, Fragment.StartOffset + Fragment.FragmentLength - desde);
                }
            }
        }
    }

    public enum SqlSortOrder { Ascending, Descending }

    public class SqlOrderByClause : SqlCodeObject { }

    public class SqlOrderByItem : SqlCodeObject {
        public SqlScalarExpression Expression => Child<SqlScalarExpression>(((ExpressionWithSortOrder)Fragment).Expression);
        /// <summary>An item written without ASC or DESC sorts ascending, as in SQL.</summary>
        public SqlSortOrder SortOrder => ((ExpressionWithSortOrder)Fragment).SortOrder == TransactSql.ScriptDom.SortOrder.Descending ? SqlSortOrder.Descending : SqlSortOrder.Ascending;
    }
}
