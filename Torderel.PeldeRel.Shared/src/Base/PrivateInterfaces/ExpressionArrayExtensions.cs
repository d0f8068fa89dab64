/*
 * Joins an array of LINQ expressions into one string, each written with its ToString text,
 * separated by " @@ ", with null entries written as <null>.
 */
namespace Torderel.PeldeRel.Shared.Base.PrivateInterfaces
{
	using System.Linq.Expressions;

	public static class ExpressionArrayExtensions
	{
		#region Private

		private const string ExpressionDelimiter = " @@ ";

		#endregion

		#region Public extended methods

		public static string Flatten(this Expression[] expressions)
		{
			string result = null;
			// A null or empty array returns null rather than an empty string.
			if (expressions != null && expressions.Length > 0)
			{
				var builder = new System.Text.StringBuilder();
				foreach (var expression in expressions)
				{
					// The delimiter goes before every item except the first, so [a, null] gives "a
					// @@ <null>".
					if(builder.Length > 0)
						builder.Append(ExpressionDelimiter);

					if(expression != null)
						builder.Append(expression);
					else
						builder.Append("<null>");
				}

				if(builder.Length > 0)
					result = builder.ToString();
			}
			return result;
		}

		#endregion
	}
} //ns
