using System.Collections.Generic;
using System.Linq;

namespace POSRestWebPlateform.ViewModels
{
    /// <summary>
    /// The rows of a report grid, as its page reads them from JSON.
    /// </summary>
    public class GridViewModel<T>
    {
        public GridViewModel(IEnumerable<T> rows)
        {
            Rows = rows.ToList();
        }

        public List<T> Rows { get; set; }
    }
}
