/*
 * Pairs a numeric user id with its service type ids held in one string.
 */
using APP_Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace APP_DAL.EFModels
{
    public class UserServiceTypsIds
    {
        public long UserId { get; set; }
        public string ServiceTypeIds { get; set; }
    }
}
