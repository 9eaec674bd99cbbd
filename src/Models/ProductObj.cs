/*
 * View model for the Products page, pairing category items with random suggestions.
 */
using System.Collections.Generic;
using System.Web;

namespace OnlineShoping.Models
{
    public class ProductObj
    {
        public List<Item> List1 { get; set; }
        public List<Item> List2 { get; set; }
    }
}
