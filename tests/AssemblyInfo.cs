using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

// The library keeps its bridges, alarms and sockets in static state, so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("ZenleLinController.Tests.AppTestsLast", "ZenleLinController.Tests")]

namespace ZenleLinController.Tests
{
    /// <summary>
    /// The app's own threads outlive each test's device by a pass of their polling loops, so the
    /// app's tests (collection "App") run after the library's, whose discovery they would answer.
    /// </summary>
    public class AppTestsLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(o => o.DisplayName == "App").ThenBy(o => o.DisplayName);
        }
    }
}
