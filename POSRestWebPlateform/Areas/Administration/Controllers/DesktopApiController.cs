/*
 * Takes orders, menu data and daily-sale records sent as form posts and writes them through the
 * order, order item, menu category, menu and daily sale services, answering each Api endpoint with
 * JSON. MakeOrder turns the flat order fields into an Order stamped DESKTOP. ApiAddNewOrder looks
 * it up by branch, daily sale and order number and either creates it or hands it to EditOrder.
 * AddOrderItems then writes one OrderItem per indexed row through MakeOrderItem. The other
 * endpoints load an entity by Id, change a few fields and save, and ApiCloseDailySale totals a
 * sale's orders.
 */
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Controllers;
using POSRestWebPlateform.Service;
using POSRestWebPlateform.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using static POSRestWebPlateform.Utils.ENUMS;

namespace POSRestWebPlateform.Areas.Administration.Controllers
{
    public class DesktopApiController : BaseController
    {

        private readonly IOrderService orderService;
        private readonly IOrderItemService orderItemService;
        private readonly IMenuCatagoryService menuCatagoryService;
        private readonly IMenuService menuService;
        private readonly IDailySaleService dailySaleService;

        public DesktopApiController(IOrderService orderService, IOrderItemService orderItemService, IMenuService menuService, IMenuCatagoryService menuCatagoryService, IDailySaleService dailySaleService)
        {
            this.orderService = orderService;
            this.orderItemService = orderItemService;
            this.menuService = menuService;
            this.menuCatagoryService = menuCatagoryService;
            this.dailySaleService = dailySaleService;
        }

        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiAddNewOrder(FormCollection formData)
        {
            try
            {
                // MakeOrder throws on any malformed number or date, and the catch below turns that
                // into Json(false).
                Order newOrder = MakeOrder(formData);
                // An order that is sent again is matched on branch, daily sale and order number,
                // e.g. order "12" for branch 3 and daily sale 40, so a repeat updates the stored
                // order instead of adding a second one.
                Order orderExistanceData = orderService.GetByBranchdailySaleNOrderNumber(newOrder.BranchId, newOrder.DailySaleId, newOrder.OrderNumber);
                if (orderExistanceData != null)
                {
                    // Carrying the stored Id lets EditOrder load the existing row, and its
                    // JsonResult becomes this action's answer.
                    newOrder.Id = orderExistanceData.Id;
                    return EditOrder(formData, newOrder);
                }
                // The order is saved before AddOrderItems because every item takes newOrder.Id as
                // its OrderId.
                orderService.Create(newOrder);
                orderService.Save();
                // Passing false skips the delete step, since a new order has no earlier items.
                AddOrderItems(formData, newOrder, false);
                return Json(true);
            }
            catch (Exception)
            {
                return Json(false);
            }
        }

        /// <summary>
        /// Copies the header fields onto the stored order, but BranchId, DailySaleId and
        /// OrderPlateform keep their stored values. Fields that MakeOrder left unset, PunchedById
        /// among them, still overwrite the stored ones with whatever a new Order holds. A blank
        /// CustomerName sent on edit therefore replaces the saved name.
        /// </summary>
        public JsonResult EditOrder(FormCollection formData, Order OrderData)
        {
            try
            {
                // An Id with no stored order makes the property writes throw, and the catch
                // answers Json(false).
                Order order = orderService.GetById(OrderData.Id);
                order.OrderNumber = OrderData.OrderNumber;
                order.OrderType = OrderData.OrderType;
                order.OrderTypeNumber = OrderData.OrderTypeNumber;
                order.TableNumber = OrderData.TableNumber;
                order.PunchedById = OrderData.PunchedById;
                order.PunchedTime = OrderData.PunchedTime;
                order.CustomerName = OrderData.CustomerName;
                order.CustomerPhone = OrderData.CustomerPhone;
                order.CustomerAddress = OrderData.CustomerAddress;
                order.SubTotal = OrderData.SubTotal;
                order.TotalAmount = OrderData.TotalAmount;
                order.ReturnAmount = OrderData.ReturnAmount;
                order.GstType = OrderData.GstType;
                order.Gst = OrderData.Gst;
                order.DiscountType = OrderData.DiscountType;
                order.Discount = OrderData.Discount;
                order.DeliveryFee = OrderData.DeliveryFee;
                order.BiilingDate = OrderData.BiilingDate;
                orderService.Update(order);
                orderService.Save();
                // Passing true makes AddOrderItems replace the order's items rather than add to
                // them.
                AddOrderItems(formData, order, true);
                return Json(true);
            }
            catch (Exception)
            {
                return Json(false);
            }
        }

        /// <summary>
        /// Rows are read from indexed form keys, with ItemRows giving the count. With edit set, the
        /// order's current items are removed first, so the posted rows become its whole item list.
        /// </summary>
        public void AddOrderItems(FormCollection formData, Order order, bool edit)
        {
            if (edit)
            {
                var OldItems = orderItemService.GetByOrderId(order.Id);
                if (OldItems != null && OldItems.Count() > 0)
                {
                    orderItemService.DeleteRange(OldItems);
                }
            }
            List<Menu> Menus = menuService.GetByBranchId(int.Parse(formData["BranchId"])).ToList();
            // A blank or missing ItemRows gives zero rows. On edit this leaves the order with no
            // items.
            int count = string.IsNullOrWhiteSpace(formData["ItemRows"]) ? 0 : int.Parse(formData["ItemRows"]);
            for (int i = 0; i < count; i++)
            {
                // A row whose MenuId is blank is skipped. For example, ItemRows=3 with MenuId[1]
                // empty stores the items from rows 0 and 2.
                if (!string.IsNullOrWhiteSpace(formData[string.Format("MenuId[{0}]", i)]))
                {
                    OrderItem newOrderItem = MakeOrderItem(formData, Menus, i, order.Id);
                    orderItemService.Create(newOrderItem);
                }
            }
            // The old items go and the new ones come in one save, so an item that fails to parse
            // leaves the order's items as they were.
            orderItemService.Save();
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiAddNewCatagory(MenuCatagory menuCatagory)
        {
            menuCatagoryService.Create(menuCatagory);
            menuCatagoryService.Save();
            // Returns the Id the category holds after Save.
            return Json(menuCatagory.Id);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiEditCatagory(int Id, string Name)
        {
            // These catalogue and daily-sale endpoints have no try block, so an unknown Id makes
            // the property write throw and the request fails with an error instead of Json(false).
            MenuCatagory catagory = menuCatagoryService.GetById(Id);
            catagory.Name = Name;
            menuCatagoryService.Update(catagory);
            menuCatagoryService.Save();
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiDeleteCatagory(int Id)
        {
            MenuCatagory catagory = menuCatagoryService.GetById(Id);
            menuCatagoryService.Delete(catagory);
            menuCatagoryService.Save();
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiAddNewMenu(Menu menu)
        {
            menuService.Create(menu);
            menuService.Save();
            // Returns the Id the menu holds after Save.
            return Json(menu.Id);
        }

        /// <summary>
        /// Only the name, category and price change, and the menu's other fields keep their stored
        /// values.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiEditMenu(int Id, string Name, int CatagoryId, decimal Price)
        {
            Menu menu = menuService.GetById(Id);
            menu.Name = Name;
            menu.MenuCatagoryId = CatagoryId;
            menu.Price = Price;
            menuService.Update(menu);
            menuService.Save();
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiDeleteMenu(int Id)
        {
            Menu menu = menuService.GetById(Id);
            menuService.Delete(menu);
            menuService.Save();
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiAddNewDailySale(DailySale dailySale)
        {
            // Asking twice to open a sale for the same branch and opening date returns the first
            // sale's Id rather than creating a second record.
            DailySale exist = dailySaleService.GetByBranchNDate(dailySale.BranchId, dailySale.OpeningDate);
            if (exist != null)
            {
                return Json(exist.Id);
            }
            dailySaleService.Create(dailySale);
            dailySaleService.Save();
            return Json(dailySale.Id);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiEditDailySale(DailySale dailySale)
        {
            // Only ClosingCash and IsOpen are taken from the posted sale, and the rest of the
            // record is left as stored.
            DailySale sale = dailySaleService.GetById(dailySale.Id);
            sale.ClosingCash = dailySale.ClosingCash;
            sale.IsOpen = dailySale.IsOpen;
            dailySaleService.Update(sale);
            dailySaleService.Save();
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiCloseDailySale(int Id)
        {
            DailySale sale = dailySaleService.GetById(Id);
            // SaleAmount is the sum of TotalAmount over every order recorded against this branch
            // and daily sale.
            sale.SaleAmount = orderService.GetByBranchNdailySale(sale.BranchId, sale.Id).Sum(x => x.TotalAmount);
            // For example, OpeningCash 5000 with orders of 1200 and 800 gives SaleAmount 2000 and
            // ClosingCash 7000. Any ClosingCash set earlier through ApiEditDailySale is replaced.
            sale.ClosingCash = sale.OpeningCash + sale.SaleAmount;
            // The closing time comes from the server's local clock, not from the caller.
            sale.ClosingDate = DateTime.Now;
            sale.IsOpen = false;
            dailySaleService.Update(sale);
            dailySaleService.Save();
            return Json(true);
        }

        [HttpPost]
        [AllowAnonymous]
        public JsonResult ApiGetAllMenu(int BranchId)
        {
            var catagories = menuCatagoryService.GetByBranch(BranchId).ToList();
            // The list is serialised to a string first and that string is then passed to Json, so
            // the response body is a JSON string. Parsing it once yields an array of {Id, Name,
            // Items:[{Id, Name, Price}]}, one entry per category of the branch.
            var JSON = new JavaScriptSerializer().Serialize(catagories.Select(x => new
            {
                x.Id,
                x.Name,
                Items = x.Menu.Select(y => new { y.Id, y.Name, y.Price })
            }));
            return Json(JSON);
        }

        private int GetMenuId(List<Menu> menus, int DesktopDBId)
        {
            return menus.Where(m => m.DesktopDBId == DesktopDBId).Select(m => m.Id).FirstOrDefault();

        }

        /// <summary>
        /// A form field that is missing or blank is skipped, so the property keeps the value a new
        /// Order holds. Numbers and dates are parsed with the server's current culture, and any
        /// value that fails to parse throws. The form key BilingDate fills BiilingDate.
        /// </summary>
        private Order MakeOrder(FormCollection formData)
        {
            Order order = new Order();
            if (!string.IsNullOrWhiteSpace(formData["BranchId"]))
            {
                order.BranchId = int.Parse(formData["BranchId"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["TableNumber"]))
            {
                order.TableNumber = int.Parse(formData["TableNumber"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["CustomerName"]))
            {
                order.CustomerName = formData["CustomerName"];
            }
            if (!string.IsNullOrWhiteSpace(formData["CustomerAddress"]))
            {
                order.CustomerAddress = formData["CustomerAddress"];
            }
            if (!string.IsNullOrWhiteSpace(formData["CustomerPhone"]))
            {
                order.CustomerPhone = formData["CustomerPhone"];
            }

            if (!string.IsNullOrWhiteSpace(formData["OrderNumber"]))
            {
                order.OrderNumber = formData["OrderNumber"];
            }
            if (!string.IsNullOrWhiteSpace(formData["OrderType"]))
            {
                order.OrderType = formData["OrderType"];
            }
            if (!string.IsNullOrWhiteSpace(formData["OrderTypeNumber"]))
            {
                order.OrderTypeNumber = formData["OrderTypeNumber"];
            }
            if (!string.IsNullOrWhiteSpace(formData["GstType"]))
            {
                order.GstType = formData["GstType"];
            }
            if (!string.IsNullOrWhiteSpace(formData["Gst"]))
            {
                order.Gst = decimal.Parse(formData["Gst"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["DiscountType"]))
            {
                order.DiscountType = formData["DiscountType"];
            }
            if (!string.IsNullOrWhiteSpace(formData["Discount"]))
            {
                order.Discount = decimal.Parse(formData["Discount"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["DeliveryFee"]))
            {
                order.DeliveryFee = decimal.Parse(formData["DeliveryFee"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["DailySaleId"]))
            {
                order.DailySaleId = int.Parse(formData["DailySaleId"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["PunchedTime"]))
            {
                order.PunchedTime = DateTime.Parse(formData["PunchedTime"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["BilingDate"]))
            {
                order.BiilingDate = DateTime.Parse(formData["BilingDate"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["SubTotal"]))
            {
                order.SubTotal = decimal.Parse(formData["SubTotal"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["TotalAmount"]))
            {
                order.TotalAmount = decimal.Parse(formData["TotalAmount"]);
            }
            if (!string.IsNullOrWhiteSpace(formData["ReturnAmount"]))
            {
                order.ReturnAmount = decimal.Parse(formData["ReturnAmount"]);
            }

            // Records the enum member's name as the platform text on every order made here.
            order.OrderPlateform = Plateform.DESKTOP.ToString();
            return order;
        }

        /// <summary>
        /// Reads the row's fields from keys suffixed with the row index, such as Quantity[2].
        /// MenuId is stored as sent, and TotalPrice is taken from the form rather than computed
        /// from Quantity and Price.
        /// </summary>
        private OrderItem MakeOrderItem(FormCollection formData, List<Menu> menus, int index, int OrderId)
        {
            OrderItem orderItem = new OrderItem();
            if (!string.IsNullOrWhiteSpace(formData[string.Format("MenuId[{0}]", index)]))
            {
                orderItem.MenuId = int.Parse(formData[string.Format("MenuId[{0}]", index)]);
            }
            if (!string.IsNullOrWhiteSpace(formData[string.Format("Quantity[{0}]", index)]))
            {
                orderItem.Quantity = int.Parse(formData[string.Format("Quantity[{0}]", index)]);
            }
            if (!string.IsNullOrWhiteSpace(formData[string.Format("Price[{0}]", index)]))
            {
                orderItem.Price = decimal.Parse(formData[string.Format("Price[{0}]", index)]);
            }
            if (!string.IsNullOrWhiteSpace(formData[string.Format("TotalPrice[{0}]", index)]))
            {
                orderItem.TotalPrice = decimal.Parse(formData[string.Format("TotalPrice[{0}]", index)]);
            }
            if (!string.IsNullOrWhiteSpace(formData[string.Format("Comment[{0}]", index)]))
            {
                orderItem.Comment = formData[string.Format("Comment[{0}]", index)];
            }
            orderItem.OrderId = OrderId;
            return orderItem;
        }
    }
}
