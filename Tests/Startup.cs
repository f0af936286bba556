using POSRestWebPlateform.Data;
using Xunit;
using Xunit.Abstractions;
using Xunit.Sdk;

[assembly: TestFramework("POSRestWebPlateform.Tests.Startup", "POSRestWebPlateform.Tests")]

namespace POSRestWebPlateform.Tests
{
    /// <summary>
    /// xunit's test framework, built once before any test runs. Under Mono the first System.Web object
    /// switches ConfigurationManager to the web configuration, which lacks this assembly's connection
    /// string and provider; EF keeps the settings it read first, so it reads them here, before any test
    /// (tests run in parallel) can touch System.Web.
    /// </summary>
    public class Startup : XunitTestFramework
    {
        public Startup(IMessageSink messageSink) : base(messageSink)
        {
            using (var db = new POSRestWebEntities())
                _ = db.Database.Connection;
        }
    }
}
