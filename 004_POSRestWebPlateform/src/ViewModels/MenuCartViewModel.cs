namespace POSRestWebPlateform.ViewModels
{
    /// <summary>
    /// One line of the session cart.
    /// </summary>
    public class MenuCartViewModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int Quantity { get; set; }
        public int UnitPrice { get; set; }
        public int Total { get; set; }
    }
}
