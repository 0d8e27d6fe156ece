/*
 * Holds one named setting as text, with a description, an active flag and a 64-bit row id.
 */
using System;

namespace EvdaNia
{
        public class SellerixGenServiceConfiguration
        {
            public Int64 RowId { get; set; }
            public string SettingsName { get; set; }
            public string SettingsValue { get; set; }
            public string Description { get; set; }
            public bool Active { get; set; }
        }
}
