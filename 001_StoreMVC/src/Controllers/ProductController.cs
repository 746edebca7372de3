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
            return View(db.Products.First(x => x.Id == id));
        }

        public ActionResult Create()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Create(Product product)
        {
            try
            {
                db.AddToProducts(product);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }

        public ActionResult Edit(long id)
        {
            return View(db.Products.First(x => x.Id == id));
        }

        [HttpPost]
        public ActionResult Edit(Product productToEdit)
        {
            try
            {
                var originalproduct = db.Products.First(x => x.Id == productToEdit.Id);
                db.ApplyCurrentValues(originalproduct.EntityKey.EntitySetName, productToEdit);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                return View();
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
                var productTorDelete = db.Products.First(x => x.Id == id);
                foreach (var order in productTorDelete.Orders.ToList())
                    db.DeleteObject(order);

                db.DeleteObject(productTorDelete);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                return View();
            }
        }
    }
}
