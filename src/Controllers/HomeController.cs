/*
 * Serves the shop's pages: a random item showcase, product and item pages, login and registration,
 * account lookups for the password recovery page, contact mail, classified posts, and a
 * session-held cart. Each action queries the entity context in db and passes a list or small
 * wrapper model to its view. Login state is the "U" session key. It holds the user name, or the
 * category string for admins. Cart contents live under the "item" session key, and cartItem is
 * only a per-request working copy of that list.
 */
using OnlineShoping.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace OnlineShoping.Controllers
{
    public class HomeController : Controller
    {
        /// <summary>
        /// Entity context shared by every action on this controller instance.
        /// </summary>
        private OnlineShoppingEntity db = new OnlineShoppingEntity();
        /// <summary>
        /// Starts empty on each controller instance, so Cart and DeleteCart reload it from
        /// Session["item"] before use.
        /// </summary>
        private List<Item> cartItem = new List<Item>();
        /// <summary>
        /// Lowercase extensions with the leading dot, compared against lowercased upload
        /// extensions.
        /// </summary>
        private static readonly string[] imageTypes = { ".png", ".jpg", ".jpeg", ".gif" };

        public ActionResult Index()
        {
            //display the prime items

            List<Item> primeobj = new List<Item>();
            // Picks up to six items at random with replacement, so one item can appear more than
            // once; with no items the guard on count leaves the list empty.
            List<Item> itemobj = db.Items.ToList();
            int count = itemobj.Count();
            Random random = new Random();
            for (int i = 0; i < 6 && count > 0; i++)
            {
                primeobj.Add(itemobj[random.Next(0,count)]);
            }

            return View(primeobj);
        }

        public ActionResult Login()
        {
            // A GET to Login while signed in acts as a sign-out: it clears the user and the cart,
            // then goes home.
            if (Session["U"] != null)
            {
                Session["U"] = null;
                this.cartItem = null;
                Session["item"] = null;
                return RedirectToAction("Index");
            }
            return View();
        }
        [HttpPost]
        public ActionResult Login(Login user)
        {
            if (ModelState.IsValid)
            {
                
                    // Find looks the user up by primary key, which the model binds from UserName.
                    User obj = db.Users.Find(user.UserName);
                    if (obj != null)
                    {
                        if (user.Password.Equals(obj.Password))
                        {
                            if (obj.Category.Equals("Admin"))
                            {
                                // Admins get the category string "Admin" in the session rather
                                // than their user name.
                                Session["U"] = obj.Category;//maintain the session
                                return RedirectToAction("Admin","Admin");
                            }
                            else
                            {
                                Session["U"] = obj.UserName;//maintain the session
                                return RedirectToAction("Index");
                            }
                        }
                    }
               
            }
            // An unknown name or a wrong password falls through and redisplays the form with the
            // entered values.
            return View(user);
        }
        //username verification
        public JsonResult CheckUserName()
        {
            // Backs the Remote rule on User.UserName, where true means valid, so a name already
            // taken returns false.
            string UserName = Request["UserName"];
            User obj = db.Users.Find(UserName);
            if (obj != null)
            {
                return Json(false, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(true, JsonRequestBehavior.AllowGet);
            }
        }
        //password verification
        public JsonResult CheckPassword()
        {

            // Returns false only when the user exists and the password matches; an unknown name or
            // a mismatch returns true.
            string UserName = Request["UserName"];
            string Password = Request["Password"];
            User obj = db.Users.Find(UserName);
            if (obj != null)
            {
                if (obj.Password.Equals(Password))
                {
                    return Json(false, JsonRequestBehavior.AllowGet);
                }
                else
                {
                    return Json(true, JsonRequestBehavior.AllowGet);
                }
            }
            return Json(true, JsonRequestBehavior.AllowGet);
        }

        //for forget password
        public JsonResult getQuestion()
        {
            // Returns the stored recovery question, or false when no user has that name.
            string UserName = Request["UserName"];
            User obj = db.Users.Find(UserName);
            if (obj != null)
            {
                return Json(obj.Question, JsonRequestBehavior.AllowGet);
            }
            return Json(false, JsonRequestBehavior.AllowGet);
        }

        public JsonResult CheckAnswer()
        {
            string UserName = Request["UserName"];
            string Answer = Request["Answer"];
            User obj = db.Users.Find(UserName);
            if (obj != null)
            {
                if (obj.Answer.Equals(Answer))
                {
                    return Json(obj.Password, JsonRequestBehavior.AllowGet);
                }
            }
            return Json(false, JsonRequestBehavior.AllowGet);
        }

        public ActionResult Register()
        {
            if (Session["U"] != null)
            {
                return RedirectToAction("Index");
            }
            return View();
        }
        [HttpPost]
        public ActionResult Register(User user)
        {
           
            // Each upload gets a new GUID name with its original extension, so names never clash.
            // When several files pass, the last one becomes the Picture.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                HttpPostedFileBase file = Request.Files[i];
                string fileName = Guid.NewGuid() + Path.GetExtension(file.FileName);
                if (!imageTypes.Contains(Path.GetExtension(fileName).ToLower()))
                {
                    // A rejected file only adds a model error, and the ModelState check below then
                    // stops the save.
                    ModelState.AddModelError("Picture", "Picture must be an image");
                    continue;
                }
                file.SaveAs(Server.MapPath("~/Assets/images/" + fileName));
                user.Picture = "~/Assets/images/" + fileName;
            }

            // Registration always creates the "User" category; the Admin branch in Login depends
            // on this value being set elsewhere.
            user.Category = "User";
    
            if (ModelState.IsValid)
            {
                db.Users.Add(user);
                try
                {
                    //save it to database
                    db.SaveChanges();                   
                }

                catch (Exception e)
                {
                    //if there is any error while saving into database
                    Console.WriteLine(e);
                    // A save failure is reported as a duplicate name, the likely cause since
                    // UserName is the lookup key.
                    ModelState.AddModelError("", "Registration failed, the User Name may already exist");
                    return View(user);
                }

                return RedirectToAction("Index");
            }
            return View(user);
        }


        public ActionResult Products(String category)
        {
            Random rand = new Random();
            List<Item> items = db.Items.ToList();
            List<Item> categoryItems = new List<Item>();
            // Category matching uses string Equals, so it is exact and case-sensitive.
            foreach (Item obj in items)
            {
                if (obj.Category.Equals(category))
                {
                    categoryItems.Add(obj);
                    
                }
            }
            List<Item> randomItems=new List<Item>();
            int count=items.Count;
            // The three suggestions are drawn with replacement from all items, not only from the
            // requested category.
            for(int i=0;i<3 && count>0;i++)
            {
                randomItems.Add(items[rand.Next(0, count)]);
            }
            ProductObj productObj = new ProductObj();
            // List1 holds the category's items and List2 the random suggestions.
            productObj.List1 = categoryItems;
            productObj.List2 =randomItems;
            return View(productObj);
        }


        public ActionResult Mail()
        {
            return View();
        }
        [HttpPost]
        public ActionResult MailUs()
        {
            // Reads the contact form fields straight from the request and stores them as one Mail
            // row.
            String Name = Request["Name"];
            String Email = Request["Email"];
            String Subject = Request["Subject"];
            String Message = Request["Message"];
            Mail obj = new Mail();
            obj.Email = Email;
            obj.Message = Message;
            obj.Name = Name;
            obj.Subject = Subject;
            db.Mails.Add(obj);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        public ActionResult CheckOut()
        {
            return View();
        }

        //single page
        public ActionResult Single(int id)
        {
            SingleObj so = new SingleObj();
            // Find returns null when no item has this id, and that null reaches the view.
            Item item = db.Items.Find(id);//to find the item by id
            //to take 4 more items for relation of the item in the right side
            List<Item> relatedItems = new List<Item>();
            List<Item> items = db.Items.ToList();
            int count=items.Count;
            Random rand = new Random();
            // Four picks with replacement from all items, so the shown item itself can appear
            // among them.
            for(int i=0;i<4 && count>0;i++)
            {
                relatedItems.Add(items[rand.Next(0, count)]);
            }

            so.Obj = item;
            so.List = relatedItems;

            return View(so);
        }

        public ActionResult Post()
        {
            // Visitors without a session are sent to the post list instead of the post form.
            if (Session["U"] == null)
            {
                return RedirectToAction("ViewPost");
            }
            return View();
        }


        [HttpPost]
        public ActionResult Post1()
        {
            Post post = new Post();
            
            List<Post> posts = db.Posts.ToList();
            int nextNumber;
            string lastEmail;
            int lastImageNumber;
            // Next numbers come from the last row of the list. With no posts, the first post's
            // Email becomes "2" and its first image is named 2.ext.
            if (posts.Count() == 0)
            {
                lastEmail = "1";
                
                lastImageNumber = 1;
            }
            else
            {
                // The Email column holds a running post number as a string, parsed below and
                // incremented.
                lastEmail = posts[posts.Count() - 1].Email;
                string lastImage = posts[posts.Count() - 1].Image;
                string[] words= lastImage.Split('/');
                // For "/Assets/images/post/7.png", splitting on '/' gives "", "Assets", "images",
                // "post", "7.png", so words[4] is "7.png" and the number read is 7.
                string[] words1 = words[4].Split('.');
              
                lastImageNumber = Convert.ToInt32 (words1[0]);
            }
            nextNumber = Convert.ToInt32(lastEmail);
            nextNumber++;

            for (int i = 0; i < Request.Files.Count; i++)
            {
                HttpPostedFileBase file = Request.Files[i];
                string fileName=Path.GetFileName(file.FileName);
                string[] nameParts = fileName.Split('.');
                string ext=nameParts[nameParts.Length - 1];
                // A non-image file ends the request without saving the post, though files handled
                // earlier in the loop are already on disk.
                if (!imageTypes.Contains("." + ext.ToLower()))
                {
                    return RedirectToAction("Post");
                }
                // The upload at index i is named last number + i + 1; after 7.png, the first file
                // becomes 8.png.
                file.SaveAs(Server.MapPath("/Assets/images/post/" + (lastImageNumber + i + 1) + "." + ext));
               

                // When several files are sent, the post keeps the path of the last one.
                post.Image = "/Assets/images/post/" + (lastImageNumber + i + 1) + "." + ext;
            }
            
            String Contact = Request["Contact"];
            String Price = Request["Price"];
            String Description = Request["Description"];
            
            post.Email = Convert.ToString(nextNumber);
            post.Price = Price;
            post.Description = Description;
            post.Contact = Contact;
           
            db.Posts.Add(post);
            db.SaveChanges();
            return RedirectToAction("Index");
        }

        public ActionResult ViewPost()
        {
           
            List<Post> posts= db.Posts.ToList();
            return View(posts);
        }

        public ActionResult ForgetPassword()
        {
            return View();
        }

        /// <summary>
        /// An id of 0, the default, shows the cart without changing it. The session list can be
        /// null here if nothing was ever added.
        /// </summary>
        public ActionResult Cart(int id =0)
        {
            if (id == 0)
            {
                cartItem = (List<Item>)Session["item"];
                return View(cartItem);
            }
            else
            {
                Item item = db.Items.Find(id);
                if (Session["item"] == null)
                {
                    // The first add starts from the empty field list, which is then stored in the
                    // session below.
                    cartItem.Add(item);
                }
                else
                {
                    cartItem = (List<Item>)Session["item"];
                    // Items are appended as-is, so the same product added twice appears twice.
                    cartItem.Add(item);

                }

                Session["item"] = cartItem;

                return View(cartItem);
            }
        }

        public ActionResult DeleteCart(int id)
        {
            int i = 0;
            // Falls back to the empty field list when the session has no cart, so the loop simply
            // finds nothing.
            cartItem = (List<Item>)Session["item"] ?? cartItem;

            foreach (Item item in cartItem)
            {
                if (item.Id.Equals(id))
                {
                    // Only the first matching entry is removed. Returning at once avoids
                    // continuing a foreach over a list that was just changed, which List's
                    // enumerator would reject.
                    cartItem.RemoveAt(i);
                    Session["item"] = cartItem;
                    return RedirectToAction("Cart");
                }
                i++;
            }
            Session["item"] = cartItem;
            return RedirectToAction("Cart");
        }

        //logout user
        public ActionResult Logout()
        {
            // Clears both session keys, so the next request sees no user and an empty cart.
            Session["U"] = null;
            this.cartItem = null;
            Session["item"] = null;
            return RedirectToAction("Index");
        }
    }
}
