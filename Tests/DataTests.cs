/*
 * Checks the data services against the database using fixture rows. It covers daily-sale lookup by
 * range or by exact opening time, orders by session ids and by order number, and menus and
 * categories with their navigations. It also covers bulk deletion of items and a create, update
 * and delete round trip. Reads that must see stored values open a new scope.
 */
using Autofac;
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Service;
using System;
using System.Linq;
using Xunit;

namespace POSRestWebPlateform.Tests
{
    public class DataTests
    {
        [Fact]
        public void DailySalesByRangeOrExactOpeningDate()
        {
            var f = new Fixture(new DateTime(2026, 3, 10, 9, 30, 0));
            using (var scope = Fixture.Scope())
            {
                var sales = scope.Resolve<IDailySaleService>();
                // The session opens on 10 Mar at 09:30. A range from 12:00 that day still finds
                // it, and a range from 11 Mar does not. A null end requires the exact opening
                // time, so midnight misses.
                Assert.Single(sales.GetByBranchNDateRange(f.Branch.Id, new DateTime(2026, 3, 10, 12, 0, 0), new DateTime(2026, 3, 11)));
                Assert.Empty(sales.GetByBranchNDateRange(f.Branch.Id, new DateTime(2026, 3, 11), new DateTime(2026, 3, 12)));
                Assert.Single(sales.GetByBranchNDateRange(f.Branch.Id, new DateTime(2026, 3, 10, 9, 30, 0), null));
                Assert.Empty(sales.GetByBranchNDateRange(f.Branch.Id, new DateTime(2026, 3, 10), null));
            }
        }

        [Fact]
        public void OrdersBySessionsAndByOrderNumber()
        {
            var f = new Fixture(DateTime.Today);
            using (var scope = Fixture.Scope())
            {
                var orders = scope.Resolve<IOrderService>();
                // An extra 0 id adds nothing, and an empty id list gives an empty result.
                Assert.Equal(f.Order.Id, orders.GetByDailySaleIds(new[] { f.Sale.Id, 0 }).Single().Id);
                Assert.Empty(orders.GetByDailySaleIds(new int[0]));
                // The fixture order has number "1", and an unknown number gives null.
                Assert.Equal(f.Order.Id, orders.GetByBranchdailySaleNOrderNumber(f.Branch.Id, f.Sale.Id, "1").Id);
                Assert.Null(orders.GetByBranchdailySaleNOrderNumber(f.Branch.Id, f.Sale.Id, "2"));
                // Orders from GetAll come with their DailySale.
                Assert.Equal(f.Sale.OpeningDate, orders.GetAll().Single(x => x.Id == f.Order.Id).DailySale.OpeningDate);
            }
        }

        [Fact]
        public void MenusByBranchComeWithTheirCategory()
        {
            var f = new Fixture(DateTime.Today);
            using (var scope = Fixture.Scope())
            {
                // The fixture branch has one category holding one dish, and each load brings the
                // other side along.
                var catagory = scope.Resolve<IMenuCatagoryService>().GetByBranch(f.Branch.Id).Single();
                Assert.Equal(f.Menu.Name, catagory.Menu.Single().Name);
                var menu = scope.Resolve<IMenuService>().GetByBranchId(f.Branch.Id).Single();
                Assert.Equal("Mains", menu.MenuCatagory.Name);
            }
        }

        [Fact]
        public void OrderItemsWithMenuOrderAndSession_DeleteRange()
        {
            var f = new Fixture(DateTime.Today);
            using (var scope = Fixture.Scope())
            {
                var items = scope.Resolve<IOrderItemService>();
                var item = items.GetAll().Single(x => x.OrderId == f.Order.Id);
                Assert.Equal(f.Menu.Name, item.Menu.Name);
                Assert.Equal(f.Sale.Id, item.Order.DailySale.Id);
                // This is the same instance, because one context returns the same tracked object
                // for the same row.
                Assert.Same(item, item.Order.OrderItems.Single());
                items.Create(new OrderItem { OrderId = f.Order.Id, MenuId = f.Menu.Id, Quantity = 1 });
                items.Save();
                // Removes both the fixture line and the one just added; a new scope then confirms
                // that none remain.
                items.DeleteRange(items.GetByOrderId(f.Order.Id));
                items.Save();
            }
            using (var scope = Fixture.Scope())
                Assert.Empty(scope.Resolve<IOrderItemService>().GetByOrderId(f.Order.Id));
        }

        [Fact]
        public void CreateUpdateDeleteRoundTrip()
        {
            var f = new Fixture(DateTime.Today);
            // Built outside the scopes so that their generated ids stay readable in later blocks.
            var sale = new DailySale { BranchId = f.Branch.Id, OpeningDate = new DateTime(2026, 1, 2, 3, 4, 5), OpeningCash = 10.25m, IsOpen = true };
            var order = new Order { BranchId = f.Branch.Id, DailySaleId = f.Sale.Id, OrderNumber = "X", Discount = 1.5m };
            using (var scope = Fixture.Scope())
            {
                var sales = scope.Resolve<IDailySaleService>();
                sales.Create(sale);
                sales.Save();
                // Saving fills in the generated key on the same object.
                Assert.True(sale.Id > 0);
                // An order posted without dates keeps DateTime.MinValue.
                var orders = scope.Resolve<IOrderService>();
                orders.Create(order);
                orders.Save();
            }
            using (var scope = Fixture.Scope())
            {
                var sales = scope.Resolve<IDailySaleService>();
                var read = sales.GetById(sale.Id);
                Assert.Equal(10.25m, read.OpeningCash);
                Assert.Equal(sale.OpeningDate, read.OpeningDate);
                Assert.True(read.IsOpen);
                // ClosingCash is nullable and stays null until it is set.
                Assert.Null(read.ClosingCash);
                Assert.Equal(DateTime.MinValue, scope.Resolve<IOrderService>().GetById(order.Id).PaidTime);
                read.IsOpen = false;
                read.ClosingCash = 99.99m;
                // The update is saved here and checked from a fresh scope below.
                sales.Update(read);
                sales.Save();
            }
            using (var scope = Fixture.Scope())
            {
                var sales = scope.Resolve<IDailySaleService>();
                var read = sales.GetById(sale.Id);
                Assert.False(read.IsOpen);
                Assert.Equal(99.99m, read.ClosingCash);
                sales.Delete(read);
                sales.Save();
                // After deletion, the exact-date lookup finds nothing.
                Assert.Null(sales.GetByBranchNDate(f.Branch.Id, sale.OpeningDate));
            }
        }
    }
}
