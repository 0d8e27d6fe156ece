using System;
using System.Diagnostics;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using SELLERIX.Security.Cryptography;

namespace SELLERIX.Security
{
    /// <summary>
    /// Provides general settings and utility methods for the Security namespace.
    /// </summary>
    /// <remarks>
    /// Settings and features provided by this class:
    /// <list type="number">
    /// <item><description>Detection of FIPS-certified algorithms only mode,</description></item>
    /// <item><description>Access to CSP,</description></item>
    /// <item><description>Optimization for medium-trust environments.</description></item>
    /// </list>
    /// </remarks>
    public static class SecuritySettings
    {
        private static bool _mediumTrust;
        private static bool? _disableCspAes;

        private static void DetermineCspAes()
        {
            lock (_sync)
            {
                OperatingSystem os = Environment.OSVersion;

                // Only Windows NT up to version 6.x needs to be checked.
                if (os.Platform != PlatformID.Win32NT || os.Version.Major > 6)
                {
                    // Non-NT platforms and NT 7 and later always keep the CSP.
                    _disableCspAes = false;
                    return;
                }

                // Check if the core is available and the product build version is
                // below the patched assemblies.
                LoadCore();
                if (_isCoreAvailable)
                {
                    bool fixedAssembly = os.Version.Major == 6 && os.Version.Minor >= 1;
                    FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(_core.Location);
                    // Version 6.1 and later 6.x compare against build 5025, and older versions
                    // against 4530. For example, a System.Core private part of 5000 yields true on
                    // 6.1 but false on 6.0.
                    int releaseBuild = fixedAssembly ? 5025 : 4530;
                    _disableCspAes = fileVersion.ProductPrivatePart < releaseBuild;
                }
                else
                {
                    // Without System.Core the build can't be checked, so the managed AES path is
                    // chosen.
                    _disableCspAes = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the classes in this library should
        /// use their managed implementation instead of CSP functions.
        /// </summary>
        /// <remarks>
        /// <para>
        /// This property originally was designed as a workaround to an issue which
        /// affected AES encryption functions provided by the Windows Cryptographic
        /// Service Provider on older Windows versions.
        /// </para>
        /// <para>
        /// If the property has not been set, its value is automatically evaluated
        /// to <b>true</b> or <b>false</b>, depending on the installed System.Core
        /// build. In medium-trust mode it evaluates to <b>false</b>.
        /// </para>
        /// </remarks>
        /// <value><b>true</b> to prefer a managed implementation of cryptographical
        /// operations over CSP implementations, or <b>false</b> to use the CSP. The
        /// default is <i>auto-detect</i>.</value>
        public static bool ForceManagedAes
        {
            get
            {
                // Determine if the patched assemblies are available.
                if (_disableCspAes == null)
                {
                    // In medium trust the assembly load and the file version read are skipped, and
                    // the CSP is kept.
                    if (!MediumTrust) DetermineCspAes();
                    else _disableCspAes = false;
                }

                return _disableCspAes.Value;
            }
            set
            {
                // The setter can't store null, so after any assignment auto-detection never runs
                // again.
                _disableCspAes = value;
            }
        }

        private static readonly object _sync = new object();
        private static bool _fipsDetectionDone;
        private static bool _fipsOnlySystem;

        /// <summary>
        /// Gets or sets a value indicating whether the application has to use algorithms
        /// with FIPS 140-1 and 140-2 certification only.
        /// </summary>
        /// <remarks>
        /// The FIPS-only section of system policy is evaluated once per application run.
        /// Explicitly setting the property disables detection, and never evaluates the
        /// system policy again. Otherwise, its value is auto-detected at call time.
        /// </remarks>
        /// <value><b>true</b> to require FIPS-certified algorithms, otherwise <b>false</b>.
        /// The default is <i>auto-detect</i>.</value>
        public static bool FipsAlgorithmsOnly
        {
            get
            {
                if (!_fipsDetectionDone)
                {
                    try
                    {
                        // Under a FIPS-only system policy this non-certified provider throws
                        // InvalidOperationException. Hashing one byte makes sure the provider is
                        // actually exercised. Other exceptions escape without marking detection
                        // done, so the probe runs again on the next read.
                        MD5 md5check = new MD5CryptoServiceProvider();
                        md5check.ComputeHash(new byte[1], 0, 1);
                    }
                    catch (InvalidOperationException)
                    {
                        _fipsOnlySystem = true;
                    }
                    _fipsDetectionDone = true;
                }
                return _fipsOnlySystem;
            }
            set
            {
                _fipsOnlySystem = value;
                // Marking detection done stops the MD5 probe from overriding the explicit value.
                _fipsDetectionDone = true;
            }
        }

        internal static Assembly _core;
        internal static bool _isCoreAvailable;

        private static bool? _usableCsp;
        private static bool _useMachineKeyStore;

        internal static bool UsableCsp
        {
            get
            {
                if ((_usableCsp == null) || (_useMachineKeyStore != RSACryptoServiceProvider.UseMachineKeyStore))
                {
                    lock (_sync)
                    {
                        // this code actually gets called a lot; so do not remove
                        // the check (_usableCsp == null).
                        if (_usableCsp == null)
                        {
                            // Records the key store setting that the probe below runs with.
                            _useMachineKeyStore = RSACryptoServiceProvider.UseMachineKeyStore;

                            if (CryptoApi.IsAvailable)
                            {
                                // Windows CAPI is known to work.
                                _usableCsp = true;
                                return _usableCsp.Value;
                            }

                            // try the reliable test method
                            try
                            {
                                // The provider gets deliberately incomplete parameters. A
                                // CryptographicException means the CSP was reached and rejected
                                // them, so it works. A SecurityException means the trust level
                                // denies access. Any other exception propagates and leaves the
                                // value undetected for the next call.
                                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                                RSAParameters p = new RSAParameters();
                                p.P = new byte[0];
                                provider.ImportParameters(p); // throws CryptographicException
                            }
                            catch (CryptographicException)
                            {
                                // ok, this means everything works, but a wrong P was supplied
                                _usableCsp = true;
                            }
                            catch (SecurityException)
                            {
                                _usableCsp = false;
                            }
                        }
                    }
                }
                return _usableCsp.Value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the library is declared to run in
        /// a medium-trust optimized environment.
        /// </summary>
        /// <remarks>
        /// <para>
        /// When this property is <b>true</b> and <see cref="ForceManagedAes"/> has not
        /// been set, <see cref="ForceManagedAes"/> evaluates to <b>false</b> without
        /// checking the installed assemblies.
        /// </para>
        /// </remarks>
        /// <value><b>true</b> to use optimized settings for medium-trust, otherwise
        /// <b>false</b>. The default is <b>false</b>.</value>
        public static bool MediumTrust
        {
            get { return _mediumTrust; }
            set { _mediumTrust = value; }
        }

        internal static void LoadCore()
        {
            // This is also entered from DetermineCspAes while _sync is already held. Monitor locks
            // are reentrant, so the nested lock does not deadlock.
            lock (_sync)
            {
                // The load runs only once. After a failed load _core holds mscorlib, so the load
                // is never retried and _isCoreAvailable stays false.
                if (_core == null)
                {
                    // CLR 2 hosts System.Core 3.5 and CLR 4 hosts 4.0. Other runtimes don't try to
                    // load it.
                    if (Environment.Version.Major == 2)
                    {
                        try
                        {
                            _core = Assembly.Load("System.Core, Version=3.5.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
                            _isCoreAvailable = true;
                        }
                        catch { }
                    }
                    else if (Environment.Version.Major == 4)
                    {
                        try
                        {
                            _core = Assembly.Load("System.Core, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089");
                            _isCoreAvailable = true;
                        }
                        catch { }
                    }
                    else
                    {
                        _isCoreAvailable = false;
                    }

                    // We need anything, just work with mscorlib.
                    if (_core == null) _core = typeof(HashAlgorithm).Assembly;
                }
            }
        }
    }
}
