/*
 * Declares an empty class with no members.
 */
using System.Web;

namespace POSRestWebPlateform.Controllers
{
    public class DesktopAPIs
    {
    }
}
