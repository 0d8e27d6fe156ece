/*
 * Holds one configuration record tied to a config ID and a LOB ID as a plain mutable object. Each
 * property reads or writes its private field directly, with no checks or side effects. Callers may
 * set fields in any order, and nothing links one field to another.
 */
using System;

namespace EvdaNia
{
    public class ARCOSLobWiseGlobalConfiguration
    {
        private int _ConfigID = 0;
        private int _LOBID = 0;
        private int _operationByID = 0;
        private bool _IsActive = false;
        /// <summary>
        /// Unlike the free fields below, DefaultValue and LOBName have no initializer, so on an
        /// unset record they read as null rather than an empty string.
        /// </summary>
        private string _DefaultValue;
        private string _LOBName;
        private string _freeField1 = string.Empty;
        private string _freeField2 = string.Empty;
        private string _freeField3 = string.Empty;
        private string _freeField4 = string.Empty;
        private string _freeField5 = string.Empty;
        private string _operationBy = string.Empty;
        /// <summary>
        /// If never assigned, OperationOn holds default(DateTime), which is DateTime.MinValue, not
        /// the time the object was created.
        /// </summary>
        private DateTime _operationOn;

        public int ConfigID { get => _ConfigID; set => _ConfigID = value; }
        public int LOBID { get => _LOBID; set => _LOBID = value; }
        public int OperationByID { get => _operationByID; set => _operationByID = value; }
        public bool IsActive { get => _IsActive; set => _IsActive = value; }
        public string DefaultValue { get => _DefaultValue; set => _DefaultValue = value; }
        public string LOBName { get => _LOBName; set => _LOBName = value; }
        public string FreeField1 { get => _freeField1; set => _freeField1 = value; }
        public string FreeField2 { get => _freeField2; set => _freeField2 = value; }
        public string FreeField3 { get => _freeField3; set => _freeField3 = value; }
        public string FreeField4 { get => _freeField4; set => _freeField4 = value; }
        public string FreeField5 { get => _freeField5; set => _freeField5 = value; }
        public string OperationBy { get => _operationBy; set => _operationBy = value; }
        public DateTime OperationOn { get => _operationOn; set => _operationOn = value; }
    }
}
