/*
 * Provides list, detail, create, edit and delete pages for products, and the Authorize attribute
 * lets only users in the Admin role reach them. One StoreDBEntities context per controller backs
 * every action and is disposed with the controller. POST actions that bind a Product check
 * ModelState first. They then save through the context and redirect to Index. A failure adds a
 * model error and shows the form again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using StoreMVC.Models;


namespace StoreMVC.Controllers
{
    [Authorize(Roles = "Admin")]
    public class ProductController : Controller
    {
        private StoreDBEntities db;

        public ProductController()
        {
            db = new StoreDBEntities();
        }

        public ActionResult Index()
        {
            return View(db.Products.ToList());
        }

        public ActionResult Details(long id)
        {
            var product = db.Products.FirstOrDefault(x => x.Id == id);
            if (product == null)
                return HttpNotFound();
            return View(product);
        }

        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Create(Product product)
        {
            // A view returned without a model still shows the posted values, because they remain
            // in ModelState.
            if (!ModelState.IsValid)
                return View();
            try
            {
                db.AddToProducts(product);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                ModelState.AddModelError("", "The product could not be saved.");
                return View();
            }
        }

        public ActionResult Edit(long id)
        {
            var product = db.Products.FirstOrDefault(x => x.Id == id);
            if (product == null)
                return HttpNotFound();
            return View(product);
        }

        [HttpPost]
        public ActionResult Edit(Product productToEdit)
        {
            if (!ModelState.IsValid)
                return View(productToEdit);
            try
            {
                // Attaching the stored product lets ApplyCurrentValues copy the posted scalars
                // onto it; a missing Id makes First throw into the catch.
                var originalProduct = db.Products.First(x => x.Id == productToEdit.Id);
                db.ApplyCurrentValues(originalProduct.EntityKey.EntitySetName, productToEdit);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                ModelState.AddModelError("", "The product could not be saved.");
                // Shows the posted values again, not the stored ones.
                return View(productToEdit);
            }
        }

        public ActionResult Delete()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Delete(long id)
        {
            try
            {
                var productToDelete = db.Products.First(x => x.Id == id);
                // A product's orders are deleted before the product, so no order is left pointing
                // at a removed product. ToList takes a copy because deleting an order also removes
                // it from this collection, and that would break the loop. Lazy loading fills the
                // collection the first time it is read.
                foreach (var order in productToDelete.Orders.ToList())
                    db.DeleteObject(order);

                db.DeleteObject(productToDelete);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                ModelState.AddModelError("", "The product could not be deleted.");
                return View();
            }
        }

        protected override void Dispose(bool disposing)
        {
            db.Dispose();
            base.Dispose(disposing);
        }
    }
}
