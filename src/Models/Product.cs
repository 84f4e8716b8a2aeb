/*
 * Holds one grid row: a numeric ID, a name and a text start date.
 */
using System.Web;

namespace gridRemoteFeatures.Models
{
    public class Product
    {

        public int ProductID { get; set; }
        public string ProductName { get; set; }
        public string StartDate { get; set; }
    }
}
