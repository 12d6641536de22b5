/*
 * Keeps named items in insertion order, each with its own list of detail strings, and fetches one
 * detail by item position and detail position.
 */
using System;
using System.Linq;

using System.Collections.Generic;

namespace Telrotia.ObvaTix.VieModel
{
    public class VinDetailItem
    {
        string itemName;

        List<string> details = new List<string>();
        public VinDetailItem(string itemName, List<string> details)
        {
            this.itemName = itemName;
            // Copies the entries into this item's own list, so later changes to the caller's list
            // don't show here.
            this.details.AddRange(details);
        }

        public string ItemName { get { return itemName; } }
        public List<string> Details { get { return details; } }
    }

    public class VinDetailItems
    {
        readonly List<VinDetailItem> vinDetailItems = new List<VinDetailItem>();
        public VinDetailItems()
        {
        }

        public void Add(VinDetailItem item)
        {
            vinDetailItems.Add(item);
        }

        public string GetDetail(int item, int itemDetail)
        {
            // With two items, an item index of 2 throws here before any detail is read.
            if (item < 0 || item >= vinDetailItems.Count) throw new ArgumentOutOfRangeException("item");
            var detailItem = vinDetailItems[item];
            if (itemDetail < 0 || itemDetail >= detailItem.Details.Count) throw new ArgumentOutOfRangeException("itemDetail");
            return detailItem.Details[itemDetail];
        }

        public int Count { get { return vinDetailItems.Count; } }
        /// <summary>
        /// Returns the live list, so changes made through it also change Count and GetDetail.
        /// </summary>
        public List<VinDetailItem> Items { get { return vinDetailItems; } }

    }
}
