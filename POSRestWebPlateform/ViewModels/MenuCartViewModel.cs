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
        public decimal UnitPrice { get; set; }
        public decimal Total { get; set; }
    }
}
