/*
 * Calls the desktop and mobile API controllers with form data or entities, as a client would, and
 * reads each outcome back through services in a scope of its own. Covers saving an order twice
 * under one number, editing and deleting categories and menus, finding and closing daily sales,
 * and listing orders and items for mobile.
 */
using Autofac;
using POSRestWebPlateform.Areas.Administration.Controllers;
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Service;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using Xunit;

namespace POSRestWebPlateform.Tests
{
    public class ApiTests
    {
        /// <summary>
        /// A new Browser per call, so each API call is its own request.
        /// </summary>
        static DesktopApiController Desktop()
        {
            return new Browser().Open<DesktopApiController>();
        }

        static T Read<T>(Func<ILifetimeScope, T> read)
        {
            using (var scope = Fixture.Scope())
                return read(scope);
        }

        /// <summary>
        /// The API returns a JSON string in Data. JavaScriptSerializer turns it into dictionaries,
        /// and nested arrays arrive as ArrayList.
        /// </summary>
        static List<Dictionary<string, object>> Parse(JsonResult result)
        {
            return new JavaScriptSerializer().Deserialize<List<Dictionary<string, object>>>((string)result.Data);
        }

        [Fact]
        public void AddNewOrderCreatesItThenEditsItAndReplacesItsItems()
        {
            var f = new Fixture(DateTime.Today);
            // Builds the posted order form. ItemRows says 2, but row 1 has an empty MenuId, so
            // only row 0 should become an item. TotalAmount and DeliveryFee both take the total.
            Func<string, string, string, FormCollection> form = (quantity, total, day) => new FormCollection(new NameValueCollection
            {
                { "BranchId", f.Branch.Id.ToString() }, { "DailySaleId", f.Sale.Id.ToString() }, { "OrderNumber", "77" },
                { "OrderType", "TakeAway" }, { "CustomerName", "Ann" }, { "TotalAmount", total }, { "ItemRows", "2" },
                { "DeliveryFee", total }, { "BilingDate", "2026-12-" + day },
                { "MenuId[0]", f.Menu.Id.ToString() }, { "Quantity[0]", quantity }, { "Price[0]", "12.5" },
                { "TotalPrice[0]", total }, { "Comment[0]", "hot" }, { "MenuId[1]", "" }
            });
            // The same order number is posted three times. The first post creates order 77 with
            // quantity 2 and total 25 on 1 Dec. The second edits it to quantity 4 and total 50 on
            // 2 Dec. A non-numeric quantity makes the third post return false.
            Assert.Equal(true, Desktop().ApiAddNewOrder(form("2", "25", "01")).Data);
            Assert.Equal(true, Desktop().ApiAddNewOrder(form("4", "50", "02")).Data);
            Assert.Equal(false, Desktop().ApiAddNewOrder(form("x", "50", "02")).Data);

            var order = Read(s => s.Resolve<IOrderService>().GetByBranchNdailySale(f.Branch.Id, f.Sale.Id).Single(x => x.OrderNumber == "77"));
            Assert.Equal(50m, order.TotalAmount);
            Assert.Equal("DESKTOP", order.OrderPlateform);
            Assert.Equal(50m, order.DeliveryFee);
            Assert.Equal(new DateTime(2026, 12, 2), order.BiilingDate);
            // Single shows that the second post replaced the first post's item instead of adding
            // to it.
            var item = Read(s => s.Resolve<IOrderItemService>().GetByOrderId(order.Id).Single());
            Assert.Equal(4, item.Quantity);
            Assert.Equal("hot", item.Comment);
            // An empty form is refused with false.
            Assert.Equal(false, Desktop().ApiAddNewOrder(new FormCollection()).Data);
        }

        [Fact]
        public void CategoriesAndMenusAreAddedEditedAndDeleted()
        {
            var f = new Fixture(DateTime.Today);
            // Adding a category returns its new id in Data.
            var catagoryId = (int)Desktop().ApiAddNewCatagory(new MenuCatagory { Name = "Drinks", BranchId = f.Branch.Id }).Data;
            Desktop().ApiEditCatagory(catagoryId, "Cold drinks");
            Assert.Equal("Cold drinks", Read(s => s.Resolve<IMenuCatagoryService>().GetById(catagoryId)).Name);

            var menuId = (int)Desktop().ApiAddNewMenu(new Menu { Name = "Tea", Price = 2m, MenuCatagoryId = catagoryId }).Data;
            // The edit renames the dish and also moves it into the fixture's category at a new
            // price.
            Desktop().ApiEditMenu(menuId, "Iced tea", f.Catagory.Id, 3.25m);
            var menu = Read(s => s.Resolve<IMenuService>().GetById(menuId));
            Assert.Equal("Iced tea", menu.Name);
            Assert.Equal(f.Catagory.Id, menu.MenuCatagoryId);
            Assert.Equal(3.25m, menu.Price);

            var all = Parse(Desktop().ApiGetAllMenu(f.Branch.Id));
            // Categories come back in the order shown, and the fixture's category now holds its
            // own dish and the moved one. Item names are sorted because their order is not
            // checked.
            Assert.Equal(new[] { "Mains", "Cold drinks" }, all.Select(x => (string)x["Name"]));
            Assert.Equal(new[] { f.Menu.Name, "Iced tea" }.OrderBy(x => x), ((System.Collections.ArrayList)all[0]["Items"]).Cast<Dictionary<string, object>>().Select(x => (string)x["Name"]).OrderBy(x => x));

            // The fixture's category holds a dish that was ordered.
            Desktop().ApiDeleteMenu(menuId);
            Desktop().ApiDeleteCatagory(f.Catagory.Id);
            Assert.Null(Read(s => s.Resolve<IMenuService>().GetById(menuId)));
            // Only the new category remains, so the fixture's category was deleted even with an
            // ordered dish in it.
            Assert.Equal(new[] { "Cold drinks" }, Read(s => s.Resolve<IMenuCatagoryService>().GetByBranch(f.Branch.Id).Select(x => x.Name)));
        }

        [Fact]
        public void DailySaleIsFoundByOpeningDateAndClosedWithItsOrdersSum()
        {
            var f = new Fixture(new DateTime(2025, 8, 1, 8, 0, 0));
            // Adding a sale whose opening date is already stored returns the existing session's id
            // instead of a new one.
            Assert.Equal(f.Sale.Id, Desktop().ApiAddNewDailySale(new DailySale { BranchId = f.Branch.Id, OpeningDate = f.Sale.OpeningDate }).Data);
            var next = (int)Desktop().ApiAddNewDailySale(new DailySale { BranchId = f.Branch.Id, OpeningDate = new DateTime(2025, 8, 2, 8, 0, 0), OpeningCash = 5m }).Data;
            Assert.NotEqual(f.Sale.Id, next);
            Desktop().ApiEditDailySale(new DailySale { Id = next, ClosingCash = 7m, IsOpen = true });
            Assert.Equal(7m, Read(s => s.Resolve<IDailySaleService>().GetById(next)).ClosingCash);

            // Per the test's name, closing sums the session's orders into SaleAmount (25 here),
            // marks the session closed and sets ClosingDate.
            Desktop().ApiCloseDailySale(f.Sale.Id);
            var sale = Read(s => s.Resolve<IDailySaleService>().GetById(f.Sale.Id));
            Assert.Equal(25m, sale.SaleAmount);
            Assert.Equal(125m, sale.ClosingCash);
            Assert.False(sale.IsOpen);
            Assert.NotNull(sale.ClosingDate);
        }

        [Fact]
        public void MobileListsOrdersOfTheRangeAndAnOrdersItems()
        {
            var f = new Fixture(new DateTime(2025, 9, 3, 10, 0, 0));
            // The fixture order belongs to a session opened on 3 Sep at 10:00. A range from 23:00
            // that day still returns it, a range from 4 Sep does not, and a null end with the
            // opening time returns it.
            Func<DateTime, DateTime?, IEnumerable<object>> orders = (from, to) =>
                Parse(new Browser().Open<MobileApiController>().ApiGetAllOrders(f.Branch.Id, from, to)).Select(x => x["Id"]);
            Assert.Equal(new object[] { f.Order.Id }, orders(new DateTime(2025, 9, 3, 23, 0, 0), new DateTime(2025, 9, 4)));
            Assert.Empty(orders(new DateTime(2025, 9, 4), new DateTime(2025, 9, 5)));
            Assert.Equal(new object[] { f.Order.Id }, orders(f.Sale.OpeningDate, null));

            var item = Parse(new Browser().Open<MobileApiController>().ApiGetOrderNDItem(f.Order.Id)).Single();
            // Each row joins the dish name with the line's quantity, which is 2 for the fixture
            // line.
            Assert.Equal(f.Menu.Name, item["Name"]);
            Assert.Equal(2, item["Quantity"]);
        }
    }
}
