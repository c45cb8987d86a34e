using DevExpress.Data.Filtering;
using System;

namespace RalvoVex
{
    // Wraps the operands of the text search functions (Contains, StartsWith, EndsWith)
    // in the RemoveDiacritics custom function so that filters ignore accents.
    public class GridFilterSubstitutor : ClientCriteriaVisitorBase
    {



        // aplica RemoveDiacritics para buscar sin acentos ni tildes
        private static CriteriaOperator CriteriaOperatorSubstitute2(CriteriaOperator c)
        {
            // Builds a Custom function whose first operand is the function name, the same value
            // RemoveDiacriticsFunction.Name returns; if the two names differ, the filter cannot
            // find the function.
            return new FunctionOperator(FunctionOperatorType.Custom, new ConstantValue(aou.atu.eY()), c);

        }

        // Calls CriteriaOperator's Accept Method, so our modification will apply to given criteria
        public static CriteriaOperator Substitute(CriteriaOperator source)
        {
            // AcceptOperator walks the whole tree, so text searches nested inside And/Or groups
            // are rewritten too.
            return new GridFilterSubstitutor().AcceptOperator(source);


        }

        // Overridden to modify contains FunctionOperator.
        protected override CriteriaOperator VisitFunction(FunctionOperator theOperator)
        {
            if (theOperator.OperatorType == FunctionOperatorType.Contains ||
                theOperator.OperatorType == FunctionOperatorType.StartsWith ||
                theOperator.OperatorType == FunctionOperatorType.EndsWith)
            {
                // Both field and search text are stripped, so accented and plain spellings match
                // either way; assumes at least two operands.
                return new FunctionOperator(theOperator.OperatorType,
                    CriteriaOperatorSubstitute2(theOperator.Operands[0]), CriteriaOperatorSubstitute2(theOperator.Operands[1]));
            }

            // Other functions keep their type; only their operands are visited.
            return base.VisitFunction(theOperator);
        }


    }
}
