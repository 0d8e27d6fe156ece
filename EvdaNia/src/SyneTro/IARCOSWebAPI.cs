/*
 * Wraps a remote data and session-logging service behind one client object, so callers never touch
 * the service proxy or its wire formats directly. A constructor points the proxy at a URL and asks
 * the service for a session key, which it decrypts and keeps. Most later calls build a fresh
 * cipher from that key, encrypt their text arguments, call the proxy and decrypt any text reply.
 * Query calls pack a CommandType, query and SqlParameter array into the proxy's parameter type.
 * Data set replies arrive gzip-compressed and binary-serialized, and are unpacked under a type
 * whitelist. Many calls install a process-wide certificate check first for HTTPS URLs.
 */
using TalveRel;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using EvdaNia;
using Newtonsoft.Json;
using System.IO.Compression;

namespace SyneTro
{
    /// <summary>
    /// Holds one proxy and one session key per instance, so each instance talks to exactly one
    /// service URL with the key it negotiated in its constructor.
    /// </summary>
    public class IARCOSWebAPI
    {
        /// <summary>
        /// Service proxy that every public method calls; its Url and Timeout are overwritten during
        /// initialization, and it is set to null when initialization fails.
        /// </summary>
        TalveRel.ARCOSWebDT.ARCOSWebDT objAWDT = new TalveRel.ARCOSWebDT.ARCOSWebDT();

        /// <summary>
        /// Session key decrypted from the service's InitializeConnection reply; empty means not
        /// initialized, which is what Host and IsInitialized test for.
        /// </summary>
        string strEndeKey = "";

        /// <summary>
        /// Reuses whatever URL the proxy already carries; new Uri throws if that value is not an
        /// absolute URI, and the caller identity passed on is empty.
        /// </summary>
        public IARCOSWebAPI()
        {
            InitializeClass(new Uri(objAWDT.Url), "");
        }

        /// <summary>
        /// Same as the default constructor but passes pWHO to the service when the session key is
        /// requested.
        /// </summary>
        public IARCOSWebAPI(string pWHO)
        {
            InitializeClass(new Uri(objAWDT.Url), pWHO);
        }

        public IARCOSWebAPI(Uri pValue, string pWHO)
        {
            InitializeClass(pValue, pWHO);
        }

        /// <summary>
        /// Must finish before any other member is used, because every call relies on the key stored
        /// here. Any failure is rethrown, so a half-initialized instance never reaches the caller.
        /// </summary>
        private void InitializeClass(Uri pValue, string pWHO)
        {
            try
            {
                // Uri.ToString normalizes the value, for example by adding a trailing slash to a
                // bare host, so the proxy may hold a slightly different string than the caller
                // passed.
                objAWDT.Url = pValue.ToString();
                objAWDT.Timeout = 60000;
                // The scheme test is case-insensitive through ToUpper, so "https" and "HTTPS" both
                // match. The callback accepts a certificate only when SslPolicyErrors is None.
                // Because ServicePointManager is process-wide, this replaces any callback set
                // elsewhere in the process.
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                // A cipher built without a key decrypts the connection reply; the plain result
                // becomes the key for every keyed cipher created later in this class.
                IxleVel.EncryptionDecryption_Web obj = new IxleVel.EncryptionDecryption_Web();
                strEndeKey = obj.Decrypt(objAWDT.InitializeConnection(pWHO));
            }
            catch (System.Exception ex)
            {
                // Matching is on the exact English message text, so a localized or reworded
                // message will not trigger the protocol change.
                if (ex.Message.ToString() == "The underlying connection was closed: An unexpected error occurred on a receive.")
                {
                    // This changes SecurityProtocol for the whole process. It stays in effect
                    // after the exception below is rethrown, so later connections from any
                    // instance use TLS 1.2.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                }
                
                // Drops the proxy before rethrowing; since the exception escapes the constructor,
                // no caller gets a reference to this instance.
                objAWDT = null;
                throw ex;
            }
        }

        public string Host
        {
            get
            {
                try
                {
                    if (objAWDT == null || strEndeKey == "") return "";
                    return new Uri(objAWDT.Url).Host;
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// True only when the proxy exists and a non-empty session key was obtained.
        /// </summary>
        public bool IsInitialized
        {
            get
            {
                try
                {
                    if (objAWDT == null || strEndeKey == "") return false;
                    return true;
                }
                catch (System.Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// The service receives the fixed text "IsConnected" as its argument, not pValue.
        /// </summary>
        public bool IsConnected(string pValue)
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.IsConnected("IsConnected");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Forwards the session id unencrypted and without installing the certificate callback, so
        /// it relies on whatever callback is already set in the process.
        /// </summary>
        public DataTable GetVideoFileName(string pSessionID)
        {
            try
            {
                return objAWDT.GetVideoFileNameForSessionLogID(pSessionID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reverses the server's packing of a data set reply: gzip first, then binary
        /// serialization. A null input stays null through DecompressBytes, and new
        /// MemoryStream(null) then throws ArgumentNullException, so callers get an exception rather
        /// than a null DataSet.
        /// </summary>
        DataSet ConvertByteArrayToDataSet(byte[] binData)
        {
            //# Decompress bytes.
            binData = DecompressBytes(binData);

            //# Seek to beginning & convert to dataset.
            using (MemoryStream ms = new MemoryStream(binData))
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder is attached before Deserialize, so every type named in the stream is
                // checked by DataSetBinder.BindToType before it is loaded.
                bf.Binder = new DataSetBinder();
                return (DataSet)bf.Deserialize(ms);
            }
        }

        /// <summary>
        /// Lets the reply build only the DataSet and the types it holds in either remoting format
        /// (System.Data types, its version, row lists, null masks, property table and the
        /// non-primitive column values); any other type named in it is refused.
        /// </summary>
        sealed class DataSetBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Extra types allowed outside the System.Data assembly. A DataSet reply also needs
            /// System.Data types, which BindToType accepts by assembly instead of listing them.
            /// </summary>
            static readonly Type[] DataSetParts = { typeof(Version), typeof(System.Collections.ArrayList), typeof(System.Collections.BitArray), typeof(System.Collections.Hashtable), typeof(Guid), typeof(DateTimeOffset) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves the type from its assembly-qualified name. A name that cannot be found
                // yields null and is refused in the next check instead of being loaded.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                // Accepts a type only if it lives in the same assembly as DataSet or appears
                // exactly in DataSetParts. For example, System.Data.DataTable passes by assembly
                // and System.Guid passes by list, while any other type throws
                // SerializationException and stops the whole reply.
                if (type == null || (type.Assembly != typeof(DataSet).Assembly && Array.IndexOf(DataSetParts, type) < 0))
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed in a data set reply: " + typeName);
                return type;
            }
        }

        /// <summary>
        /// Gzip-compresses outgoing bytes; SessionLogData uses it for screen images and
        /// FillpSqlParameter for Binary parameters. Null input returns null, and an empty array
        /// yields a valid gzip stream with no content.
        /// </summary>
        internal static byte[] CompressBytes(byte[] raw)
        {
            if (raw == null)
                return null;
            //# Initialize.
            using (MemoryStream memory = new MemoryStream())
            {
                // leaveOpen is true so the MemoryStream survives when the GZipStream is disposed;
                // that disposal writes the gzip footer, which must happen before ToArray reads the
                // buffer.
                using (GZipStream gzip = new GZipStream(memory,
                    CompressionMode.Compress, true))
                {
                    gzip.Write(raw, 0, raw.Length);
                }
                // ToArray runs after the inner using block has closed, so it captures the complete
                // compressed stream, footer included.
                return memory.ToArray();
            }
        }

        /// <summary>
        /// Inverse of CompressBytes for data set replies; null in gives null out.
        /// </summary>
        byte[] DecompressBytes(byte[] compressed)
        {
            if (compressed == null)
                return null;
            // Initialize.
            using (var gzip = new GZipStream(new MemoryStream(compressed),
                CompressionMode.Decompress))
            {
                // Decompress.
                var buffer = new byte[4096];
                using (MemoryStream memory = new MemoryStream())
                {
                    int readCount;
                    // Reads 4096-byte chunks until Read returns 0, so output of any length is
                    // collected. For example, 10000 decompressed bytes arrive as reads of 4096,
                    // 4096 and 1808, then a final 0 ends the loop.
                    do
                    {
                        readCount = gzip.Read(buffer, 0, 4096);
                        if (readCount > 0)
                        {
                            memory.Write(buffer, 0, readCount);
                        }
                    } while (readCount > 0);
                    return memory.ToArray();
                }
            }
        }

        #region External Methods
        //external method
        public string GetConnectionDetails(string pRemoteIP)
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                // A fresh keyed cipher is built for each call. The remote IP is encrypted on the
                // way out and the connection detail decrypted on the way back, so the caller sees
                // plain text both ways.
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                return objEDWS.Decrypt(objAWDT.GetConnectionDetail(objEDWS.Encrypt(pRemoteIP)));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Convenience overload that sends no SQL parameters; FillpSqlParameter then leaves the
        /// parameter array null.
        /// </summary>
        public DataTable ReturnDataTable(CommandType pValue, string pQuery)
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                // The proxy returns a DataTable directly here, unlike the Optimized variants,
                // which receive compressed serialized bytes.
                return objAWDT.ReturnDataTable(FillpSqlParameter(pValue, pQuery, null));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Same as the overload above, with the given SqlParameter array packed into the request.
        /// </summary>
        public DataTable ReturnDataTable(CommandType pValue, string pQuery, SqlParameter[] pSqlParameter)
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.ReturnDataTable(FillpSqlParameter(pValue, pQuery, pSqlParameter));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Takes the optimized path: the reply bytes are decompressed and deserialized, and only
        /// the first table is returned. Tables[0] throws if the reply set holds no table.
        /// </summary>
        public DataTable ReturnOptimizedDataTable(CommandType pValue, string pQuery, string ARCOSConMode)
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                byte[] dsBytesArray = objAWDT.ReturnOptimizedDataSet(FillpSqlParameter(pValue, pQuery, null), ARCOSConMode);
                // Any tables after the first are discarded.
                return ConvertByteArrayToDataSet(dsBytesArray).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable ReturnOptimizedDataTable(CommandType pValue, string pQuery, SqlParameter[] pSqlParameter, string ARCOSConMode)
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                byte[] dsBytesArray = objAWDT.ReturnOptimizedDataSet(FillpSqlParameter(pValue, pQuery, pSqlParameter), ARCOSConMode);
                return ConvertByteArrayToDataSet(dsBytesArray).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the whole deserialized DataSet, so multi-result queries keep all their tables.
        /// ARCOSConMode defaults to an empty string and is passed through unchanged.
        /// </summary>
        public DataSet ReturnOptimizedDataSet(CommandType pValue, string pQuery, string ARCOSConMode = "")
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                byte[] dsBytesArray = objAWDT.ReturnOptimizedDataSet(FillpSqlParameter(pValue, pQuery, null), ARCOSConMode);
                return ConvertByteArrayToDataSet(dsBytesArray);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parameterized form of ReturnOptimizedDataSet; the parameters go through the same packing
        /// as every other query call.
        /// </summary>
        public DataSet ReturnOptimizedDataSet(CommandType pValue, string pQuery, SqlParameter[] pSqlParameter, string ARCOSConMode = "")
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                byte[] dsBytesArray = objAWDT.ReturnOptimizedDataSet(FillpSqlParameter(pValue, pQuery, pSqlParameter), ARCOSConMode);
                return ConvertByteArrayToDataSet(dsBytesArray);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the proxy's boolean result as is; no affected-row count reaches the caller.
        /// </summary>
        public bool ExecuteNonQuery(CommandType pValue, string pQuery, string ARCOSConMode = "")
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.ExecuteNonQuery(FillpSqlParameter(pValue, pQuery, null), ARCOSConMode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Parameterized form of ExecuteNonQuery. Output parameter values are not copied back into
        /// pSqlParameter, because only a boolean comes back.
        /// </summary>
        public bool ExecuteNonQuery(CommandType pValue, string pQuery, SqlParameter[] pSqlParameter, string ARCOSConMode = "")
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.ExecuteNonQuery(FillpSqlParameter(pValue, pQuery, pSqlParameter), ARCOSConMode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable GetServersSupportingServer(string Action, string ServerID, string RemoteIP)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                // All three arguments are encrypted with the session key; the returned DataTable
                // is passed back without any decryption step.
                return objAWDT.GetServersSupportingServer(objEDWS.Encrypt(Action), objEDWS.Encrypt(ServerID), objEDWS.Encrypt(RemoteIP));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Packs the service description into the proxy's validation type. Every string is
        /// encrypted with the session key, while the three bool flags travel as they are and select
        /// which checks the service applies.
        /// </summary>
        public bool IsServiceValidatedSMonSys(string LOBProfileName, string IPAddress, string HostName, string ServiceType, string UserName, string WebReferenceURL, string Password, bool IsValidateLOBProfile, bool IsValidateServiceType, bool IsValidateUserName)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                TalveRel.ARCOSWebDT.ARCOSServiceValidationBAParam obj = new TalveRel.ARCOSWebDT.ARCOSServiceValidationBAParam();
                obj.LOBProfileName = objEDWS.Encrypt(LOBProfileName);
                obj.IPAddress = objEDWS.Encrypt(IPAddress);
                obj.HostName = objEDWS.Encrypt(HostName);
                obj.ServiceType = objEDWS.Encrypt(ServiceType);
                obj.UserName = objEDWS.Encrypt(UserName);
                obj.WebReferenceURL = objEDWS.Encrypt(WebReferenceURL);
                // The password goes into the field named xwd, encrypted the same way as the other
                // strings.
                obj.xwd = objEDWS.Encrypt(Password);
                obj.IsValidateLOBProfile = IsValidateLOBProfile;
                obj.IsValidateServiceType = IsValidateServiceType;
                obj.IsValidateUserName = IsValidateUserName;
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.IsServiceValidatedSMonSys(obj);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts all three strings and returns the service's boolean unchanged.
        /// </summary>
        public bool UpdateSELLERIXDeskInsightHostName(string Action, string pHostName, string pIPAddress)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.UpdateSELLERIXDeskInsightHostName(objEDWS.Encrypt(Action), objEDWS.Encrypt(pHostName), objEDWS.Encrypt(pIPAddress));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The reply is decrypted before it is returned, so the caller receives plain text.
        /// </summary>
        public string GetMyIPAddress(string Action, string pHostName, string pIPAddress)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                string iRes = objAWDT.GetMyIPAddress(objEDWS.Encrypt(Action), objEDWS.Encrypt(pHostName), objEDWS.Encrypt(pIPAddress));
                return objEDWS.Decrypt(iRes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts the four strings in place and leaves pAuthType as a plain integer. No
        /// certificate callback is installed here, so the process-wide one from earlier calls
        /// applies.
        /// </summary>
        public bool IsADAuthenticatedWithARCOS(int pAuthType, string pDomain, string pUserName, string pPassword, string pDomainName)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                pDomain = objEDWS.Encrypt(pDomain);
                pUserName = objEDWS.Encrypt(pUserName);
                pPassword = objEDWS.Encrypt(pPassword);
                pDomainName = objEDWS.Encrypt(pDomainName);
                return objAWDT.IsADAuthenticatedWithARCOS(pAuthType, pDomain, pUserName, pPassword, pDomainName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Same request as IsADAuthenticatedWithARCOS, but the service answers with encrypted text,
        /// which is decrypted before it is returned.
        /// </summary>
        public string IsADAuthenticatedWithARCOSLogin(int pAuthType, string pDomain, string pUserName, string pPassword, string pDomainName)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                pDomain = objEDWS.Encrypt(pDomain);
                pUserName = objEDWS.Encrypt(pUserName);
                pPassword = objEDWS.Encrypt(pPassword);
                pDomainName = objEDWS.Encrypt(pDomainName);
                return objEDWS.Decrypt(objAWDT.IsADAuthenticatedWithARCOSLogin(pAuthType, pDomain, pUserName, pPassword, pDomainName));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Credentials and the user being looked up are all encrypted; the display name comes back
        /// encrypted and is decrypted here.
        /// </summary>
        public string GetUserDisplayName(string pDomain, string pUserName, string pPassword, string pFindForUsername)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                pDomain = objEDWS.Encrypt(pDomain);
                pUserName = objEDWS.Encrypt(pUserName);
                pPassword = objEDWS.Encrypt(pPassword);
                pFindForUsername = objEDWS.Encrypt(pFindForUsername);
                return objEDWS.Decrypt(objAWDT.GetUserDisplayName(pDomain, pUserName, pPassword, pFindForUsername));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Mirrors GetUserDisplayName, with the decrypted reply holding the e-mail id instead.
        /// </summary>
        public string GetUserEmailID(string pDomain, string pUserName, string pPassword, string pFindForUsername)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                pDomain = objEDWS.Encrypt(pDomain);
                pUserName = objEDWS.Encrypt(pUserName);
                pPassword = objEDWS.Encrypt(pPassword);
                pFindForUsername = objEDWS.Encrypt(pFindForUsername);
                return objEDWS.Decrypt(objAWDT.GetUserEmailID(pDomain, pUserName, pPassword, pFindForUsername));
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        public int UpdateMobileOTPRegistrationMultipleDBInstaces(EvdaNia.UserDualFactorOTP objUseDual)
        {
            try
            {
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                // Converts between two same-shaped types by a JSON round trip: properties match by
                // name, and any property missing on the proxy type is dropped. No field is
                // encrypted on this path.
                TalveRel.ARCOSWebDT.UserDualFactorOTP objToServer = JsonConvert.DeserializeObject<TalveRel.ARCOSWebDT.UserDualFactorOTP>(JsonConvert.SerializeObject(objUseDual));
                return objAWDT.UpdateMobileOTPRegistrationMultipleDBInstaces(objToServer);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts five fields of the caller's object in place before sending it, so after the
        /// call the passed object holds encrypted values. The returned object is whatever the
        /// service sends, with no decryption.
        /// </summary>
        public TalveRel.ARCOSWebDT.UserDualFactorOTP SendSMSOTPToUser(TalveRel.ARCOSWebDT.UserDualFactorOTP objUDFSMSOTP, bool pIsDirectConnect)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                objUDFSMSOTP.MobileNo = objEDWS.Encrypt(objUDFSMSOTP.MobileNo);
                objUDFSMSOTP.UserID = objEDWS.Encrypt(objUDFSMSOTP.UserID);
                objUDFSMSOTP.ValidationCode = objEDWS.Encrypt(objUDFSMSOTP.ValidationCode);
                objUDFSMSOTP.ValidationKey = objEDWS.Encrypt(objUDFSMSOTP.ValidationKey);
                objUDFSMSOTP.ValidationPassword = objEDWS.Encrypt(objUDFSMSOTP.ValidationPassword);
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.SendSMSOTPToUser(objUDFSMSOTP, pIsDirectConnect);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Encrypts both the number and the message text; the result is the service's boolean.
        /// </summary>
        public bool SendSMSToMobileNo(string pMobileNo, string pSMSMessage)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                pMobileNo = objEDWS.Encrypt(pMobileNo);
                pSMSMessage = objEDWS.Encrypt(pSMSMessage);
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                return objAWDT.SendSMSToMobileNo(pMobileNo, pSMSMessage);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Image log with an explicit timestamp. IsCustomLogDateTime is set to true so the service
        /// takes LogDateTime from the request. The image is gzip-compressed, not encrypted.
        /// </summary>
        public bool SessionLogData(byte[] pImage, string pSessionID, string pLogNo, DateTime pLogDateTim, string ARCOSConMode = "")
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                TalveRel.ARCOSWebDT.ARCOSSessionLog obj = new TalveRel.ARCOSWebDT.ARCOSSessionLog();
                obj.ImageLog = CompressBytes(pImage);
                obj.SessionID = objEDWS.Encrypt(pSessionID);
                obj.LogNo = objEDWS.Encrypt(pLogNo);
                obj.IsCommandLogData = false;
                // Setting this flag is what makes pLogDateTim count; the overload without a date
                // leaves both fields untouched.
                obj.IsCustomLogDateTime = true;
                obj.LogDateTime = pLogDateTim;
                return objAWDT.SessionLogData(obj, ARCOSConMode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Image log without a timestamp. LogDateTime and IsCustomLogDateTime keep the proxy type's
        /// defaults.
        /// </summary>
        public bool SessionLogData(byte[] pImage, string pSessionID, string pLogNo, string ARCOSConMode = "")
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                TalveRel.ARCOSWebDT.ARCOSSessionLog obj = new TalveRel.ARCOSWebDT.ARCOSSessionLog();
                obj.ImageLog = CompressBytes(pImage);
                obj.SessionID = objEDWS.Encrypt(pSessionID);
                obj.LogNo = objEDWS.Encrypt(pLogNo);
                // False marks an image entry; the command overload sets true and fills
                // CommandTyped and CommandResponse instead.
                obj.IsCommandLogData = false;
                return objAWDT.SessionLogData(obj, ARCOSConMode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Fire-and-forget form that always sends an empty connection mode. True means only that
        /// the asynchronous call was started without an exception, not that the log was stored.
        /// </summary>
        public bool SessionLogDataAsync(byte[] pImage, string pSessionID, string pLogNo)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                TalveRel.ARCOSWebDT.ARCOSSessionLog obj = new TalveRel.ARCOSWebDT.ARCOSSessionLog();
                obj.ImageLog = CompressBytes(pImage);
                obj.SessionID = objEDWS.Encrypt(pSessionID);
                obj.LogNo = objEDWS.Encrypt(pLogNo);
                obj.IsCommandLogData = false;
                objAWDT.SessionLogDataAsync(obj, "");
                return true;
            }
            catch (Exception)
            {
                // Every exception, including one from building the request, is swallowed and
                // reported only as false.
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Command log entry: the typed command and its response are encrypted with the session
        /// key, and no image is sent.
        /// </summary>
        public bool SessionLogData(string pCommandTyped, string pCommandResponse, string pSessionID, string ARCOSConMode = "")
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                TalveRel.ARCOSWebDT.ARCOSSessionLog obj = new TalveRel.ARCOSWebDT.ARCOSSessionLog();
                obj.CommandTyped = objEDWS.Encrypt(pCommandTyped);
                obj.CommandResponse = objEDWS.Encrypt(pCommandResponse);
                obj.SessionID = objEDWS.Encrypt(pSessionID);
                obj.IsCommandLogData = true;
                return objAWDT.SessionLogData(obj, ARCOSConMode);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// All eight arguments, including the day, hour and minute parts of the duration, are
        /// encrypted as strings. The service's text reply is decrypted before it is returned.
        /// </summary>
        public string ExtendSessionDuration(string Action, string TimeBasedAccessID, string ServiceSessionID, string AccessTypeID, string Description, string SessionDurationDD, string SessionDurationHH, string SessionDurationMM)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                Action = objEDWS.Encrypt(Action);
                TimeBasedAccessID = objEDWS.Encrypt(TimeBasedAccessID);
                ServiceSessionID = objEDWS.Encrypt(ServiceSessionID);
                AccessTypeID = objEDWS.Encrypt(AccessTypeID);
                Description = objEDWS.Encrypt(Description);
                SessionDurationDD = objEDWS.Encrypt(SessionDurationDD);
                SessionDurationHH = objEDWS.Encrypt(SessionDurationHH);
                SessionDurationMM = objEDWS.Encrypt(SessionDurationMM);
                if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                    ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
                string iRes = objAWDT.ExtendSessionDuration(Action, TimeBasedAccessID, ServiceSessionID, AccessTypeID, Description, SessionDurationDD, SessionDurationHH, SessionDurationMM);
                return objEDWS.Decrypt(iRes);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// Builds the proxy request shared by every query call. Only the query text is encrypted;
        /// each parameter is copied field by field as integers and strings, and its value goes as
        /// ToString text. A null pSqlParameter leaves ARCOSSqlParameter null rather than an empty
        /// array.
        /// </summary>
        private TalveRel.ARCOSWebDT.ARCOSWebDTParams FillpSqlParameter(CommandType pCommandType, string pQuery, SqlParameter[] pSqlParameter)
        {
            try
            {
                IxleVel.EncryptionDecryption_Web objEDWS = new IxleVel.EncryptionDecryption_Web(strEndeKey);
                TalveRel.ARCOSWebDT.ARCOSWebDTParams objAWDTParams = new TalveRel.ARCOSWebDT.ARCOSWebDTParams();
                // CommandType is sent as its integer value, for example 4 for StoredProcedure and
                // 1 for Text.
                objAWDTParams.CommandTypeValue = (Int32)pCommandType;
                objAWDTParams.ARCOSQuery = objEDWS.Encrypt(pQuery);
                objAWDTParams.ARCOSSqlParameter = null;
                if (pSqlParameter != null)
                {
                    // The proxy array has the same length and order as the input, so index i
                    // always refers to the same parameter in both.
                    objAWDTParams.ARCOSSqlParameter = new TalveRel.ARCOSWebDT.ARCOSSqlParameter[pSqlParameter.Length];
                    for (int i = 0; i <= pSqlParameter.Length - 1; i++)
                    {
                        objAWDTParams.ARCOSSqlParameter[i] = new TalveRel.ARCOSWebDT.ARCOSSqlParameter();
                        objAWDTParams.ARCOSSqlParameter[i].DBType = (Int32)pSqlParameter[i].DbType;
                        objAWDTParams.ARCOSSqlParameter[i].Size = pSqlParameter[i].Size;
                        objAWDTParams.ARCOSSqlParameter[i].ParameterName = pSqlParameter[i].ParameterName;
                        // A parameter holding DBNull.Value is not null here, so it takes this
                        // branch and sends DBNull's ToString, which is an empty string.
                        if (pSqlParameter[i].Value != null)
                            objAWDTParams.ARCOSSqlParameter[i].Value = pSqlParameter[i].Value.ToString();
                        else
                        {
                            // Null values get a type default: Int16, Int32 and Int64 get "0",
                            // String and AnsiString get "", Boolean gets "false", and DateTime and
                            // DateTime2 get the current local time as text. Any other type leaves
                            // Value at the proxy's default.
                            if (pSqlParameter[i].DbType == DbType.Int16 || pSqlParameter[i].DbType == DbType.Int32 || pSqlParameter[i].DbType == DbType.Int64)
                                objAWDTParams.ARCOSSqlParameter[i].Value = "0";
                            else if (pSqlParameter[i].DbType == DbType.String || pSqlParameter[i].DbType == DbType.AnsiString)
                                objAWDTParams.ARCOSSqlParameter[i].Value = "";
                            else if (pSqlParameter[i].DbType == DbType.Boolean)
                                objAWDTParams.ARCOSSqlParameter[i].Value = "false";
                            else if (pSqlParameter[i].DbType == DbType.DateTime || pSqlParameter[i].DbType == DbType.DateTime2)
                                objAWDTParams.ARCOSSqlParameter[i].Value = System.DateTime.Now.ToString();
                        }
                        // SqlDbType and SqlValue are sent alongside DbType and Value, with the
                        // same null defaults applied below.
                        objAWDTParams.ARCOSSqlParameter[i].SqlDBType = (Int32)pSqlParameter[i].SqlDbType;
                        if (pSqlParameter[i].SqlValue != null)
                            objAWDTParams.ARCOSSqlParameter[i].SqlValue = pSqlParameter[i].SqlValue.ToString();
                        else
                        {
                            if (pSqlParameter[i].DbType == DbType.Int16 || pSqlParameter[i].DbType == DbType.Int32 || pSqlParameter[i].DbType == DbType.Int64)
                                objAWDTParams.ARCOSSqlParameter[i].SqlValue = "0";
                            else if (pSqlParameter[i].DbType == DbType.String || pSqlParameter[i].DbType == DbType.AnsiString)
                                objAWDTParams.ARCOSSqlParameter[i].SqlValue = "";
                            else if (pSqlParameter[i].DbType == DbType.Boolean)
                                objAWDTParams.ARCOSSqlParameter[i].SqlValue = "false";
                            else if (pSqlParameter[i].DbType == DbType.DateTime || pSqlParameter[i].DbType == DbType.DateTime2)
                                objAWDTParams.ARCOSSqlParameter[i].SqlValue = System.DateTime.Now.ToString();
                        }
                        // Binary data goes separately as gzip bytes in ByteData. The cast throws
                        // InvalidCastException if Value is not a byte array, and a null Value
                        // gives null ByteData.
                        if (pSqlParameter[i].DbType == DbType.Binary)
                            objAWDTParams.ARCOSSqlParameter[i].ByteData = CompressBytes((byte[])pSqlParameter[i].Value);
                        // Direction, XML schema and type names are copied as they are so the
                        // service can rebuild the SqlParameter; Direction goes as its enum
                        // integer.
                        objAWDTParams.ARCOSSqlParameter[i].Direction = (Int32)pSqlParameter[i].Direction;
                        objAWDTParams.ARCOSSqlParameter[i].XmlSchemaCollectionDatabase = pSqlParameter[i].XmlSchemaCollectionDatabase;
                        objAWDTParams.ARCOSSqlParameter[i].XmlSchemaCollectionName = pSqlParameter[i].XmlSchemaCollectionName;
                        objAWDTParams.ARCOSSqlParameter[i].XmlSchemaCollectionOwningSchema = pSqlParameter[i].XmlSchemaCollectionOwningSchema;
                        objAWDTParams.ARCOSSqlParameter[i].UdtTypeName = pSqlParameter[i].UdtTypeName;
                        objAWDTParams.ARCOSSqlParameter[i].TypeName = pSqlParameter[i].TypeName;
                    }
                }
                return objAWDTParams;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }

        /// <summary>
        /// No try block here, so exceptions from the proxy reach the caller with their original
        /// stack.
        /// </summary>
        public bool IsCommandRestrictedInTime(string[] parameter)
        {
            if (objAWDT.Url.ToUpper().StartsWith("HTTPS"))
                ServicePointManager.ServerCertificateValidationCallback = delegate (object a, System.Security.Cryptography.X509Certificates.X509Certificate b, System.Security.Cryptography.X509Certificates.X509Chain c, System.Net.Security.SslPolicyErrors d) { return d == System.Net.Security.SslPolicyErrors.None; };
            return objAWDT.IsCommandRestrictedInTime(parameter);
        }

        /// <summary>
        /// Forwards all five strings unencrypted and without installing the certificate callback;
        /// the proxy's reply text is returned as is.
        /// </summary>
        public string IsLicenseValidate4J(string strID, string fromdate, string todate, string LicenseKey, string Mode)
        {
            return objAWDT.ARCONPAM_Validate_Setkey(strID, fromdate, todate, LicenseKey, Mode);
        }

        public string InsertAPEMToolLogs(string ActionType, string FileName, string EnvelopeNo, string EventName, System.DateTime EnvelopeGeneratedOn, string EnvelopeGeneratedBy, string TypeOfService, string ServerIPAddress, string ServerName, string UserName, string Domain,
string Description1, string Description2, string Description3, string Comments, System.DateTime LogDate, System.DateTime CreatedOn)
        {

            return "";
        }

        /// <summary>
        /// Returns the proxy's URL string without decryption or certificate callback setup.
        /// </summary>
        public string GetHSMAPIUrl()
        {
            try
            {
                return objAWDT.GetHSMAPIUrl();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
            }
        }
        #endregion
    }

}
