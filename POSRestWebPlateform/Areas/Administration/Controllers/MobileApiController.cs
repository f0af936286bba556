/*
 * Gives read-only order data to anonymous POST callers as JSON. ApiGetAllOrders turns a branch's
 * daily sales within a date range into their Ids and lists the orders recorded against them, while
 * ApiGetOrderNDItem lists one order's items.
 */
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Controllers;
using POSRestWebPlateform.Service;
using POSRestWebPlateform.Utils;
using System;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace POSRestWebPlateform.Areas.Administration.Controllers
{
    public class MobileApiController : BaseController
    {
        private readonly IDailySaleService dailySaleService;
        private readonly IOrderService orderService;
        private readonly IOrderItemService orderItemService;

        public MobileApiController(IDailySaleService dailySaleService, IOrderService orderService , IOrderItemService orderItemService)
        {
            this.dailySaleService = dailySaleService;
            this.orderService = orderService;
            this.orderItemService = orderItemService;
        }

        // GET: Administration/MobileApi
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiGetAllOrders(int BranchId, DateTime From, DateTime? To)
        {
            // To may be null and is passed on unchanged, so the date range then depends on the
            // daily sale service.
            int[] DailySaleIds = dailySaleService.GetByBranchNDateRange(BranchId, From, To).Select(x => x.Id).ToArray();
            var orders = orderService.GetByDailySaleIds(DailySaleIds);
            // As with the desktop endpoints, the result is serialised to a string and then wrapped
            // by Json, so callers parse the body twice.
            var JSON = new JavaScriptSerializer().Serialize(orders.Select(x => new
            {
                x.Id,
                x.OrderNumber,
                x.OrderType,
                x.TotalAmount,
            }));
            return Json(JSON);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiGetOrderNDItem(int Id)
        {
            var items = orderItemService.GetByOrderId(Id);
            // Each item's Menu must be present, because its Name is read here and sent as the
            // item's Name.
            var JSON = new JavaScriptSerializer().Serialize(items.Select(x => new
            {
                x.Menu.Name,
                x.Quantity,
                x.TotalPrice,
            }));
            return Json(JSON);
        }

    }
}
