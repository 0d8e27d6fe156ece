/*
 * Links a profile (swp_scp_profile_id) to a service (swp_sws_id) with start, stop, pause, resume
 * and restart flags.
 */
namespace EvdaNia
{
    public class WindowsServiceProfileModel
    {
        public int swp_id;
        public int swp_scp_profile_id;
        public int swp_sws_id;
        public bool swp_start;
        public bool swp_stop;
        public bool swp_pause;
        public bool swp_resume;
        public bool swp_restart;
    }
}
