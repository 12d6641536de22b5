/*
 * Checks that VinDetailItems keeps groups in insertion order and that GetDetail reads a detail by
 * group and detail index. An index out of range throws ArgumentOutOfRangeException naming the
 * parameter at fault.
 */
using System;
using System.Collections.Generic;
using Telrotia.ObvaTix.VieModel;
using Xunit;

namespace Telrotia.ObvaTix.Tests
{
  public class ViewModelTests
  {
    [Fact]
    public void GetDetailReadsTheGroupsEntryWithinItsRange()
    {
      var items = new VinDetailItems();
      items.Add(new VinDetailItem("Maker", new List<string> { "Valvivia AG - Germany", "Valvivia" }));
      items.Add(new VinDetailItem("Plant", new List<string> { "Ingolstadt - Germany" }));

      Assert.Equal(2, items.Count);
      Assert.Equal("Plant", items.Items[1].ItemName);
      Assert.Equal("Valvivia", items.GetDetail(0, 1));
      Assert.Equal("Ingolstadt - Germany", items.GetDetail(1, 0));

      // Only groups 0 and 1 exist.
      Assert.Equal("item", Assert.Throws<ArgumentOutOfRangeException>(() => items.GetDetail(2, 0)).ParamName);
      // Group 1 holds one detail, so index 1 is past its end.
      Assert.Equal("itemDetail", Assert.Throws<ArgumentOutOfRangeException>(() => items.GetDetail(1, 1)).ParamName);
    }
  }
}
