/*
 * Seeds one branch's menu, open sale and order through a context resolved from a request-tagged
 * scope, so tests can run controllers against real rows.
 */
using Autofac;
using Autofac.Core.Lifetime;
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;
using System;

namespace POSRestWebPlateform.Tests
{
    /// <summary>
    /// Request scopes from the program's own container, and one branch's data written straight
    /// through the context: a category with a dish, a cash session, and an order of two of that dish.
    /// </summary>
    public class Fixture
    {
        /// <summary>
        /// Built once per test run from the application's own registrations, so tests resolve the
        /// same services the site does.
        /// </summary>
        static readonly IContainer Container = MvcApplication.BuildContainer();

        public static ILifetimeScope Scope()
        {
            // The request tag lets services registered per HTTP request resolve without a running
            // web request.
            return Container.BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag);
        }

        public static string Unique()
        {
            // Ten hex digits of a GUID keep branch codes and dish names apart, so fixtures sharing
            // one database find only their own rows.
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        public Branch Branch;
        public MenuCatagory Catagory;
        public Menu Menu;
        public DailySale Sale;
        public Order Order;

        public Fixture(DateTime opening, string orderType = "DineIn")
        {
            using (var scope = Scope())
            {
                var db = scope.Resolve<IDbFactory>().Init();
                Branch = db.Branch.Add(new Branch { Name = "Branch", Code = Unique() });
                Catagory = db.MenuCatagory.Add(new MenuCatagory { Name = "Mains", Branch = Branch });
                Menu = db.Menu.Add(new Menu { Name = "Dish " + Unique(), Price = 12.5m, DesktopDBId = 7, MenuCatagory = Catagory });
                // Saved first so Branch.Id holds the branch's key before the sale takes it as a
                // plain number.
                db.SaveChanges();
                Sale = db.DailySale.Add(new DailySale { BranchId = Branch.Id, OpeningDate = opening, OpeningCash = 100m, IsOpen = true });
                Order = db.Order.Add(new Order { OrderNumber = "1", OrderType = orderType, OrderPlateform = "DESKTOP", Branch = Branch, DailySale = Sale, TotalAmount = 25m, SubTotal = 25m });
                // Two at 12.5 gives 25, matching the order's totals.
                db.OrderItem.Add(new OrderItem { Order = Order, Menu = Menu, Quantity = 2, Price = 12.5m, TotalPrice = 25m });
                db.SaveChanges();
            }
        }
    }
}
