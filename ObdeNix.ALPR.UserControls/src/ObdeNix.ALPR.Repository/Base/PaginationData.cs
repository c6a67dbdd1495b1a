using System.Collections.Generic;

namespace ObdeNix.ALPR.Repository.Base
{
    /// <summary>
    /// One page of a search plus the count of all rows that match it.
    /// </summary>
    public class PaginationData<T>
    {
        public List<T> Items { get; set; }

        public int TotalItems { get; private set; }

        public PaginationData(List<T> items, int totalItems)
        {
            Items = items;
            TotalItems = totalItems;
        }
    }
}
