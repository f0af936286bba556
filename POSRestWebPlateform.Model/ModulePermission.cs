/*
 * Declares an empty class in the model namespace with no members.
 */
using System.Data.Entity.ModelConfiguration;

namespace POSRestWebPlateform.Model
{
    public class ModulePermission
    {

    }
}
