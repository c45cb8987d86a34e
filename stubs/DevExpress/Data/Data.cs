// Stand-in for DevExpress.Data and its sub-namespaces Filtering, Linq, Mask (DevExpress WinForms, not served): plain data-layer types holding what the project sets and reads back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;

namespace DevExpress.Data {
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public class SelectionChangedEventArgs : EventArgs {
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; }
        public int ControllerRow { get; }
    }
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class SubstituteFilterEventArgs : EventArgs {
        public SubstituteFilterEventArgs(CriteriaOperator filter) { Filter = filter; }
        public CriteriaOperator Filter { get; set; }
    }

    public class CustomSummaryEventArgs : EventArgs { }
    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);

    public class RowDeletingEventArgs : CancelEventArgs { }
    public delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs e);

    public class RowDeletedEventArgs : EventArgs { }
    public delegate void RowDeletedEventHandler(object sender, RowDeletedEventArgs e);
}

namespace DevExpress.Data.Filtering {
    public enum FunctionOperatorType { None, Custom, CustomNonDeterministic, Iif, IsNull, IsNullOrEmpty, Trim, Len, Substring, Upper, Lower, Concat, Contains, StartsWith, EndsWith }
    public enum FindPanelParserKind { Default, Mixed, And, Or, Exact, Custom }
    public enum FilterCondition { Default, Contains, StartsWith, Like, Equals }

    public abstract class CriteriaOperator {
        public abstract T Accept<T>(ClientCriteriaVisitorBase visitor) where T : CriteriaOperator;
    }

    public class OperandValue : CriteriaOperator {
        public OperandValue(object value) { Value = value; }
        public object Value { get; set; }
        public override T Accept<T>(ClientCriteriaVisitorBase visitor) => (T)(CriteriaOperator)this;
    }

    public class ConstantValue : OperandValue {
        public ConstantValue(object value) : base(value) { }
    }

    public class FunctionOperator : CriteriaOperator {
        public FunctionOperator(FunctionOperatorType operatorType, params CriteriaOperator[] operands) { OperatorType = operatorType; Operands.AddRange(operands); }
        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();
        public override T Accept<T>(ClientCriteriaVisitorBase visitor) => (T)visitor.VisitFunctionOperator(this);
    }

    // Walks a criteria tree; a subclass rewrites the nodes it overrides.
    public abstract class ClientCriteriaVisitorBase {
        public CriteriaOperator AcceptOperator(CriteriaOperator criteria) => criteria?.Accept<CriteriaOperator>(this);
        internal CriteriaOperator VisitFunctionOperator(FunctionOperator function) => VisitFunction(function);
        protected virtual CriteriaOperator VisitFunction(FunctionOperator theOperator) =>
            new FunctionOperator(theOperator.OperatorType, theOperator.Operands.Select(AcceptOperator).ToArray());
    }

    public interface ICustomFunctionOperator {
        string Name { get; }
        Type ResultType(params Type[] operands);
        object Evaluate(params object[] operands);
    }
}

namespace DevExpress.Data.Linq {
    public class LinqServerModeInconsistencyDetectedEventArgs : EventArgs {
        public bool Handled { get; set; }
    }
    public delegate void LinqServerModeInconsistencyDetectedEventHandler(object sender, LinqServerModeInconsistencyDetectedEventArgs e);

    public class EntityServerModeSource : Component {
        public Type ElementType { get; set; }
        public string KeyExpression { get; set; }
        public IQueryable QueryableSource { get; set; }
        public event LinqServerModeInconsistencyDetectedEventHandler InconsistencyDetected;
    }
}

namespace DevExpress.Data.Mask {
    public class SimpleMaskManager { }
}

// The project imports these namespaces without naming a type from them; an internal marker makes each one exist.
namespace DevExpress.Data.Extensions { internal static class NamespaceMarker { } }
namespace DevExpress.Data.Helpers { internal static class NamespaceMarker { } }
