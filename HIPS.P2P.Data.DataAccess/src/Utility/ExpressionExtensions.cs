/*
 * Joins predicate expressions into one lambda that a query provider can translate as a single
 * filter: the second lambda's parameters are rebound to the first's by ParameterRebinder, and the
 * two bodies are merged with And or Or.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace HIPS.P2P.Data.DataAccess.Utility
{
    public static class ExpressionExtensions
    {
        /// <summary>
        /// Parameters pair by position, so second needs at least as many as first, and the result
        /// keeps first's parameters. Example: x =&gt; x.A and y =&gt; y.B become x =&gt; merge(x.A,
        /// x.B).
        /// </summary>
        public static Expression<T> Compose<T>(this Expression<T> first, Expression<T> second,
            Func<Expression, Expression, Expression> merge)
        {
            var map = first.Parameters.Select((f, i) => new {f, s = second.Parameters[i]})
                .ToDictionary(p => p.s, p => p.f);
            var secondBody = ParameterRebinder.ReplaceParameters(map, second.Body);
            return Expression.Lambda<T>(merge(first.Body, secondBody), first.Parameters);
        }

        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first,
            Expression<Func<T, bool>> second)
        {
            // Expression.And on booleans is a logical and that evaluates both sides.
            return first.Compose(second, Expression.And);
        }

        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first,
            Expression<Func<T, bool>> second)
        {
            return first.Compose(second, Expression.Or);
        }

        /// <summary>
        /// An empty list yields null, which List in GenericDataRepository treats as no filter; a
        /// single expression is returned unchanged.
        /// </summary>
        public static Expression<Func<T, bool>> All<T>(this List<Expression<Func<T, bool>>> expressions)
        {
            Expression<Func<T, bool>> expr = null;
            foreach (var exp in expressions)
            {
                if (expr == null)
                {
                    expr = exp;
                }
                else
                {
                    expr = expr.And(exp);
                }
            }

            return expr;
        }

        public static Expression<Func<T, bool>> Any<T>(this List<Expression<Func<T, bool>>> expressions)
        {
            Expression<Func<T, bool>> expr = null;
            foreach (var exp in expressions)
            {
                if (expr == null)
                {
                    expr = exp;
                }
                else
                {
                    expr = expr.Or(exp);
                }
            }
            return expr;
        }
    }
}
