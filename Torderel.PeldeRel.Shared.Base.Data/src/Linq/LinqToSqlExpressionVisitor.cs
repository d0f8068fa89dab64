/*
 * Base visitor that simplifies filter trees: a member read from a constant, as a captured local
 * is, becomes its value, and Convert nodes are replaced by their operands. LinqToSqlConverter
 * derives from it, and its VisitBinary also runs it alone to inspect operands without writing SQL.
 * The static helpers detect null constants, evaluate subtrees and test whether a member chain
 * leads back to the lambda parameter.
 */
using System.Linq.Expressions;

namespace Torderel.PeldeRel.Shared.Base.Data.Linq
{
    /// <summary>
    /// This class contains misc methods, allow you to evaluate simple and compound expressions
    /// if the expression reference constant values
    /// </summary>
    internal class LinqToSqlExpressionVisitor : ExpressionVisitor
    {
        /// <summary>
        /// This method will be enter into this visitor if the parenitive MemberNode references a
        /// constant value. In this case "Evaluate Member" can evaluate a MemberNode with a constant
        /// value reference.
        /// </summary>
        /// <param name="memberNode">memberNode that references a constant expression</param>
        /// <returns>ConstantExpression as expression type</returns>
        protected override Expression VisitMember(MemberExpression memberNode)
        {
            // A member on a constant, such as a field of a closure object, is replaced by a
            // ConstantExpression holding its current value.
            if (memberNode.Expression != null && memberNode.Expression.NodeType == ExpressionType.Constant)
            {
                return LinqToSqlExpressionVisitor.Evaluate(memberNode);
            }

            return base.VisitMember(memberNode);
        }
       
        protected override Expression VisitUnary(UnaryExpression unaryNode)
        {
            // The cast is dropped and only the operand is visited, so a converted value and the
            // plain value are treated alike.
            if (unaryNode.NodeType == ExpressionType.Convert)
            {
                return this.Visit(unaryNode.Operand);
            }

            return base.VisitUnary(unaryNode);
        }

        /// <summary>
        /// Visits the unary convert operator
        /// </summary>
        /// <param name="convertNode">Unary convert expression to visit</param>
        /// <returns>The visited operand of the convert expression</returns>
        protected virtual Expression VisitConvert(UnaryExpression convertNode)
        {
            return this.Visit(convertNode.Operand);
        }

        // Says if the current Expression references a Contant - Expression with a value of null 
        // used in the binaryNode evaluation.
        protected static bool IsNullValue(Expression expression)
        {
            // Only a literal null constant counts; a member that evaluates to null must first be
            // turned into a constant by the visitor.
            if (expression.NodeType == ExpressionType.Constant && ((ConstantExpression)expression).Value == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Evaluates an expression to a constant.
        /// </summary>
        /// <param name="expression"></param>
        /// <returns></returns>
        protected static Expression Evaluate(Expression expression)
        {
            // Constants come back unchanged, and a Convert node yields its operand without
            // evaluation.
            if (expression.NodeType == ExpressionType.Constant)
            {
                return expression;
            }

            if (expression.NodeType == ExpressionType.Convert)
            {
                UnaryExpression expr = expression as UnaryExpression;
                if (expr == null)
                {
                    return expression;
                }

                return expr.Operand;
            }

            // Other nodes are wrapped in a parameterless lambda, compiled and invoked, e.g. a
            // closure field holding 5 becomes a constant 5 typed as the original expression; the
            // subtree must not refer to a lambda parameter, since that cannot be compiled this
            // way.
            return Expression.Constant(Expression.Lambda(expression).Compile().DynamicInvoke(), expression.Type);
        }

        /// <summary>
        /// Checks the specified expression (which might have a few nested expressions)
        /// if it isn't a member-access grabs itself to the related query-parameter which is the traveler of the navigation
        /// </summary>
        /// <param name="expression"></param>
        /// <returns>true if a queryparameter can be found, false otherwise (means maybe the path compiles a local variable or an external source)</returns>
        protected static bool IsMemberAccessOfQueryParameter(Expression expression)
        {
            // Walks down the member chain: e.Address.RegionCode reaches the parameter e and
            // returns true, while country.RegionCode ends at a constant and returns false.
            if(expression == null)
            {
                return false;
            }

            if (expression.NodeType == ExpressionType.Parameter)
            {
                return true;
            }

            MemberExpression lMemberExpression = expression as MemberExpression;
            if (lMemberExpression == null)
            {
                return false;
            }

            return IsMemberAccessOfQueryParameter(lMemberExpression.Expression);
        }
    }
}
