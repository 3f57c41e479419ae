/*
 * Tests general helpers: time text, running methods on a thread, null-tolerant conversions,
 * expression and token parsing, and object copying.
 */
using System;
using System.Threading;
using Framework.Utils;
using Xunit;

namespace Framework.Base.Tests
{
	public class UtilsTests
	{
		[Fact]
		public void GetTimeTextUsesUnitTexts()
		{
			// 1 day, 1 hour, 1 minute, 1 second.
			string Text = CUtils.GetTimeText(90061000);
			string[] Parts = Text.Split(' ');
			Assert.Equal(8, Parts.Length);
			Assert.Equal(new string[] { "1", "1", "1", "1" }, new string[] { Parts[0], Parts[2], Parts[4], Parts[6] });
			Assert.Equal(4, new System.Collections.Generic.HashSet<string>(new string[] { Parts[1], Parts[3], Parts[5], Parts[7] }).Count);
			Assert.DoesNotContain("", Parts);
			Assert.StartsWith("0 ", CUtils.GetTimeText(0));
			// Zero still gives a number followed by a unit word.
			Assert.NotEqual("0 ", CUtils.GetTimeText(0));
		}

		[Fact]
		public void RunMethodAsyncRunsMethodThenAfterMethod()
		{
			string Order = "";
			Thread T = CUtils.RunMethodAsync(() => Order += "m", () => Order += "b", () => Order += "a");
			Assert.True(T.Join(TimeSpan.FromSeconds(10)));
			// The second delegate runs first, then the method, then the third. Join waits up to
			// ten seconds, so a hang fails the test instead of blocking it.
			Assert.Equal("bma", Order);
		}

		[Fact]
		public void NullValuesAndConversions()
		{
			Assert.True(CUtils.IsNull(DBNull.Value));
			Assert.True(CUtils.IsNullOrEmptyString(""));
			Assert.Equal("", CUtils.GetNotNullStringValue(DBNull.Value));
			Assert.Equal(0, CUtils.GetNotNullIntValue(null));
			Assert.Equal(42, CUtils.GetNotNullIntValue("42"));
			Guid G = Guid.NewGuid();
			Assert.Equal(G, CUtils.GetNotNullGuidValue(G.ToString()));
			// Bad integer text is wrapped: the thrown exception carries the FormatException as its
			// inner one.
			Exception E = Assert.ThrowsAny<Exception>(() => CUtils.GetNotNullIntValue("x"));
			Assert.IsType<FormatException>(E.InnerException);
			Assert.Equal(5, CUtils.ConvertValue<int?>("5"));
		}

		[Fact]
		public void ExpressionsAndTokens()
		{
			Assert.True(CUtils.InvariantCompare("ABC", "abc"));
			Assert.True(CUtils.IsInExpression("Price*Count+Tax", "count"));
			// Only whole identifiers match, case-insensitively: "count" finds Count but "Coun"
			// does not.
			Assert.False(CUtils.IsInExpression("Price*Count", "Coun"));
			string Value = "a,b,c";
			// Returns the text before the first separator and cuts both it and the separator from
			// Value.
			Assert.Equal("a", CUtils.GetToken(ref Value, ","));
			Assert.Equal("b,c", Value);
		}

		public class CopySample
		{
			public System.Collections.Generic.List<string> Names;
			public System.Collections.Generic.List<string> Codes { get; set; }
			public System.Collections.Generic.List<string> Tags { get; set; }
		}

		[Fact]
		public void CopyObjectCopiesListsWithNullItemsAndNullLists()
		{
			CopySample Source = new CopySample { Names = new System.Collections.Generic.List<string> { "a", null, "b" }, Codes = new System.Collections.Generic.List<string> { "x", "y" } };
			CopySample Copy = (CopySample)CUtils.CopyObject(Source);
			Assert.Equal(new string[] { "a", null, "b" }, Copy.Names);
			Assert.Equal(new string[] { "x", "y" }, Copy.Codes);
			// A null list on the source stays null on the copy, while null items inside a list are
			// kept in place.
			Assert.Null(Copy.Tags);
		}
	}
}
