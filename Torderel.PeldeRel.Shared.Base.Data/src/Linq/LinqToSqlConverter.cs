/*
 * Translates LINQ filter lambdas into a parenthesized SQL condition plus a dictionary of named
 * parameters. The static GetWhereClause creates one converter per filter expression and gives each
 * the caller's parameter dictionary, so the names @P0, @P1 and so on keep counting across all
 * filters. Each converter walks its tree with the visit overrides below and appends text to its
 * own builder. Members reached from the lambda parameter become bracketed column names looked up
 * through the data-mapping service, and captured or literal values become new parameters. String
 * Contains, StartsWith and EndsWith become LIKE tests, and a comparison with null switches to IS
 * or IS NOT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace Torderel.PeldeRel.Shared.Base.Data.Linq
{
    /// <summary>
    /// This class contains a <see cref="LinqToSqlConverter.GetWhereClause(System.Linq.Expressions.Expression[])"/>
    /// static method. This class converts the expression tree of the Linq query into SQL statements.
    /// </summary>
    sealed internal class LinqToSqlConverter : LinqToSqlExpressionVisitor
    {
        /// <summary>
        /// SQL text for each supported binary node; And, Or and ExclusiveOr map to bitwise
        /// operators, while AndAlso and OrElse map to the logical AND and OR.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ExpressionType, string> _binaryOperatorsMapping =
            new System.Collections.Generic.Dictionary<ExpressionType, string>
            {
                { ExpressionType.And, "&" },
                { ExpressionType.AndAlso, "AND" },
                { ExpressionType.Or, "|" },
                { ExpressionType.OrElse, "OR" },
                { ExpressionType.ExclusiveOr, "^" },
                { ExpressionType.Equal, "=" },
                { ExpressionType.NotEqual, "!=" },
                { ExpressionType.GreaterThan, ">" },
                { ExpressionType.GreaterThanOrEqual, ">=" },
                { ExpressionType.LessThan, "<" },
                { ExpressionType.LessThanOrEqual, "<=" }
            };

        /// <summary>
        /// Takes precedence over the binary mapping when either operand is a null constant, so a
        /// comparison == null becomes IS NULL instead of = NULL.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ExpressionType, string> _binaryOperatorsOperandNullMapping =
            new System.Collections.Generic.Dictionary<ExpressionType, string>
            {
                { ExpressionType.Equal, "IS" },
                { ExpressionType.NotEqual, "IS NOT" },
            };

        /// <summary>
        /// Convert maps to an empty string, so a cast only emits a surrounding pair of parentheses.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<ExpressionType, string> _unaryOperatorsMapping =
            new System.Collections.Generic.Dictionary<ExpressionType, string>
            {
                { ExpressionType.Not, "NOT" },
                { ExpressionType.Convert, "" }
            };

        /// <summary>
        /// Holds the condition text of one converter and is cleared at the start of each instance
        /// GetWhereClause call.
        /// </summary>
        private readonly StringBuilder _whereClause = new StringBuilder();

        /// <summary>
        /// Replaced by the caller's dictionary in GetWhereClause; GetConstant and the LIKE branch
        /// add entries to it and derive each new key from its current Count.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, object> _parameters = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// Converts a single filter expression; Visit dispatches to the overrides below, which
        /// append to _whereClause and add values to the shared parameter dictionary.
        /// </summary>
        private string GetWhereClause(ref System.Collections.Generic.IDictionary<string, Object> parameters, Expression filterExpression)
        {
            this._whereClause.Clear();
            this._parameters = parameters;
            this.Visit(filterExpression);
            return _whereClause.ToString();
        }

        /// <summary>
        /// Converts the expression tree to SQL WHERE clause
        /// </summary>
        /// <param name="parameters"> To filled with parameters from Linq - Expression</param>
        /// <param name="filterExpressions">Linq expressions which are to be mapped to SQL where clause</param>
        /// <returns>SQL WHERE clause corresponding to the Linq expression</returns>
        public static string GetWhereClause(ref System.Collections.Generic.IDictionary<string, Object> parameters, params Expression[] filterExpressions)
        {
            // A null array yields null, while an empty array yields an empty string.
            if (filterExpressions == null)
            {
                return null;
            }

            string whereCondition = string.Empty;
            foreach (Expression filterExpression in filterExpressions)
            {
                // A fresh converter per filter keeps the text builders apart, while the dictionary
                // passed by ref is shared so parameter keys do not repeat.
                LinqToSqlConverter converter = new LinqToSqlConverter();
                string partialWhereClause = converter.GetWhereClause(ref parameters, filterExpression);
                // Example: two filters comparing properties mapped to A and B with 1 and 2 give
                // ([A] = @P0) AND ([B] = @P1), with P0 = 1 and P1 = 2.
                if (!string.IsNullOrEmpty(partialWhereClause) && !string.IsNullOrEmpty(whereCondition))
                {
                    whereCondition += " AND " + partialWhereClause;
                }
                else if (!string.IsNullOrEmpty(partialWhereClause))
                {
                    whereCondition = partialWhereClause;
                }
            }

            return whereCondition;
        }

        // The "Visit" methods below override the methods of the base class and convert the filterExpression to "where clause parts".
        protected override Expression VisitBinary(BinaryExpression binaryNode)
        {
            // Every comparison is wrapped in parentheses so nested AND and OR combinations keep
            // their grouping in SQL.
            this._whereClause.Append("(");

            // Microsoft says: Sometimes, the left and right operands are Expression.Constant nodes 
            // that have a value of null. In this case we want to convert the expressions xx == null to xx IS NULL
            // and the expression xx != null to  xx IS NOT NULL. So we need to know if the Left or Right propert
            // point to a ConstantExpression having a value of null.

            Expression nodeLeft = new LinqToSqlExpressionVisitor().Visit(binaryNode.Left);
            // Both operands first pass through a plain LinqToSqlExpressionVisitor, which appends
            // nothing; it strips casts and evaluates captured values, so a null hidden behind a
            // Convert or a closure field is still detected.
            Expression nodeRight = new LinqToSqlExpressionVisitor().Visit(binaryNode.Right);
            bool operandIsNull = LinqToSqlExpressionVisitor.IsNullValue(nodeLeft) || LinqToSqlExpressionVisitor.IsNullValue(nodeRight);

            string op = this.GetBinaryOperator(binaryNode.NodeType, operandIsNull);

            // When the null is on the left only the right operand is written, so null == e.Name
            // also becomes ([NAME] IS NULL) for a property mapped to NAME.
            if (LinqToSqlExpressionVisitor.IsNullValue(nodeLeft))
            {
                base.Visit(binaryNode.Right);
                this._whereClause.Append(" " + op + " NULL");
            }
            else if (LinqToSqlExpressionVisitor.IsNullValue(nodeRight))
            {
                base.Visit(binaryNode.Left);
                this._whereClause.Append(" " + op + " NULL");
            }
            else
            {
                // base.Visit still dispatches to this class's overrides, so each operand appends
                // its own column, parameter or nested condition.
                base.Visit(binaryNode.Left);
                this._whereClause.Append(" " + op + " ");
                base.Visit(binaryNode.Right);
            }

            this._whereClause.Append(")");

            return binaryNode;
        }

        protected override Expression VisitUnary(UnaryExpression unaryNode)
        {
            // A unary type missing from the mapping, such as Negate, throws here before any text
            // is appended.
            string unaryOp = this.GetUnaryOperator(unaryNode.NodeType);
            this._whereClause.Append(" " + unaryOp + " (");
            // For Convert the base override visits the operand directly, and for Not the framework
            // visitor visits it; in both cases the operand goes through this class's overrides.
            Expression node = base.VisitUnary(unaryNode);
            this._whereClause.Append(")");

            return node;
        }

        protected override Expression VisitMember(MemberExpression memberNode)
        {
            // A member chain that ends at the lambda parameter, such as e.Address.RegionCode,
            // names a column.
            if (LinqToSqlExpressionVisitor.IsMemberAccessOfQueryParameter(memberNode))
            {
                this.AppendColumnName(memberNode);
                return memberNode;
            }

            // Sometimes the value we want to use in the where clause is wrapped in expressions that 
            // should be stripped off. We want to avoid having these remains of the C# compiler written as SQL code
            // or as in the case below - fetching a value from another object by evaluating the wrapper
            // and replacing the expression with a ConstantExpression (only where clause generation)

            // Resulting from the latter, we had to append "node.Expression.NodeType == ExpressionType.MemberAccess"
            // to the constant expression clause.
            // This way we avoid a "unsupported evaluation" exception when using properties of objects as an argument 
            // for the expression e.g. var country = new Country(); ... CustomerEntities.Customer.Where(entity => entity.Address.RegionCode == country.RegionCode)
            if (memberNode.Expression == null || memberNode.Expression.NodeType == ExpressionType.Constant || memberNode.Expression.NodeType == ExpressionType.MemberAccess)
            {
                // Static members, closure fields and chains such as country.RegionCode are
                // compiled and run now, and their value is sent as a parameter instead of as SQL
                // text.
                Expression constantNode = LinqToSqlExpressionVisitor.Evaluate(memberNode);
                this._whereClause.Append(this.GetConstant(constantNode));
                return constantNode;
            }

            return base.VisitMember(memberNode);
        }

        protected override Expression VisitConstant(ConstantExpression constantNode)
        {
            // Literal constants in the lambda also become parameters, e.g. a comparison with 5
            // writes @P0 and stores 5.
            this._whereClause.Append(this.GetConstant(constantNode));

            return base.VisitConstant(constantNode);
        }

        protected override Expression VisitMethodCall(MethodCallExpression methodNode)
        {
            Expression node = methodNode;
            this._whereClause.Append("(");

            string likeParameterFormat;
            // Only string Contains, StartsWith and EndsWith are translated to LIKE; the format
            // places % wildcards around the search value.
            if (this.IsLikeExpression(methodNode, out likeParameterFormat))
            {
                MemberExpression left = methodNode.Object as MemberExpression;
                // The string must be a member access so that its column name can be written to the
                // left of LIKE.
                if (left == null)
                {
                    throw new InvalidFilterCriteriaException(
                            string.Format("the current expression '{0}' *must* have a member-access ", methodNode) +
                            "from which the column-name can be derived!");
                }

                this.VisitMember(left);

                string rightValue = ResolveNodeValue(methodNode);

                // Example: e.Name.StartsWith(prefix) with prefix holding ab, a property mapped to
                // NAME and two parameters already present writes ([NAME] LIKE @P2) and stores ab%.
                string constantKey = string.Format("@P{0}", this._parameters.Count);

                this._parameters.Add(constantKey, string.Format(CultureInfo.CurrentCulture, likeParameterFormat, rightValue.Replace("[", "[[]").Replace("%", "[%]").Replace("_", "[_]")));
                this._whereClause.Append(" LIKE ");
                this._whereClause.Append(constantKey);
            }
            else
            {
                // Any other method call is compiled and invoked once, and its result becomes a
                // parameter.
                node = LinqToSqlExpressionVisitor.Evaluate(methodNode);
                this._whereClause.Append(this.GetConstant(node));
            }

            this._whereClause.Append(")");

            return node;
        }

        /// <summary>
        /// Reads the LIKE search value from the first argument: either a literal constant, or a
        /// field or property read by reflection from a captured constant object, as happens for a local
        /// variable used in the lambda.
        /// </summary>
        private string ResolveNodeValue(MethodCallExpression methodNode)
        {
            string rightValue = string.Empty;

            // Consider as well when the right node is a constant
            if (methodNode?.Arguments[0] is ConstantExpression)
            {
                rightValue = Convert.ToString(((ConstantExpression)methodNode.Arguments[0]).Value);
            }
            else
            {
                MemberExpression expression = methodNode?.Arguments[0] as MemberExpression;
                if (expression?.Expression is ConstantExpression)
                {
                    if (expression.Member as FieldInfo != null)
                    {
                        FieldInfo fieldInfo = expression.Member as FieldInfo;
                        ConstantExpression constantExpression = (ConstantExpression)expression.Expression;
                        rightValue = Convert.ToString(fieldInfo.GetValue(constantExpression.Value));
                    }
                    else if (expression.Member as PropertyInfo != null)
                    {
                        PropertyInfo propertyInfo = expression.Member as PropertyInfo;
                        ConstantExpression constantExpression = (ConstantExpression)expression.Expression;
                        rightValue = Convert.ToString(propertyInfo.GetValue(constantExpression.Value, null));
                    }
                }
                else
                {
                    // Other argument shapes, such as a method call or a longer property chain, are
                    // rejected.
                    throw new InvalidFilterCriteriaException(
                        "Currently only 'constant expressions' and 'fields' are supported for LIKE - expressions derived from Contains, Startswith, EndsWith");
                }
            }

            return rightValue;
        }

        /// <summary>
        /// process the columnname of the current 'queryParameter' under evaluation
        /// this 'queryparameter' can be reached by the help of the 'memberNode'
        /// </summary>
        /// <param name="memberNode"></param>
        private void AppendColumnName(MemberExpression memberNode)
        {
            // Column names are resolved through the IDmsDataMappingInfoService obtained from
            // DmsServiceProvider.
            var lDataMappingServices =
                Torderel.PeldeRel.Shared.Interfaces.DmsServiceProvider
                .GetService<Torderel.PeldeRel.Shared.Base.PrivateInterfaces.IDmsDataMappingInfoService>();

            string lColumnName;
            PropertyInfo[] lParentChain = null;
            // For C.DisclosedStatus.Code the member is Code and the parent chain holds
            // DisclosedStatus, so the column is looked up relative to that related entity.
            if (memberNode.Expression is MemberExpression)
            {
                // if we have a chained expression like 'C.DisclosedStatus.Code' we need the value for the column-name from
                // the DisclosedStatus - entity
                lParentChain = MakeParentChain(memberNode.Expression as MemberExpression);
            }

            // not in a chain, get the entity-name and resolve the columnname by the attributes
            if (lParentChain == null)
            {
                lColumnName = lDataMappingServices.GetColumnNameForProperty(memberNode.Member as PropertyInfo);
            }
            else
                // get the columnname from the attributes of the related/parent/chained objekt
            {
                lColumnName = lDataMappingServices.GetParentColumnNameForProperty(lParentChain,
                    memberNode.Member as PropertyInfo);
            }

            // The name is bracketed as an SQL identifier; a property without a mapped column stops
            // the conversion with an exception.
            if (!string.IsNullOrEmpty(lColumnName))
            {
                this._whereClause.Append(string.Format("[{0}]", lColumnName));
            }
            else
            {
                throw new InvalidFilterCriteriaException("No colum name found for " + memberNode);
            }
        }

        private string GetBinaryOperator(ExpressionType expressionType, bool operandIsNull)
        {
            // The null forms apply only to Equal and NotEqual; other operators keep their normal
            // mapping.
            if (operandIsNull && this._binaryOperatorsOperandNullMapping.ContainsKey(expressionType))
            {
                return this._binaryOperatorsOperandNullMapping[expressionType];
            }

            if (this._binaryOperatorsMapping.ContainsKey(expressionType))
            {
                return this._binaryOperatorsMapping[expressionType];
            }

            // Nodes without a mapping, such as Add or Multiply, throw InvalidOperationException.
            throw new InvalidOperationException("Unknown operator " + expressionType);
        }

        private string GetUnaryOperator(ExpressionType expressionType)
        {
            if (this._unaryOperatorsMapping.ContainsKey(expressionType))
            {
                return this._unaryOperatorsMapping[expressionType];
            }

            throw new InvalidOperationException("Unknown operator " + expressionType);
        }

        private string GetConstant(Expression expression)
        {
            ConstantExpression ce = expression as ConstantExpression;
            if (ce != null)
            {
                // With three entries already present the key is @P3.
                string constantKey = string.Format("@P{0}", this._parameters.Count);

                this._parameters.Add(constantKey, ce.Value);
                return constantKey;
            }

            return string.Empty;
        }

        /// <summary>
        /// Collects the properties of a member chain starting with the nearest parent and moving
        /// outward, stopping at the first node that is not a member access, such as the lambda
        /// parameter; fields are skipped, and an empty array rather than null comes back when no
        /// property is found.
        /// </summary>
        private PropertyInfo[] MakeParentChain(MemberExpression memberNode)
        {
            if (memberNode == null)
                throw new ArgumentNullException("memberNode", "NO memberNode given!");

            PropertyInfo[] lParentChain = new PropertyInfo[0];
            System.Collections.Generic.List<PropertyInfo> lSaveList = null;
            do
            {
                PropertyInfo lProperty = memberNode.Member as PropertyInfo;
                if (lProperty != null)
                {
                    if (lSaveList == null)
                    {
                        lSaveList = new System.Collections.Generic.List<PropertyInfo>();
                    }

                    lSaveList.Add(lProperty);
                }

                memberNode = memberNode.Expression as MemberExpression;
            } while (memberNode != null);

            if (lSaveList != null)
            {
                lParentChain = lSaveList.ToArray();
            }

            return lParentChain;
        }

        /// <summary>
        /// check if the current MethodExpression is an LIKE - Expression and
        /// provide the correct LIKEPARAMETER Format
        /// </summary>
        /// <param name="methodNode"></param>
        /// <param name="likeParameterFormat"></param>
        /// <returns></returns>
        private bool IsLikeExpression(MethodCallExpression methodNode, out string likeParameterFormat)
        {
            bool isLikeExpression = false;
            likeParameterFormat = string.Empty;

            // ReflectedType limits the match to methods of string, so Contains on a list or
            // another type is evaluated instead; names compare case-insensitively.
            if (methodNode.Method.ReflectedType == typeof(string))
            {
                if (string.Equals(methodNode.Method.Name, "Contains", StringComparison.OrdinalIgnoreCase))
                {
                    isLikeExpression = true;
                    likeParameterFormat = "%{0}%";
                }
                else if (string.Equals(methodNode.Method.Name, "StartsWith", StringComparison.OrdinalIgnoreCase))
                {
                    isLikeExpression = true;
                    likeParameterFormat = "{0}%";
                }
                else if (string.Equals(methodNode.Method.Name, "EndsWith", StringComparison.OrdinalIgnoreCase))
                {
                    isLikeExpression = true;
                    likeParameterFormat = "%{0}";
                }
            }

            return isLikeExpression;
        }
    }
}
