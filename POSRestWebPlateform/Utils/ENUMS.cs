namespace POSRestWebPlateform.Utils
{
    public static class ENUMS
    {
        /// <summary>
        /// Where an order was punched; stored in Order.OrderPlateform.
        /// </summary>
        public enum Plateform
        {
            DESKTOP,
            MOBILE,
            WEB
        }

        /// <summary>
        /// Kinds of application user; stored in User.UserType.
        /// </summary>
        public enum UserType
        {
            ADMINISTRATOR,
            SUPERADMINISTRATOR
        }
    }

    /// <summary>
    /// One choice of a drop-down list.
    /// </summary>
    public class ENUMToList
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
