/*
 * Declares an empty public class with no members or behavior.
 */
namespace POSRestWebPlateform.Data
{
    public class Class1
    {
    }
}
