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
            return View(db.Orders.First(x => x.Id == id));
        }

        public ActionResult Create()
        {

            ViewBag.ProductId = new SelectList(db.Products.OrderBy(x => x.Name),
                "Id", "Name");
            return View();
        }

        [HttpPost]
        public ActionResult Create(Int64 productId, DateTime date)
        {
            try
            {
                var orderToAdd = new Order();
                orderToAdd.ProductId = productId;
                orderToAdd.Date = date;
                db.AddToOrders(orderToAdd);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                return RedirectToAction("Create");
            }
        }

        public ActionResult Edit(long id)
        {

            var orderToEdit = db.Orders.First(x => x.Id == id);

            ViewBag.ProductId = new SelectList(db.Products, "Id", "Name", orderToEdit.ProductId);

            return View(orderToEdit);
        }

        [HttpPost]
        public ActionResult Edit(Order orderToEdit)
        {
            try
            {
                var originalOrder = db.Orders
                    .First(x => x.Id == orderToEdit.Id);
                db.ApplyCurrentValues(originalOrder.EntityKey.EntitySetName, orderToEdit);
                db.SaveChanges();

                return RedirectToAction("Index");
            }
            catch
            {
                var originalOrder = db.Orders
                    .First(x => x.Id == orderToEdit.Id);
                ViewBag.ProductId = new SelectList(db.Products,
                                                   "Id", "Name", originalOrder.ProductId);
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
                var orderTorDelete = db.Orders.First(x => x.Id == id);
                db.DeleteObject(orderTorDelete);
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
