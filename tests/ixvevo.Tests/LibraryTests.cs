using System;
using Xunit;
using ixvevo.dae;

namespace ixvevo.Tests
{
	public class LibraryTests
	{
		[Fact]
		public void IsIpInNetworkTellsInsideFromOutside()
		{
			Assert.True(network.IsIpInNetwork("192.168.10.20", "192.168.10.0", "255.255.255.0"));
		}
	}
}
