/*
 * Admin back office for the shop's item catalogue: each action first checks that the session value
 * "U" equals "Admin" and otherwise redirects to Home/Index. AddItem shows a category list, and its
 * post, AddItem1, saves uploaded images under /Assets/images, numbered after the last stored
 * item's image, then inserts a new Item. UpdateItem and DeleteItem list all items and lead to
 * Edit/EditConfirm and Delete, which change rows through the shared OnlineShoppingEntity context.
 * ShowMail lists stored Mail rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc;
using OnlineShoping.Models;

namespace OnlineShoping.Controllers
{
    public class AdminController : Controller
    {
        /// <summary>
        /// One context per controller instance; every action reads and saves through it.
        /// </summary>
        private OnlineShoppingEntity db = new OnlineShoppingEntity();
        /// <summary>
        /// Extensions are kept with a leading dot and in lower case, because AddItem1 lowercases
        /// the posted extension and prefixes the dot before comparing.
        /// </summary>
        private static readonly string[] imageTypes = { ".png", ".jpg", ".jpeg", ".gif" };

        public ActionResult Admin()
        {
            // The null test must come first, because calling Equals on a missing session value
            // would throw.
            if (Session["U"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                if (Session["U"].Equals("Admin")) { return View(); }
                else
                {
                    return RedirectToAction("Index", "Home");
                }
            }

        }
        public ActionResult AddItem()
        {
            if (Session["U"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                if (Session["U"].Equals("Admin"))
                {
                    // The Text and Value of each category are the same string, so the stored
                    // Category matches the label shown; AddItem1 reads the choice from the form
                    // field named List.
                    var list = new List<SelectListItem>();

                    list.Add(new SelectListItem() { Text = "MenClothing", Value = "MenClothing" });
                    list.Add(new SelectListItem() { Text = "MenWallet", Value = "MenWallet" });
                    list.Add(new SelectListItem() { Text = "MenShoes", Value = "MenShoes" });
                    list.Add(new SelectListItem() { Text = "MenWatches", Value = "MenWatches" });
                    list.Add(new SelectListItem() { Text = "MenAccessories", Value = "MenAccessories" });
                    list.Add(new SelectListItem() { Text = "WomenClothing", Value = "WomenClothing" });
                    list.Add(new SelectListItem() { Text = "WomenWalletBag", Value = "WomenWalletBag" });
                    list.Add(new SelectListItem() { Text = "WomenFootwear", Value = "WomenFootwear" });
                    list.Add(new SelectListItem() { Text = "WomenWatches", Value = "WomenWatches" });
                    list.Add(new SelectListItem() { Text = "WomenAccessories", Value = "WomenAccessories" });
                    list.Add(new SelectListItem() { Text = "WomenJewellery", Value = "WomenJewellery" });
                    list.Add(new SelectListItem() { Text = "WomenBeautyGrooming", Value = "WomenBeautyGrooming" });
                    list.Add(new SelectListItem() { Text = "KidsHomeFashion", Value = "KidsHomeFashion" });
                    list.Add(new SelectListItem() { Text = "KidsBoysClothing", Value = "KidsBoysClothing" });
                    list.Add(new SelectListItem() { Text = "KidsGirlsClothing", Value = "KidsGirlsClothing" });
                    list.Add(new SelectListItem() { Text = "KidsShoes", Value = "KidsShoes" });
                    list.Add(new SelectListItem() { Text = "KidsBrandStore", Value = "KidsBrandStore" });
                    list.Add(new SelectListItem() { Text = "HomeCookware", Value = "HomeCookware" });
                    list.Add(new SelectListItem() { Text = "HomeSofas", Value = "HomeSofas" });
                    list.Add(new SelectListItem() { Text = "HomeDiningTables", Value = "HomeDiningTables" });
                    list.Add(new SelectListItem() { Text = "HomeShoeRacks", Value = "HomeShoeRacks" });
                    list.Add(new SelectListItem() { Text = "HomeDecor", Value = "HomeDecor" });
                    list.Add(new SelectListItem() { Text = "OfficeCarpets", Value = "OfficeCarpets" });
                    list.Add(new SelectListItem() { Text = "OfficeTables", Value = "OfficeTables" });
                    list.Add(new SelectListItem() { Text = "OfficeSofas", Value = "OfficeSofas" });
                    list.Add(new SelectListItem() { Text = "OfficeShoeRacks", Value = "OfficeShoeRacks" });
                    list.Add(new SelectListItem() { Text = "OfficeSockets", Value = "OfficeSockets" });
                    list.Add(new SelectListItem() { Text = "OfficeElectricalMachines", Value = "OfficeElectricalMachines" });
                    list.Add(new SelectListItem() { Text = "DecorationToys", Value = "DecorationToys" });
                    list.Add(new SelectListItem() { Text = "DecorationWallClock", Value = "DecorationWallClock" });
                    list.Add(new SelectListItem() { Text = "DecorationLighting", Value = "DecorationLighting" });
                    list.Add(new SelectListItem() { Text = "DecorationTopBrands", Value = "DecorationTopBrands" });
                    ViewBag.List = list;
                    return View();
                }
                else
                {
                    return RedirectToAction("Index", "Home");
                }
            }

        }
        [HttpPost]
        public ActionResult AddItem1()
        {
            // Because || short-circuits, Equals runs only when the session value exists.
            if (Session["U"] == null || !Session["U"].Equals("Admin"))
            {
                return RedirectToAction("Index", "Home");
            }
            string file1 = Request["file1"];
            string file2 = Request["file2"];
            string file3 = Request["file3"];
            Item item = new Item();
            // All rows are loaded, and the last one in the returned list is taken as the newest
            // for numbering both the Id and the image files.
            List<Item> itemlist = db.Items.ToList();
            int id;
            string extension;
            int imagenumber;
            // On an empty table both counters start at 100, so the first item gets Id 101 and
            // images 101, 102 and 103.
            if (itemlist.Count() == 0)
            {
                id = 100;
                imagenumber = 100;
            }
            else
            {
                id = itemlist[itemlist.Count() - 1].Id;
                string lastImage = itemlist[itemlist.Count() - 1].Image3;
                // The image number is read from the stored path. For example,
                // "/Assets/images/103.jpg" splits on '/' into "", "Assets", "images" and
                // "103.jpg", and index 3 split on '.' gives 103.
                String[] words = lastImage.Split('/');
                String[] words1 = words[3].Split('.');
                imagenumber = Convert.ToInt32(words1[0]);
            }
            string[] newpath = new string[3];

            // File t is named imagenumber + t + 1, so with a last image of 103 the uploads become
            // 104, 105 and 106, each keeping its own extension.
            for (int t = 0; t < Request.Files.Count; t++)
            {

                HttpPostedFileBase file = Request.Files[t];

                // The extension is the text after the last dot. For example, "Photo.Back.JPG"
                // gives "JPG", which lowercases to ".jpg" and passes the check.
                string[] name = file.FileName.Split('.');
                extension = name[name.Length - 1];
                if (!imageTypes.Contains("." + extension.ToLower()))
                {
                    // If one file is rejected, the files already saved in earlier iterations stay
                    // on disk, and no Item row is added.
                    return RedirectToAction("AddItem");
                }
                // MapPath turns the URL path into a disk path for saving, while newpath keeps the
                // URL form for the Item record.
                file.SaveAs(Server.MapPath("/Assets/images/" + (imagenumber + t + 1) + "." + extension));
                newpath[t] = "/Assets/images/" + (imagenumber + t + 1) + "." + extension;


            }
            string Category = Request["List"];
            string price = Request["Price"];
            string Description = Request["Description"];
            string Quantity = Request["Quantity"];
            // The new Id is one more than the last listed row's Id.
            item.Id = id + 1;
            // Slots for which no file was posted stay null.
            item.Image1 = newpath[0];
            item.Image2 = newpath[1];
            item.Image3 = newpath[2];
            item.Price = price;
            item.Description = Description;
            item.Category = Category;
            item.Quantity=Quantity;
            db.Items.Add(item);
            db.SaveChanges();


            return RedirectToAction("Admin");
        }
        public ActionResult UpdateItem()
        {
            if (Session["U"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                if (Session["U"].Equals("Admin"))
                {
                    List<Item> l = db.Items.ToList();
                    return View(l);
                }
                else
                {
                    return RedirectToAction("Index", "Home");
                }
            }

        }
        /// <summary>
        /// Find looks the item up by primary key and returns null when no row matches, and the view
        /// then receives null.
        /// </summary>
        public ActionResult Edit(int id)
        {
            if (Session["U"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                if (Session["U"].Equals("Admin"))
                {
                    Item item = db.Items.Find(id);
                    return View(item);
                }
                else
                {
                    return RedirectToAction("Index", "Home");
                }
            }

        }
        [HttpPost]
        public ActionResult EditConfirm()
        {
            if (Session["U"] == null || !Session["U"].Equals("Admin"))
            {
                return RedirectToAction("Index", "Home");
            }
            // Convert.ToInt32 returns 0 for a missing id and throws on text that is not numeric.
            int id = Convert.ToInt32(Request["id"]);
            string Image1 = Request["Image1"];
            string Image2 = Request["Image2"];
            string Image3 = Request["Image3"];
            string Price = Request["Price"];
            string Description = Request["Description"];
            string Category = Request["Category"];
            string Quantity = Request["Quantity"];
            // A new instance is built from the form rather than loaded, so the Image, Price and
            // other fields must all be posted back.
            Item item = new Item();
            item.Id = id;
            item.Image1 = Image1;
            item.Image2 = Image2;
            item.Image3 = Image3;
            item.Price = Price;
            item.Category = Category;
            item.Description = Description;
            item.Quantity = Quantity;
            db.Items.Attach(item);
            // Marking the attached entity as Modified writes every property to the row with this
            // Id, including any field the form left empty.
            db.Entry(item).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
            db.SaveChanges();
            return RedirectToAction("Admin");
        }
        public ActionResult DeleteItem()
        {
            if (Session["U"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                if (Session["U"].Equals("Admin"))
                {
                    List<Item> l = db.Items.ToList();
                    return View(l);
                }
                else
                {
                    return RedirectToAction("Index", "Home");
                }
            }

        }
        public ActionResult Delete(int id)
        {
            if (Session["U"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            else
            {
                if (Session["U"].Equals("Admin"))
                {
                    Item item = db.Items.Find(id);
                    // A request for an Id that no longer exists removes nothing and still
                    // redirects to Admin.
                    if (item != null)
                    {
                        db.Items.Remove(item);
                        db.SaveChanges();
                    }
                    return RedirectToAction("Admin");
                }
                else
                {
                    return RedirectToAction("Index", "Home");
                }
            }

        }
        public ActionResult ShowMail()
        {
            if (Session["U"] == null || !Session["U"].Equals("Admin"))
            {
                return RedirectToAction("Index", "Home");
            }
            List<Mail> l = db.Mails.ToList();
            return View(l);
        }

        
    }
}
