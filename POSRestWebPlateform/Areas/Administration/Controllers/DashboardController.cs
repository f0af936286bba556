/*
 * Serves two admin report screens: a filtered order list and a kitchen report that totals item
 * quantities per menu name. Each screen has a GET action that fills dropdown data for the current
 * branch, and a POST action that converts the chosen dates with the user's time zone, copies the
 * filters into ViewBag and rebuilds the dropdowns. GetAllOrders and GetAllKitchenReport take the
 * same filter parameters and return grid rows as JSON. Both first turn an optional daily sale date
 * into a session id for the branch, then filter every loaded order or order item in memory.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using POSRestWebPlateform.Controllers;
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Plumbing.Provider;
using POSRestWebPlateform.Service;
using POSRestWebPlateform.Utils;
using static POSRestWebPlateform.Utils.ENUMS;
using POSRestWebPlateform.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;

namespace POSRestWebPlateform.Areas.Administration.Controllers
{
    public class DashboardController : BaseController
    {
        private readonly IOrderService orderService;
        private readonly IOrderItemService orderItemService;
        private readonly IUserService userService;
        private readonly IDailySaleService dailySaleService;
        /// <summary>
        /// orderItemService is used only by the kitchen report, and dailySaleService only to turn a
        /// daily sale date into a session id.
        /// </summary>
        public DashboardController(IOrderService orderService, IOrderItemService orderItemService, IUserService userService, IDailySaleService dailySaleService)
        {
            this.orderService = orderService;
            this.userService = userService;
            this.dailySaleService = dailySaleService;
            this.orderItemService = orderItemService;
        }

        public ActionResult Index()
        {
            // No filter values are put in ViewBag here, so they stay unset until a POST supplies
            // them.
            PutSearchData(BranchId);
            return View();
        }
        [HttpPost]
        public ActionResult Index(string Plateform, int? branchId, string Type, DateTime? StartDate, DateTime? EndDate, DateTime? DailySale)
        {
            // Only the day part of each date is kept before conversion with UserTimeZone. Null
            // dates stay null, which the JSON actions read as no filter.
            StartDate = StartDate.HasValue ? StartDate.Value.Date.TimezoneDateConversion(UserTimeZone) : StartDate;
            EndDate = EndDate.HasValue ? EndDate.Value.Date.TimezoneDateConversion(UserTimeZone) : EndDate;
            DailySale = DailySale.HasValue ? DailySale.Value.Date.TimezoneDateConversion(UserTimeZone) : DailySale;

            ViewBag.Plateform = Plateform;
            ViewBag.Type = Type;
            ViewBag.StartDate = StartDate;
            ViewBag.EndDate = EndDate;
            ViewBag.DailySale = DailySale;
            // When no branch is posted, the inherited BranchId is used.
            PutSearchData(branchId ?? BranchId);
            return View();
        }
        /// <summary>
        /// The order type choices come from the distinct OrderType values of all stored orders,
        /// with Id left at its default, so a type appears only once some order uses it. The
        /// Plateform and UserType lists come from the enum members, with underscores shown as
        /// spaces; a member named A_B is listed as "A B".
        /// </summary>
        private void PutSearchData(int branchId)
        {
            ViewBag.BranchId = branchId;

            var OrderTypeList = new List<ENUMToList>();
            foreach (var item in orderService.GetAll().Select(x => x.OrderType).Distinct())
            {
                OrderTypeList.Add(new ENUMToList { Name = item });
            }
            ViewData["OrderTypeList"] = OrderTypeList;

            ViewData["PlateformList"] = Enum.GetValues(typeof(Plateform)).Cast<Plateform>().Select(t => new ENUMToList { Id = (int)t, Name = t.ToString().Replace('_', ' ') }).ToList();
            ViewData["TypeList"] = Enum.GetValues(typeof(UserType)).Cast<UserType>().Select(t => new ENUMToList { Id = (int)t, Name = t.ToString().Replace('_', ' ') }).ToList(); 
        }

        public ActionResult ApplicationUser()
        {
            return View();
        }

        public ActionResult GetAllOrders(string Plateform, int branchId, string Type, DateTime? StartDate, DateTime? EndDate, DateTime? DailySale)
        {
            // Zero stands for no session found, so the filter below treats a session whose id is 0
            // the same as a missing one.
            int DailySaleId = 0;
            if (DailySale.HasValue)
            {
                // This is the only use of branchId in this action. The lookup uses the date part
                // of the DailySale value.
                var dailySale = dailySaleService.GetByBranchNDate(branchId, DailySale.Value.Date);
                if (dailySale != null)
                {
                    DailySaleId = dailySale.Id;
                }
            }
            var _orderList = orderService.GetAll().ToList();
            // An empty or missing Plateform or Type means no filter on that field. A DailySale date
            // with no matching session for the branch yields no orders at all, not all orders. The
            // filter runs in memory after loading every order, so the branch id only selects the
            // session, not the orders.
            _orderList = _orderList.Where(x => (!string.IsNullOrEmpty(Plateform) ? x.OrderPlateform == Plateform : true)
                                        && (!string.IsNullOrEmpty(Type) ? x.OrderType == Type : true)
                                        && (StartDate.HasValue ? x.DailySale.OpeningDate.Date >= StartDate.Value.Date : true)
                                        && (EndDate.HasValue ? x.DailySale.OpeningDate.Date <= EndDate.Value.Date : true)
                                        && (DailySale.HasValue && DailySaleId != 0 ? x.DailySaleId == DailySaleId : DailySale.HasValue ? false : true)).ToList();
            // AllowGet is needed because MVC otherwise refuses to return JSON to a GET request.
            return Json(new GridViewModel<Order>(_orderList) , JsonRequestBehavior.AllowGet);
        }


        public ActionResult KitchenReport()
        {
            PutKitchenReportSearchData(BranchId);
            return View();
        }

        /// <summary>
        /// Same date conversion and branch fallback as the order list POST action.
        /// </summary>
        [HttpPost]
        public ActionResult KitchenReport(string Plateform, int? branchId, string Type, DateTime? StartDate, DateTime? EndDate, DateTime? DailySale)
        {
            StartDate = StartDate.HasValue ? StartDate.Value.Date.TimezoneDateConversion(UserTimeZone) : StartDate;
            EndDate = EndDate.HasValue ? EndDate.Value.Date.TimezoneDateConversion(UserTimeZone) : EndDate;
            DailySale = DailySale.HasValue ? DailySale.Value.Date.TimezoneDateConversion(UserTimeZone) : DailySale;

            ViewBag.Plateform = Plateform;
            ViewBag.Type = Type;
            ViewBag.StartDate = StartDate;
            ViewBag.EndDate = EndDate;
            ViewBag.DailySale = DailySale;
            PutKitchenReportSearchData(branchId ?? BranchId);
            return View();
        }
        /// <summary>
        /// Builds the same three dropdown lists as PutSearchData, for the kitchen report view.
        /// </summary>
        private void PutKitchenReportSearchData(int branchId)
        {
            ViewBag.BranchId = branchId;

            var OrderTypeList = new List<ENUMToList>();
            foreach (var item in orderService.GetAll().Select(x => x.OrderType).Distinct())
            {
                OrderTypeList.Add(new ENUMToList { Name = item });
            }
            ViewData["OrderTypeList"] = OrderTypeList;
            ViewData["PlateformList"] = Enum.GetValues(typeof(Plateform)).Cast<Plateform>().Select(t => new ENUMToList { Id = (int)t, Name = t.ToString().Replace('_', ' ') }).ToList();
            ViewData["TypeList"] = Enum.GetValues(typeof(UserType)).Cast<UserType>().Select(t => new ENUMToList { Id = (int)t, Name = t.ToString().Replace('_', ' ') }).ToList();
        }

        public ActionResult GetAllKitchenReport(string Plateform, int branchId, string Type, DateTime? StartDate, DateTime? EndDate, DateTime? DailySale)
        {
            int DailySaleId = 0;
            if (DailySale.HasValue)
            {
                // As in GetAllOrders, a date with no session for the branch leaves DailySaleId at
                // 0, and the filter then drops every item.
                var dailySale = dailySaleService.GetByBranchNDate(branchId, DailySale.Value.Date);
                if (dailySale != null)
                {
                    DailySaleId = dailySale.Id;
                }
            }
            // Every order item is loaded, and the filters reach through x.Order and its DailySale,
            // so each item needs those related objects populated.
            var _orderItemList = orderItemService.GetAll().ToList();
            // Same rules as GetAllOrders: an empty or missing Plateform or Type disables that filter, and a
            // DailySale date with no session for the branch empties the report. Dates compare
            // against the session opening date, by day only, inclusive at both ends.
            _orderItemList = _orderItemList.Where(x => (!string.IsNullOrEmpty(Plateform) ? x.Order.OrderPlateform == Plateform : true)
                                        && (!string.IsNullOrEmpty(Type) ? x.Order.OrderType == Type : true)
                                        && (StartDate.HasValue ? x.Order.DailySale.OpeningDate.Date >= StartDate.Value.Date : true)
                                        && (EndDate.HasValue ? x.Order.DailySale.OpeningDate.Date <= EndDate.Value.Date : true)
                                        && (DailySale.HasValue && DailySaleId != 0 ? x.Order.DailySaleId == DailySaleId : DailySale.HasValue ? false : true)).ToList();

           
            // Builds one row per distinct menu name, setting only Menu.Name and the summed
            // Quantity; all other OrderItem fields keep their defaults. For example, Soup items
            // with quantities 2 and 3 and one Tea item of 1 give two rows: Soup 5 and Tea 1.
            var KitchenReport = new List<OrderItem>();
            foreach (var item in _orderItemList.GroupBy(x => x.Menu.Name))
            {
                var orderItem = new OrderItem();
                orderItem.Menu = new Model.Menu
                {
                    Name = item.Key
                };
                orderItem.Quantity = item.Sum(x => x.Quantity);
                KitchenReport.Add(orderItem);
            }

            // The summed rows go out through the same grid wrapper as the order list, also allowed
            // for GET.
            return Json(new GridViewModel<OrderItem>(KitchenReport), JsonRequestBehavior.AllowGet);
        }

        public ActionResult AdminUser()
        {
            return View();
        }
    }
}
