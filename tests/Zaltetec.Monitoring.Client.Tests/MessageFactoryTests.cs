/*
 * Checks both message factories: every code in each factory's typedic map must create an instance
 * of the type mapped to it. The assembly attribute stops test classes from running in parallel,
 * since each StandInTest class starts a server on the same fixed ports.
 */
using System;
using Xunit;
using Zaltetec.Monitoring.Client;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zaltetec.Monitoring.Client.Tests
{
    public class MessageFactoryTests
    {
        [Fact]
        public void EveryRegisteredCodeCreatesItsClass()
        {
            foreach (var entry in MessageFactory.typedic)
            {
                Assert.IsType(entry.Value, MessageFactory.CreateMessage((ushort)entry.Key));
            }
            foreach (var entry in CldMessageFactory.typedic)
            {
                Assert.IsType(entry.Value, CldMessageFactory.CreateMessage((ushort)entry.Key));
            }
        }
    }
}
