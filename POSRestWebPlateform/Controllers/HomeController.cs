/*
 * Storefront controller that keeps the chosen branch in a "WTR" cookie and a per-branch shopping
 * cart in session. SetBranch writes the branch code and numeric id, Index lists that branch's
 * categories and menu, and AddToCart builds a cart line from a menu item and merges it into the
 * session list. The session key ends with the branch code, so each branch keeps a separate cart,
 * and the cart pages read the same list.
 */
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Service;
using POSRestWebPlateform.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace POSRestWebPlateform.Controllers
{
    public class HomeController : Controller
    {
        // GET: Home

        private readonly IBranchService branchService;
        private readonly IMenuCatagoryService menuCatagoryService;
        private readonly IMenuService menuService;
        public HomeController(IBranchService branchService,IMenuService menuService,IMenuCatagoryService menuCatagoryService)
        {
            this.branchService = branchService;
            this.menuCatagoryService = menuCatagoryService;
            this.menuService = menuService;
        }

        /// <summary>
        /// Yields 0 when no cookie exists or the stored id is empty; int.Parse throws on
        /// non-numeric text.
        /// </summary>
        private int BranchId
        {
            get
            {
                var cookie = Request.Cookies["WTR"];
                if (cookie == null || cookie["BranchIdCookie"] == "")
                    return 0;
                return int.Parse(cookie["BranchIdCookie"]);
            }
        }
        /// <summary>
        /// Yields "" when no branch is chosen, which makes the session key plain "Cart".
        /// </summary>
        private string BranchCode
        {
            get
            {
                var cookie = Request.Cookies["WTR"];
                if (cookie == null || cookie["BranchCookie"] == "")
                    return "";
                return cookie["BranchCookie"];
            }
        }

        public ActionResult Index()
        {
            // With no branch chosen, both services are queried with branch id 0.
            var menu = menuCatagoryService.GetByBranch(BranchId);
            ViewBag.MenuList = menuService.GetByBranchId(BranchId).ToList();
            return View(menu);
        }
        public ActionResult SmallCart()
        {
            return View(GetCart());
        }
        public ActionResult Cart()
        {
            return View(GetCart());
        }
        public ActionResult Checkout()
        {
            return View(GetCart());
        }
        public ActionResult SelectBranch()
        {
            return View();
        }
        public ActionResult SetBranch(string Id)
        {   
            var cookie = new HttpCookie("WTR");
            cookie["BranchCookie"] = Id;
            // Stores the numeric id as well, so later requests read it without a service lookup.
            cookie["BranchIdCookie"] = branchService.GetByCode(Id).Id.ToString();
            // Expiry is one year from the server's local time.
            cookie.Expires = DateTime.Now.AddYears(1);
            Response.Cookies.Add(cookie);
            return Redirect("/Home");
        }
        public ActionResult About()
        {
            ViewBag.Message = "Your application description page.";

            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";

            return View();
        }

        
        [HttpPost]
        public JsonResult GetAllBranch()
        {
            // Only Name and Code of each branch reach the client.
            return Json(from x in branchService.GetAll()
                        select new
                        {
                            x.Name,
                            x.Code
                        });
        }
        [HttpPost]
        public JsonResult GetBranch()
        {
            var cookie = Request.Cookies["WTR"];
            // Returns JSON null when no branch has been chosen.
            if (cookie != null && cookie["BranchCookie"] != null)
                return Json(branchService.GetByCode(cookie["BranchCookie"]));
            else return Json(null);
        }
        [HttpPost]
        public JsonResult AddToCart(int Id,int Quantity)
        {
            // Zero or negative quantities are rejected before any menu lookup.
            if (Quantity <= 0)
                return Json(false);
            try
            {
                AddCartFunc(Quantity, menuService.GetById(Id));
            }
            catch (OverflowException)
            {
                return Json(false);
            }
            return Json(true);
        }
        void AddCartFunc(int Quantity, Menu menu)
        {
            var menuCartViewModel = new MenuCartViewModel();
            menuCartViewModel.Id = menu.Id;
            menuCartViewModel.Name = menu.Name;
            menuCartViewModel.Quantity = Quantity;
            menuCartViewModel.UnitPrice = menu.Price;
            // For example 3 units at 12.50 give a line total of 37.50; an overflow throws an
            // OverflowException.
            menuCartViewModel.Total = checked(Quantity * menuCartViewModel.UnitPrice);
            PutIntoCart(menuCartViewModel);
        }
        private void PutIntoCart(MenuCartViewModel menuCartViewModel)
        {
            var cart = GetCart();
            // A new item is appended; an item already in the cart is merged. For example, Id 5
            // with quantity 2 and total 25.00, plus 3 at 37.50, becomes quantity 5 and total
            // 62.50.
            if (cart.Where(x => x.Id == menuCartViewModel.Id).Count() == 0)
            {
                cart.Add(menuCartViewModel);
            }
            else
            {
                int index = cart.IndexOf(cart.Where(x => x.Id == menuCartViewModel.Id).FirstOrDefault());
                // Both sums are checked before either field is assigned, so an overflow leaves the
                // existing line untouched.
                var quantity = checked(cart[index].Quantity + menuCartViewModel.Quantity);
                var total = checked(cart[index].Total + menuCartViewModel.Total);
                cart[index].Quantity = quantity;
                cart[index].Total = total;
            }
            // Writing back is required because GetCart may have returned a new, unstored list.
            Session["Cart"+BranchCode] = cart;
        }
        private List<MenuCartViewModel> GetCart()
        {
            // Returns the stored list, or else a new empty list that is kept only once PutIntoCart
            // saves it.
            if (Session["Cart"+BranchCode] != null)
                return (List<MenuCartViewModel>)Session["Cart"+BranchCode];
            else
                return new List<MenuCartViewModel>();
        }


    }
}
