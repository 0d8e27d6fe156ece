/*
 * Declares an empty LogImageCrud class with only a parameterless constructor.
 */
using IxleVel;
using APP_Entity;
using APP_DAL.EFModels;
using APP_Entity.CustomeModels;

namespace APP_DAL
{
    public class LogImageCrud
    {
        public LogImageCrud()
        { }
    }
}
