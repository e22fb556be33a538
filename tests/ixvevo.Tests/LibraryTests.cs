/*
 * Tests library helpers that need no running service: subnet membership, building resource IDs,
 * raw struct serialization, and the database wrapper's error for an unknown connection tag.
 */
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
			Assert.False(network.IsIpInNetwork("192.168.11.20", "192.168.10.0", "255.255.255.0"));
			Assert.True(network.IsIpInNetwork("10.1.200.3", "10.1.0.0", "255.255.0.0"));
		}

		[Fact]
		public void MakeResourceIDFollowsTheFormat()
		{
			EventDetail d = new EventDetail();
			d.SerialTag = " SN01 "; d.AssetTag = "AT7"; d.L2Address = "00-AA-BB"; d.Hostname = "WS-Office-1";
			// Fields are trimmed and lower-cased, so " SN01 " becomes "sn01". The combined formats
			// join two fields with '&'.
			Assert.Equal("sn01", utility.MakeResourceID(ref d, ResourceIdFormat.SerialNumber));
			Assert.Equal("at7", utility.MakeResourceID(ref d, ResourceIdFormat.AssetTag));
			Assert.Equal("00-aa-bb", utility.MakeResourceID(ref d, ResourceIdFormat.HardwareAddress));
			Assert.Equal("sn01&at7", utility.MakeResourceID(ref d, ResourceIdFormat.SerialNumberAndAssetTag));
			Assert.Equal("sn01&00-aa-bb", utility.MakeResourceID(ref d, ResourceIdFormat.SerialNumberAndHardwareAddress));
			Assert.Equal("at7&00-aa-bb", utility.MakeResourceID(ref d, ResourceIdFormat.AssetTagAndHardwareAddress));
			Assert.Equal("ws-office-1", utility.MakeResourceID(ref d, ResourceIdFormat.Hostname));
		}

		[Fact]
		public void TimeZoneSurvivesTheRawRoundTrip()
		{
			TIME_ZONE_INFORMATION tz = new TIME_ZONE_INFORMATION();
			tz.Bias = -60; tz.StandardName = "W. Europe Standard Time"; tz.DaylightName = "W. Europe Daylight Time";
			tz.DaylightBias = -60; tz.StandardDate.Month = 10; tz.DaylightDate.Month = 3;
			byte[] raw = utility.RawSerialize(tz);
			// The Win32 layout gives 172 bytes: Bias 4, two 64-byte names of 32 UTF-16 chars, two
			// 16-byte SYSTEMTIMEs, and two 4-byte biases.
			Assert.Equal(172, raw.Length);
			TIME_ZONE_INFORMATION back = (TIME_ZONE_INFORMATION)utility.RawDeserialize(raw, typeof(TIME_ZONE_INFORMATION));
			Assert.Equal(tz.Bias, back.Bias);
			Assert.Equal(tz.StandardName, back.StandardName);
			Assert.Equal(tz.DaylightName, back.DaylightName);
			Assert.Equal(10, back.StandardDate.Month);
			Assert.Equal(3, back.DaylightDate.Month);
			// A 10-byte buffer, shorter than the 172 the struct needs, gives null rather than an
			// exception.
			Assert.Null(utility.RawDeserialize(new byte[10], typeof(TIME_ZONE_INFORMATION)));
		}

		[Fact]
		public void DatabaseWithoutConnectionStringIsAConfigurationError()
		{
			// A tag with no connection string fails in the constructor, before any query.
			EDAE_IncorrectConfiguration e = Assert.Throws<EDAE_IncorrectConfiguration>(() => new database("nosuchtag"));
			Assert.StartsWith("Missing or unreadable database connection string", e.Message);
		}
	}
}
