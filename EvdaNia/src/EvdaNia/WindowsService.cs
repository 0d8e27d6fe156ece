/*
 * Mirrors one Windows service definition as sws_-prefixed public fields: service and display
 * names, a description, five free-text fields, and creation and modification audit data. Fields
 * are used rather than properties, which is the form BindList fills by matching column names.
 */
using System;

namespace EvdaNia
{
    public class WindowsService
    {
        public int sws_id;

        public string sws_service_name;

        public string sws_display_name;

        public string sws_description;

        public string sws_free_field1;

        public string sws_free_field2;

        public string sws_free_field3;

        public string sws_free_field4;

        public string sws_free_field5;

        public string sws_created_by;

        public DateTime sws_created_on;

        public string sws_modified_by;

        public DateTime? sws_modified_on;

        public WindowsService()
        {
        }

        /// <summary>
        /// Sets only the id; every other field keeps its default.
        /// </summary>
        public WindowsService(int sws_id)
        {
            this.sws_id = sws_id;
        }

    }
}
