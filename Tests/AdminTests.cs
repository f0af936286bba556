/*
 * Exercises the administration side through Browser and fixture data. A seeded user with the
 * ADMINISTRATOR role is refused with a wrong password, and the claims that Check builds show up as
 * DashboardController's user properties. The orders and kitchen reports are then queried with
 * filters for platform, type and session dates.
 */
using Autofac;
using POSRestWebPlateform.Areas.Administration.Controllers;
using POSRestWebPlateform.Controllers;
using POSRestWebPlateform.Data.Infrastructure;
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Plumbing.Provider;
using POSRestWebPlateform.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Web.Helpers;
using System.Web.Mvc;
using Xunit;

namespace POSRestWebPlateform.Tests
{
    public class AdminTests
    {
        [Fact]
        public void SignInRefusesAWrongPasswordAndCarriesTheClaims()
        {
            var f = new Fixture(DateTime.Today);
            var email = Fixture.Unique() + "@pos.test";
            User user;
            using (var scope = Fixture.Scope())
            {
                var db = scope.Resolve<IDbFactory>().Init();
                // The user is written straight through the context, with the password hashed as
                // the login code expects, and saved before any request runs.
                user = db.User.Add(new User { UserName = email, Email = email, PasswordHash = Crypto.HashPassword("secret"), BranchId = f.Branch.Id });
                user.Roles.Add(new UserRole { RoleId = db.Role.Single(x => x.Name == "ADMINISTRATOR").Id });
                db.SaveChanges();
            }
            var browser = new Browser();
            // A failed Check makes Login show the view again with its error instead of
            // redirecting.
            var refused = (ViewResult)browser.Open<AccountController>().Login(email, "wrong", "UTC", null);
            Assert.Equal("Invalid email or password.", refused.ViewBag.Error);

            ClaimsIdentity identity;
            using (var scope = Fixture.Scope())
                identity = new SignInProvider(scope.Resolve<IDbFactory>()).Check(email, "secret", "Asia/Karachi");
            // Setting User skips the cookie round trip, so the next request carries the identity
            // from Check directly.
            browser.User = new ClaimsPrincipal(identity);
            var dashboard = browser.Open<DashboardController>();
            Assert.True(dashboard.User.IsInRole("ADMINISTRATOR"));
            Assert.Equal(user.Id, dashboard.LoginUserId);
            Assert.Equal(f.Branch.Id, dashboard.BranchId);
            Assert.Equal("ADMINISTRATOR", dashboard.RoleName);
            Assert.Equal(email, dashboard.Email);
            Assert.Equal("Asia/Karachi", dashboard.UserTimeZone);
            // RoleId comes from the database, so only a positive id is required.
            Assert.True(dashboard.RoleId > 0);
            Assert.Equal(f.Branch.Id, ((ViewResult)dashboard.Index()).ViewBag.BranchId);
            var apis = browser.Open<DesktopApIsController>();
            Assert.IsType<ViewResult>(apis.Index());
            Assert.Equal(true, apis.AddOrder().Data);
            Assert.Equal(true, apis.AddMenu().Data);
        }

        /// <summary>
        /// Unwraps a report action's JSON result into its rows.
        /// </summary>
        static List<T> Rows<T>(ActionResult result)
        {
            return ((GridViewModel<T>)((JsonResult)result).Data).Rows;
        }

        [Fact]
        public void OrdersReportFiltersByPlatformTypeAndSessionDates()
        {
            var type = Fixture.Unique();
            var first = new Fixture(new DateTime(2025, 5, 10), type);
            var second = new Fixture(new DateTime(2025, 5, 12, 9, 0, 0), type);
            var branch = first.Branch.Id;
            // Every call uses a new Browser, and so a new request.
            Func<string, DateTime?, DateTime?, DateTime?, IEnumerable<int>> orders = (plateform, start, end, day) =>
                Rows<Order>(new Browser().Open<DashboardController>().GetAllOrders(plateform, branch, type, start, end, day)).Select(x => x.Id);
            // Both fixture orders count as DESKTOP, and a null or empty platform applies no
            // platform filter.
            Assert.Equal(new[] { first.Order.Id, second.Order.Id }, orders("DESKTOP", null, null, null));
            Assert.Empty(orders("MOBILE", null, null, null));
            Assert.Equal(new[] { first.Order.Id, second.Order.Id }, orders(null, null, null, null));
            // The sessions open on 10 May and on 12 May at 09:00. A start of 11 May keeps the
            // second, an end of 11 May keeps the first, and a day filter matches only a session
            // opened on that day.
            Assert.Equal(new[] { second.Order.Id }, orders("", new DateTime(2025, 5, 11), null, null));
            Assert.Equal(new[] { first.Order.Id }, orders("", null, new DateTime(2025, 5, 11), null));
            Assert.Equal(new[] { first.Order.Id }, orders("", null, null, new DateTime(2025, 5, 10)));
            Assert.Empty(orders("", null, null, new DateTime(2025, 5, 11)));
        }

        [Fact]
        public void KitchenReportSumsQuantitiesPerDish()
        {
            var type = Fixture.Unique();
            var f = new Fixture(DateTime.Today, type);
            using (var scope = Fixture.Scope())
            {
                var db = scope.Resolve<IDbFactory>().Init();
                // Adds a second line for the fixture's dish, whose own line has quantity 2, so the
                // report should sum 2 + 3 = 5.
                db.OrderItem.Add(new OrderItem { OrderId = f.Order.Id, MenuId = f.Menu.Id, Quantity = 3 });
                db.SaveChanges();
            }
            var row = Rows<OrderItem>(new Browser().Open<DashboardController>().GetAllKitchenReport("", f.Branch.Id, type, null, null, null)).Single();
            Assert.Equal(f.Menu.Name, row.Menu.Name);
            Assert.Equal(5, row.Quantity);
            // Filtering by the session's opening day without a type gives the same single row.
            Assert.Equal(5, Rows<OrderItem>(new Browser().Open<DashboardController>().GetAllKitchenReport(null, f.Branch.Id, null, null, null, f.Sale.OpeningDate)).Single().Quantity);
        }
    }
}
