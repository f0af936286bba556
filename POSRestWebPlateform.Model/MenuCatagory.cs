using System.Collections.Generic;

namespace POSRestWebPlateform.Model
{
    /// <summary>
    /// A menu category of one branch, with its items under Menu.
    /// </summary>
    public class MenuCatagory
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? BranchId { get; set; }
        public Branch Branch { get; set; }
        public ICollection<Menu> Menu { get; set; }
    }
}
