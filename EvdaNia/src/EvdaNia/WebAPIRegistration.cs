namespace EvdaNia
{
    /// <summary>
    /// One web API registration (requestor IP/MAC, LOB, service type) and its service list, as
    /// usp_CreateUpdateWebAPIRegistration(Details) store them. LOB, ServiceType, IsActive and
    /// CreatedOn hold the texts read back from a result row.
    /// </summary>
    public class WebAPIRegistration
    {
        public long WRRId = 0;
        public long WRDId = 0;
        public long WRD_WRR_Id = 0;
        public string RequestorIP = string.Empty;
        public string RequestorMAC = string.Empty;
        public int LOBId = 0;
        public string LOB = string.Empty;
        public int ServiceTypeId = 0;
        public string ServiceType = string.Empty;
        public string SelectedServiceIDs = string.Empty;
        public string Description = string.Empty;
        public bool blIsActive = false;
        public string IsActive = string.Empty;
        public string CreatedBy = string.Empty;
        public string CreatedOn = string.Empty;
        public string FreeField1 = string.Empty;
        public string FreeField2 = string.Empty;
        public string FreeField3 = string.Empty;
        public string FreeField4 = string.Empty;
    }
}
