/*
 * Serves list, detail, create, edit and delete pages for orders, reading and writing them through
 * one StoreDBEntities context that the controller opens when it is built and disposes with itself.
 * GET actions fill the views. POST actions change the context, call SaveChanges and redirect to
 * Index on success. On any exception a POST action adds a model error and shows the form again;
 * Create and Edit do this by calling their GET counterparts, so the product list and stored order
 * are loaded again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

using StoreMVC.Models;

namespace StoreMVC.Controllers
{
    public class OrderController : Controller
    {
        private StoreDBEntities db;

        public OrderController()
        {
            db = new StoreDBEntities();
        }

        public ActionResult Index()
        {
            return View(db.Orders.ToList());
        }

        public ActionResult Details(long id)
        {
            var order = db.Orders.FirstOrDefault(x => x.Id == id);
            if (order == null)
                return HttpNotFound();
            return View(order);
        }

        public ActionResult Create()
        {

            // Products sorted by name, with Id as each item's value and Name as its text; the view
            // reads this list from ViewBag.ProductId.
            ViewBag.ProductId = new SelectList(db.Products.OrderBy(x => x.Name),
                "Id", "Name");
            return View();
        }

        [HttpPost]
        public ActionResult Create(Int64 productId, DateTime? date)
        {
            try
            {
                var orderToAdd = new Order();
                // The long productId widens without loss into the decimal ProductId property.
                orderToAdd.ProductId = productId;
                // A null date makes Value throw, which lands in the catch and shows the form again
                // with an error.
                orderToAdd.Date = date.Value;
                db.AddToOrders(orderToAdd);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                ModelState.AddModelError("", "The order could not be saved.");
                // Calling the GET action rebuilds the product list, while ModelState keeps the
                // error added above.
                return Create();
            }
        }

        public ActionResult Edit(long id)
        {

            var orderToEdit = db.Orders.FirstOrDefault(x => x.Id == id);
            if (orderToEdit == null)
                return HttpNotFound();

            // Unsorted here, unlike Create, with the order's current product preselected.
            ViewBag.ProductId = new SelectList(db.Products, "Id", "Name", orderToEdit.ProductId);

            return View(orderToEdit);
        }

        [HttpPost]
        public ActionResult Edit(Order orderToEdit)
        {
            if (!ModelState.IsValid)
                return Edit((long)orderToEdit.Id);
            try
            {
                // Loading the stored order attaches it, so ApplyCurrentValues can copy the posted
                // scalar values onto it by key; First throws when no order has that Id, which
                // sends control to the catch.
                var originalOrder = db.Orders
                    .First(x => x.Id == orderToEdit.Id);
                db.ApplyCurrentValues(originalOrder.EntityKey.EntitySetName, orderToEdit);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                ModelState.AddModelError("", "The order could not be saved.");
                return Edit((long)orderToEdit.Id);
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
                // For an unknown id First throws, and the catch turns that into the error view.
                var orderToDelete = db.Orders.First(x => x.Id == id);
                db.DeleteObject(orderToDelete);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                ModelState.AddModelError("", "The order could not be deleted.");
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
