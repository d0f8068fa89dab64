/*
 * Multi-binding converter over bool values joined by the operators in the parameter, e.g. "And,Or"
 * for (v0 And v1) Or v2, evaluated left to right; operators are separated by commas, case and
 * blanks do not matter. A subclass sets what a true, a false and an unusable input give. Missing
 * values or operators give the error value; an unknown operator or an operator count that does not
 * fit the values throws ArgumentException.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Torderel.DocumentViewer.Controls.Converters
{
    public abstract class BooleanExpressionConverter<T> : IMultiValueConverter
    {
        protected T OnErrorReturnValue { get; set; }
        protected T FalsyExpressionReturnValue { get; set; }
        protected T TrulyExpressionReturnValue { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length < 2 || !values.All(value => value is bool))
                return OnErrorReturnValue;

            if (!(parameter is string expression) || string.IsNullOrWhiteSpace(expression))
                return OnErrorReturnValue;

            var operators = expression.Split(',').Select(op => op.Trim()).ToList();
            if (operators.Count != values.Length - 1)
                throw new ArgumentException($"{values.Length} values need {values.Length - 1} operators, got \"{expression}\".", nameof(parameter));

            var result = (bool)values[0];
            for (var i = 0; i < operators.Count; i++)
            {
                var operand = (bool)values[i + 1];
                if (string.Equals(operators[i], "And", StringComparison.OrdinalIgnoreCase))
                    result = result && operand;
                else if (string.Equals(operators[i], "Or", StringComparison.OrdinalIgnoreCase))
                    result = result || operand;
                else
                    throw new ArgumentException($"Unknown operator \"{operators[i]}\"; use And or Or, separated by commas.", nameof(parameter));
            }

            return result ? TrulyExpressionReturnValue : FalsyExpressionReturnValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
