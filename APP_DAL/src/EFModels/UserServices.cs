/*
 * Pairs a numeric user id with its service details held in one string.
 */
using APP_Common;
using System.ComponentModel.DataAnnotations.Schema;

namespace APP_DAL.EFModels
{
    public class UserServices
    {
        public long UserId { get; set; }
        public string ServiceDetails { get; set; }
    }
}
