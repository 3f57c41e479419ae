using System;
using System.Linq;
using System.Threading;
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

        [Fact]
        public void TwoFirstReadsAtOnceLoadOnce()
        {
            int Calls = 0;
            CAutoLoadList<string> List = null;
            List = new CAutoLoadList<string>((Sender, e) => { Calls++; List.Add("a"); });
            Thread[] Readers = { new Thread(() => List.Contains("a")), new Thread(() => List.Contains("a")) };
            // Both readers find the list not loaded yet and wait for the lock the test holds.
            lock (List.SyncRoot)
            {
                foreach (Thread Reader in Readers)
                    Reader.Start();
                DateTime Until = DateTime.Now.AddSeconds(5);
                while (Readers.Any(Reader => Reader.ThreadState != ThreadState.WaitSleepJoin) && DateTime.Now < Until)
                    Thread.Sleep(10);
            }
            foreach (Thread Reader in Readers)
                Reader.Join();
            Assert.Equal(1, Calls);
            Assert.Equal(new[] { "a" }, List.ToList());
        }
    }
}
