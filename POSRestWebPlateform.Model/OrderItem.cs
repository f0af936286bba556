/*
 * Records one ordered dish by its order and menu ids, with navigations to both. The line total is
 * stored as given, not computed from quantity and unit price.
 */
namespace POSRestWebPlateform.Model
{
    /// <summary>
    /// One line of an order.
    /// </summary>
    public class OrderItem
    {
        public int Id { get; set; }
        public int OrderId { get; set; }
        public int MenuId { get; set; }
        public int Quantity { get; set; }
        public decimal Price { get; set; }
        public decimal TotalPrice { get; set; }
        public string Comment { get; set; }
        public Order Order { get; set; }
        public Menu Menu { get; set; }
    }
}
