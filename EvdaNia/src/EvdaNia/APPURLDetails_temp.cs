/*
 * Holds the same fields, names and defaults as APPURLDetails, with no link between the two types,
 * so values move between them only by copying each field.
 */
using System;

namespace EvdaNia
{
    public class APPURLDetails_temp
    {
        public DateTime EffectiveDate;
        public DateTime ExpiryDate;
        public int ID = 0;
        public string ActionType = string.Empty;
        public string Username = string.Empty;
        public string Password = string.Empty;
        public string Token = string.Empty;
        public string URL = string.Empty;
        public string Port = string.Empty;
        public bool Isactive = false;
        public string DWHURL = string.Empty;

    }
}
