/*
 * Plain data type pairing an integer Id with a Name.
 */
using System.Data.Entity.ModelConfiguration;

namespace POSRestWebPlateform.Model
{
    public class Module
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
