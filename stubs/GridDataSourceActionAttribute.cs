// Stands in for the grid library's GridDataSourceActionAttribute, which can't be had here: for the
// grid's requests it filters, sorts and pages the action's IQueryable and answers with JSON.
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;

namespace Infragistics.Web.Mvc
{
    public class GridDataSourceActionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            HttpRequestBase request = filterContext.HttpContext.Request;
            ViewResult view = filterContext.Result as ViewResult;
            if (view == null || !request.IsAjaxRequest())
                return;

            IQueryable data = (IQueryable)view.Model;
            ParameterExpression row = Expression.Parameter(data.ElementType);
            string order = "OrderBy";
            // Filters come first, so sorting, paging and the total see only the rows they keep.
            foreach (string pattern in new[] { @"^filter\((\w+)\)=(equals|contains)\((.*)\)$", @"^sort\((\w+)\)=(asc|desc)$" })
                foreach (string key in request.QueryString.AllKeys)
                {
                    // Only equals and contains are read here; other conditions the library's
                    // attribute accepts, such as startsWith, leave the rows unfiltered in this
                    // stub.
                    Match match = Regex.Match(key + "=" + request.QueryString[key], pattern);
                    if (!match.Success)
                        continue;
                    MemberExpression property = Expression.Property(row, match.Groups[1].Value);
                    string operand = match.Groups[3].Value;
                    if (match.Groups[2].Value == "equals")
                        data = Call(data, "Where", Expression.Equal(property, Expression.Constant(
                            Convert.ChangeType(operand, property.Type, CultureInfo.InvariantCulture))), row);
                    else if (match.Groups[2].Value == "contains")
                        data = Call(data, "Where", Expression.Call(property, "Contains", null, Expression.Constant(operand)), row);
                    else
                    {
                        // Each later sort key only breaks the ties of the ones before it.
                        data = Call(data, order + (match.Groups[2].Value == "desc" ? "Descending" : ""), property, row);
                        order = "ThenBy";
                    }
                }

            IQueryable<object> rows = data.Cast<object>();
            int total = rows.Count(), pageSize, page;
            if (int.TryParse(request.QueryString["pageSize"], out pageSize))
            {
                int.TryParse(request.QueryString["page"], out page);
                rows = rows.Skip(page * pageSize).Take(pageSize);
            }
            filterContext.Result = new JsonResult
            {
                Data = new { Records = rows.ToList(), TotalRecordsCount = total },
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }

        private static IQueryable Call(IQueryable data, string method, Expression body, ParameterExpression row)
        {
            Type[] types = method == "Where" ? new[] { data.ElementType } : new[] { data.ElementType, body.Type };
            return data.Provider.CreateQuery(Expression.Call(typeof(Queryable), method, types, data.Expression, Expression.Quote(Expression.Lambda(body, row))));
        }
    }
}
