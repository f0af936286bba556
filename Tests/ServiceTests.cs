using Autofac;
using Autofac.Core.Lifetime;
using POSRestWebPlateform.Model;
using POSRestWebPlateform.Service;
using System;
using System.Linq;
using Xunit;

namespace POSRestWebPlateform.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void Smoke()
        {
            using (var scope = MvcApplication.BuildContainer().BeginLifetimeScope(MatchingScopeLifetimeTags.RequestLifetimeScopeTag))
            {
                var branches = scope.Resolve<IBranchService>();
                var b = new Branch { Name = "B", Code = "C" + Guid.NewGuid().ToString("N").Substring(0, 8) };
                branches.Create(b);
                branches.Save();
                Assert.True(b.Id > 0);
                Assert.Equal(b.Id, branches.GetByCode(b.Code).Id);
            }
        }
    }
}
