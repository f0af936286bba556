/*
 * Drives HomeController through one Browser across several Open calls, expecting the chosen branch
 * to carry over and decide which menu and cart are shown.
 */
using POSRestWebPlateform.Controllers;
using POSRestWebPlateform.Model;
using POSRestWebPlateform.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using Xunit;

namespace POSRestWebPlateform.Tests
{
    public class HomeTests
    {

        [Fact]
        public void ChoosingABranchSetsTheCookieAndIndexShowsItsMenu()
        {
            var f = new Fixture(DateTime.Today);
            var browser = new Browser();
            var redirect = (RedirectResult)browser.Open<HomeController>().SetBranch(f.Branch.Code);
            Assert.Equal("/Home", redirect.Url);
            // Later Index and GetBranch calls are expected to find the branch through this WTR
            // cookie value.
            Assert.Equal(f.Branch.Id.ToString(), browser.Cookie("WTR")["BranchIdCookie"]);
            var menu = (IEnumerable<MenuCatagory>)((ViewResult)browser.Open<HomeController>().Index()).Model;
            // Single twice: the fresh branch has one category with one dish, so only the chosen
            // branch's menu may show.
            Assert.Equal(f.Menu.Name, menu.Single().Menu.Single().Name);
            Assert.Equal(f.Branch.Code, ((Branch)browser.Open<HomeController>().GetBranch().Data).Code);
        }

        [Fact]
        public void CartMergesLinesRefusesZeroAndIsKeptPerBranch()
        {
            var a = new Fixture(DateTime.Today);
            var b = new Fixture(DateTime.Today);
            var browser = new Browser();
            browser.Open<HomeController>().SetBranch(a.Branch.Code);
            Assert.Equal(true, browser.Open<HomeController>().AddToCart(a.Menu.Id, 2).Data);
            Assert.Equal(true, browser.Open<HomeController>().AddToCart(a.Menu.Id, 1).Data);
            // Zero is refused with false, while quantities 2 and 1 of one dish merge into a line
            // of 3, at 12.5 each giving 37.5.
            Assert.Equal(false, browser.Open<HomeController>().AddToCart(a.Menu.Id, 0).Data);
            var line = Cart(browser).Single();
            Assert.Equal(3, line.Quantity);
            Assert.Equal(37.5m, line.Total);

            // An empty cart here and the first dish back after switching return show that each
            // branch keeps its own cart.
            browser.Open<HomeController>().SetBranch(b.Branch.Code);
            Assert.Empty(Cart(browser));
            browser.Open<HomeController>().AddToCart(b.Menu.Id, 1);
            Assert.Equal(b.Menu.Id, Cart(browser).Single().Id);
            browser.Open<HomeController>().SetBranch(a.Branch.Code);
            Assert.Equal(a.Menu.Id, Cart(browser).Single().Id);
        }

        [Fact]
        public void AboutAndContactCarryTheirMessage()
        {
            Assert.Equal("Your application description page.", ((ViewResult)new Browser().Open<HomeController>().About()).ViewBag.Message);
            Assert.Equal("Your contact page.", ((ViewResult)new Browser().Open<HomeController>().Contact()).ViewBag.Message);
        }

        /// <summary>
        /// Casts both the result and its model, so a different result or model type fails the test.
        /// </summary>
        static List<MenuCartViewModel> Cart(Browser browser)
        {
            return (List<MenuCartViewModel>)((ViewResult)browser.Open<HomeController>().Cart()).Model;
        }
    }
}
