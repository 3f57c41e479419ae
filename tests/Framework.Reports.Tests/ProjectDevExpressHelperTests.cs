using System;
using Framework.Project.DevExpressHelper;
using Framework.Project.Info;
using Xunit;

namespace Framework.Reports.Tests
{
	public class ProjectDevExpressHelperTests
	{
		[Fact]
		public void EveryProjectValueMapsToTheGridValueOfTheSameName()
		{
			foreach (CSummaryItemType Value in Enum.GetValues(typeof(CSummaryItemType)))
				Assert.Equal(Value.ToString(), CProjectDevExpressHelper.GetSummaryItemType(Value).ToString());
			foreach (CHorzAlignment Value in Enum.GetValues(typeof(CHorzAlignment)))
				Assert.Equal(Value.ToString(), CProjectDevExpressHelper.GetHorzAlignment(Value).ToString());
			foreach (CVertAlignment Value in Enum.GetValues(typeof(CVertAlignment)))
				Assert.Equal(Value.ToString(), CProjectDevExpressHelper.GetVertAlignment(Value).ToString());
			foreach (CWordWrap Value in Enum.GetValues(typeof(CWordWrap)))
				Assert.Equal(Value.ToString(), CProjectDevExpressHelper.GetWordWrap(Value).ToString());
			foreach (COrderType Value in Enum.GetValues(typeof(COrderType)))
			{
				Assert.Equal(Value.ToString(), CProjectDevExpressHelper.GetColumnSortOrder(Value).ToString());
				Assert.Equal(Value, CProjectDevExpressHelper.GetOrderType(CProjectDevExpressHelper.GetColumnSortOrder(Value)));
			}
		}
	}
}
