/*
 * Describes one stored order: its number, platform, type and table, money amounts, customer
 * details and times. It also holds keys and navigation properties linking it to its Branch, the
 * User who punched it, its DailySale and its OrderItems. Discount, delivery fee, GST, paid and
 * return amounts are nullable, so they may be left unset.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.ModelConfiguration;

namespace POSRestWebPlateform.Model
{
    public class Order
    {
        public int Id { get; set; }
        public string OrderNumber { get; set; }
        public string OrderPlateform { get; set; }
        public string OrderType { get; set; }
        public string OrderTypeNumber { get; set; }
        public int? TableNumber { get; set; }
        public decimal SubTotal { get; set; }
        public decimal TotalAmount { get; set; }
        public string DiscountType { get; set; }
        public string GstType { get; set; }
        public decimal? Discount { get; set; }
        public decimal? DeliveryFee { get; set; }
        public decimal? Gst { get; set; }
        public decimal? Paid { get; set; }
        public decimal? ReturnAmount { get; set; }
        public string CustomerName { get; set; }
        public string CustomerPhone { get; set; }
        public string CustomerAddress { get; set; }
        /// <summary>
        /// PunchedById is nullable, so an order may have no PunchedBy user.
        /// </summary>
        public int? PunchedById { get; set; }
        /// <summary>
        /// DailySaleId is not nullable, so every order carries a DailySale key.
        /// </summary>
        public int DailySaleId { get; set; }
        public int BranchId { get; set; }

        public DateTime BiilingDate { get; set; }
        public DateTime PunchedTime { get; set; }
        public DateTime PaidTime { get; set; }

        
        public Branch Branch { get; set; }
        public User PunchedBy { get; set; }
        public DailySale DailySale { get; set; }
        public ICollection<OrderItem> OrderItems { get; set; }


    }
    
   
}
