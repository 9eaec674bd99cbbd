/*
 * View model for the single-item page: the item plus related items.
 */
using System.Collections.Generic;
using System.Web;

namespace OnlineShoping.Models
{
    public class SingleObj
    {
        public Item Obj { get; set; }
        public List<Item> List { get; set; }
    }
}
