using System.Collections.Generic;

namespace APP_Entity.CustomeModels
{
    /// <summary>
    /// SSM frames of one session, as the client posts them to InsertSSMLogs.
    /// </summary>
    public class SsmData
    {
        public long SessionID { get; set; }
        public List<SsmLogData> logData { get; set; }
    }

    /// <summary>
    /// One screenshot with the clicked object's box and the window it was taken from.
    /// </summary>
    public class SsmLogData
    {
        public bool processImage { get; set; }
        public byte[] Image { get; set; }
        public SsmBox BoundingBoxData { get; set; }
        public SsmRect windowRect { get; set; }
        public string ClickedObjectText { get; set; }
        public string windowtitle { get; set; }
        public string MouseLeftOrRight { get; set; }
        public double DateTimeInMillisecond { get; set; }
        public long ImageCount { get; set; }
        public string ImageFileName { get; set; }
    }

    public class SsmBox
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class SsmRect
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
    }

    /// <summary>
    /// One activity record of a session (SSM click, file watch, process) and the reply to its
    /// insert.
    /// </summary>
    public class AccessControlLogData
    {
        public string LogType { get; set; }
        public long? SessionId { get; set; }
        public string ActionPerformed { get; set; }
        public string PsrMouseKeys { get; set; }
        public string PsrKeyboardKeys { get; set; }
        public string PsrApplication { get; set; }
        public string PsrActivity_Details { get; set; }
        public string PsrActivity_Timestamp { get; set; }
        public string PsrActivity_Image { get; set; }
        public string PsrBatchID { get; set; }
        public string PsrBatchRowID { get; set; }
        public long? PsrProcessId { get; set; }
        public string FwFileName { get; set; }
        public string FwFilePath { get; set; }
        public string FwOldFileName { get; set; }
        public string ServerIPAddress { get; set; }
        public string ServerAccessDateTime { get; set; }
        public string DomainName { get; set; }
        public string ClientHostName { get; set; }
        public string ClientIPAddress { get; set; }
        public string ClientUserName { get; set; }
        public string IsEmailSent { get; set; }
        public string FreeField1 { get; set; }
        public string FreeField2 { get; set; }
        public string FreeField3 { get; set; }
        public string FreeField4 { get; set; }
        public string FreeField5 { get; set; }
        public long? Userid { get; set; }
        public long ImageCounter { get; set; }
        public int ImageX { get; set; }
        public int ImageY { get; set; }
        public int ImageWidth { get; set; }
        public int ImageHeight { get; set; }
        public string ImageName { get; set; }
        public AccessControlResponse res { get; set; }
    }

    public class AccessControlResponse
    {
        public string ID { get; set; }
        public string ResultMessage { get; set; }
    }
}
