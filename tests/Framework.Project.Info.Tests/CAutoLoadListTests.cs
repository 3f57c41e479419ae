using System;
using System.Linq;
using Framework.Project.Info;
using Xunit;

namespace Framework.Project.Info.Tests
{
    /// <summary>
    /// The metadata lists fill themselves on first read through their loader.
    /// </summary>
    public class CAutoLoadListTests
    {
        [Fact]
        public void LoadsOnFirstReadOnceAgainAfterClearAndRetriesAFailedLoad()
        {
            int Calls = 0;
            bool Fail = true;
            CAutoLoadList<string> List = null;
            List = new CAutoLoadList<string>((Sender, e) =>
            {
                Calls++;
                // The loader reads the list it fills: that must not start a second load.
                Assert.Equal(List.Count, List.ToArray().Length);
                if (Fail) throw new InvalidOperationException("load failed");
                List.Add("a");
                List.Add("b");
            });

            Assert.Throws<InvalidOperationException>(() => List.Count);
            Assert.False(List.Loaded);

            Fail = false;
            Assert.Equal(new[] { "a", "b" }, List.ToList());
            Assert.Equal(2, List.Count);
            Assert.True(List.Contains("b"));
            Assert.Equal(2, Calls);

            List.Clear();
            Assert.Equal("a", List[0]);
            Assert.Equal(3, Calls);
        }
    }
}
