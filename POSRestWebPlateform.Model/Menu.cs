namespace POSRestWebPlateform.Model
{
    /// <summary>
    /// A dish of a category; DesktopDBId is the item's id in the desktop POS database.
    /// </summary>
    public class Menu
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public decimal Price { get; set; }
        public int DesktopDBId { get; set; }
        public int MenuCatagoryId { get; set; }
        public MenuCatagory MenuCatagory { get; set; }
    }
}
