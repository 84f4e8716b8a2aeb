/*
 * Serves one page that lists 30 hard-coded products, built fresh on each request and handed to the
 * view as an IQueryable. The Index action carries the Infragistics grid data source attribute,
 * which works on that queryable model so the grid's remote features, such as paging, sorting or
 * filtering, can run on the server. No state is kept between requests, so every call sees the same
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Infragistics.Web.Mvc;
using gridRemoteFeatures.Models;

namespace gridRemoteFeatures.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// The attribute acts on the model that the action returns, which is why Index passes a
        /// queryable rather than a plain list.
        /// </summary>
        [GridDataSourceAction]
        public ActionResult Index()
        {
            // AsQueryable wraps the in-memory list, so any query applied to it runs over these 30
            // objects and not over a database.
            return View(GetData().AsQueryable());
        }

        /// <summary>
        /// Builds the product list anew on every call; nothing is cached or shared.
        /// </summary>
        private IEnumerable<Product> GetData()
        {
            List<Product> products = new List<Product>();

            // IDs run from 1 to 30 without gaps and are unique, so they are the only field that
            // tells rows apart. Names do not follow the IDs (ID 9 is named ProductName 10), and
            // some names repeat, such as ProductName 13 for IDs 12 to 15 and ProductName 23 for
            // IDs 20 to 22.
            products.Add(new Product { ProductID = 1, ProductName = "ProductName 1", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 2, ProductName = "ProductName 2", StartDate = "2016/12/14" });
            products.Add(new Product { ProductID = 3, ProductName = "ProductName 3", StartDate = "2016/12/14" });
            products.Add(new Product { ProductID = 4, ProductName = "ProductName 4", StartDate = "2016/12/14" });
            products.Add(new Product { ProductID = 5, ProductName = "ProductName 5", StartDate = "2016/12/14" });
            products.Add(new Product { ProductID = 6, ProductName = "ProductName 6", StartDate = "2016/12/14" });
            products.Add(new Product { ProductID = 7, ProductName = "ProductName 7", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 8, ProductName = "ProductName 8", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 9, ProductName = "ProductName 10", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 10, ProductName = "ProductName 11", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 11, ProductName = "ProductName 12", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 12, ProductName = "ProductName 13", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 13, ProductName = "ProductName 13", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 14, ProductName = "ProductName 13", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 15, ProductName = "ProductName 13", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 16, ProductName = "ProductName 17", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 17, ProductName = "ProductName 18", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 18, ProductName = "ProductName 19", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 19, ProductName = "ProductName 20", StartDate = "2016/12/13" });
            // StartDate is text, so sorting compares it as a string; the zero-padded
            // year/month/day form keeps that order the same as date order.
            products.Add(new Product { ProductID = 20, ProductName = "ProductName 23", StartDate = "2016/12/14" });
            products.Add(new Product { ProductID = 21, ProductName = "ProductName 23", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 22, ProductName = "ProductName 23", StartDate = "2016/12/13" });
            products.Add(new Product { ProductID = 23, ProductName = "ProductName 24", StartDate = "2016/12/15" });
            products.Add(new Product { ProductID = 24, ProductName = "ProductName 25", StartDate = "2016/12/15" });
            products.Add(new Product { ProductID = 25, ProductName = "ProductName 26", StartDate = "2016/12/15" });
            products.Add(new Product { ProductID = 26, ProductName = "ProductName 27", StartDate = "2016/12/15" });
            products.Add(new Product { ProductID = 27, ProductName = "ProductName 28", StartDate = "2016/12/15" });
            products.Add(new Product { ProductID = 28, ProductName = "ProductName 29", StartDate = "2016/12/16" });
            products.Add(new Product { ProductID = 29, ProductName = "ProductName 30", StartDate = "2016/12/16" });
            products.Add(new Product { ProductID = 30, ProductName = "ProductName 31", StartDate = "2016/12/16" });

            return products;
        }
    }
}
