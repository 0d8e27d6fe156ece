/*
 * Renders the Home Index Razor view by naming its full view path.
 */
using Microsoft.AspNetCore.Mvc;

namespace OfflineAPI.Controllers
{
    public class HomeController : Controller
    {
        public IActionResult Index()
        {
            return View("~/Views/Home/Index.cshtml");
        }
    }
}
