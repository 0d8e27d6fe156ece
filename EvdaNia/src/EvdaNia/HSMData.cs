/*
 * Holds one HSM device's settings as read/write properties: an integer id plus name, IP, port, key
 * label, slot number and HSMDevicePwd. Port and slot are kept as strings, not numbers. Each string
 * starts as an empty string rather than null, so callers can read any field without a null check.
 */
namespace EvdaNia
{
    public class HSMData
    {
        int strHSMDeviceID;
        public int HSMDeviceID
        {
            get { return strHSMDeviceID; }
            set { strHSMDeviceID = value; }
        }

        string strHSMDeviceName = string.Empty;
        public string HSMDeviceName
        {
            get { return strHSMDeviceName; }
            set { strHSMDeviceName = value; }
        }

        string strHSMDeviceIP = string.Empty;
        public string HSMDeviceIP
        {
            get { return strHSMDeviceIP; }
            set { strHSMDeviceIP = value; }
        }
        string strHSMDevicePort = string.Empty;
        public string HSMDevicePort
        {
            get { return strHSMDevicePort; }
            set { strHSMDevicePort = value; }
        }

        string strHSMDeviceKeyLabel = string.Empty;
        public string HSMDeviceKeyLabel
        {
            get { return strHSMDeviceKeyLabel; }
            set { strHSMDeviceKeyLabel = value; }
        }
        string strHSMDeviceSlotNo = string.Empty;
        public string HSMDeviceSlotNo
        {
            get { return strHSMDeviceSlotNo; }
            set { strHSMDeviceSlotNo = value; }
        }
        string strHSMDevicePwd = string.Empty;
        public string HSMDevicePwd
        {
            get { return strHSMDevicePwd; }
            set { strHSMDevicePwd = value; }
        }
        /// <summary>
        /// Returns only the device name, so wherever the object is formatted as text it shows that
        /// name.
        /// </summary>
        public override string ToString()
        {
            return HSMDeviceName;
        }
    }
}
