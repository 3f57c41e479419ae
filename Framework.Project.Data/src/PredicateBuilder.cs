/*
 * Combines LINQ expression predicates so that conditions can be built up one at a time. True and
 * False serve as starting seeds for And and Or chains.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Framework.Project.Data
{
	public static class PredicateBuilder
	{
		public static Expression<Func<T, bool>> True<T> () { return f => true; }
		public static Expression<Func<T, bool>> False<T> () { return f => false; }

		public static Expression<Func<T, bool>> Or<T> (this Expression<Func<T, bool>> expr1,
		                                               Expression<Func<T, bool>> expr2)
		{
			// expr2 is invoked with expr1's parameters so both bodies share one parameter.
			// Expression.Or and Expression.And evaluate both sides and do not short-circuit.
			var invokedExpr = Expression.Invoke (expr2, expr1.Parameters.Cast<Expression>());
			return Expression.Lambda<Func<T, bool>>
				(Expression.Or (expr1.Body, invokedExpr), expr1.Parameters);
		}

		public static Expression<Func<T, bool>> And<T> (this Expression<Func<T, bool>> expr1,
		                                                Expression<Func<T, bool>> expr2)
		{
			var invokedExpr = Expression.Invoke (expr2, expr1.Parameters.Cast<Expression>());
			return Expression.Lambda<Func<T, bool>>
				(Expression.And (expr1.Body, invokedExpr), expr1.Parameters);
		}
	}
}
