namespace POSRestWebPlateform.Model
{
    /// <summary>
    /// A restaurant branch; the public site finds it by Code.
    /// </summary>
    public class Branch
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
    }
}
