/*
 * Second-factor kinds; UserDoorAccessAuthentication sits apart at 101, while the others run from 0
 * to 7.
 */
namespace EvdaNia
{
    public enum DualFactorTypeMaster : int
    {
        None = 0,
        MobileOTP = 1,
        HardwareToken = 2,
        BiometricFingerPrint = 3,
        SMSOTP = 4,
        VoiceBiometric = 5,
        UserDoorAccessAuthentication=101,
        EmailOTP = 6,
        TOTP = 7
    }
}
