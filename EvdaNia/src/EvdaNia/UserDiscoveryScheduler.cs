/*
 * Holds one scheduled user-discovery entry in fields sharing the ss_sud_ prefix: protocol, server
 * group, gateway and port options, shared-folder and email delivery settings, status, audit data
 * and LOB.
 */
using System;

namespace EvdaNia
{
    public class UserDiscoveryScheduler
    {
        /// <summary>
        /// No field is initialized, so strings start null, numbers at 0, flags false,
        /// ss_sud_created_on at DateTime.MinValue and ss_sud_modified_on at null.
        /// </summary>
        public string ActionType;
        public int ss_sud_id;
        public long ss_sud_asm_id;
        public string ss_sud_protocol_id;
        public string ss_sud_protocol_type;
        public string ss_sud_description;
        public long ss_sud_srv_group_id;
        public Int32 ss_sud_windows_pwd_port;
        public bool ss_sud_use_gateway_server;
        public int ss_sud_status;
        public bool ss_sud_is_shared_drive;
        public string ss_sud_shared_folder_path;
        public bool ss_sud_is_email;
        public string ss_sud_email_id;
        public string ss_sud_email_subject;
        public string ss_sud_email_body;
        public bool ss_sud_is_active;
        public string ss_sud_created_by;
        public DateTime ss_sud_created_on;
        public string ss_sud_modified_by;
        public DateTime? ss_sud_modified_on;
        public long ss_sud_lob_id;
        public string ss_sud_freefield1;
        public string ss_sud_freefield2;
        public bool ss_sud_is_shared;
        public bool ss_sud_is_email_sent;

    }
}
