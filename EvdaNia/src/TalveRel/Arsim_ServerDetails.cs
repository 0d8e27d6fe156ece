/*
 * A data holder for one server record: id, IP, host, domain, user, asm_pswd, version, scheduler id
 * and name, audit id, active flag, and a nullable creation time and creator.
 */
using System;

namespace TalveRel
{
    public class Arsim_ServerDetails
    {
        /// <summary>
        /// A public field rather than a property; it starts as an empty string, so it is not null
        /// unless set that way.
        /// </summary>
        public string ActionType = String.Empty;
        public int asm_id { get; set; }
        public string asm_ip { get; set; }
        public string asm_host { get; set; }
        public string asm_domain { get; set; }
        public string asm_user { get; set; }
        public string asm_pswd { get; set; }
        public string asm_version { get; set; }
        public int asm_schedulerid { get; set; }
        public string asm_schedulerName { get; set; }
        public int asm_auditid { get; set; }
        public bool asm_isactive { get; set; }
        public DateTime? asm_createdon { get; set; }
        public int? asm_createdby { get; set; }
    }
}
