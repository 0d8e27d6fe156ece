/*
 * Holds one outgoing message: a send mode, two recipient fields, subject, body, an optional
 * attachment as bytes or as a path, a sent flag, eight free fields and workflow text. All fields
 * start at zero, false, null or empty. SendFreeField1 is the only int among the free fields.
 */
namespace EvdaNia
{    public class ARCOSOutBox
    {
        public int ID = 0;
        public int SendMode = 0;
        public string SendTo = string.Empty;
        public string SendTo2 = string.Empty;
        public string SendSubject = string.Empty;
        public string SendBodytext = string.Empty;
        public bool SendIsAttachment = false;
        public byte[] SendAttachment = null;
        public string SendAttachmentPath = string.Empty;
        public bool SendIsSent = false;
        public int SendFreeField1 = 0;
        public string SendFreeField2 = string.Empty;
        public string SendFreeField3 = string.Empty;
        public string SendFreeField4 = string.Empty;
        public string SendFreeField5 = string.Empty;
        public string SendFreeField6 = string.Empty;
        public string SendFreeField7 = string.Empty;
        public string SendFreeField8 = string.Empty;
        public ObjectCommonProperties CommonDetails = new ObjectCommonProperties();

        public string WorkflowID = string.Empty;
        public string WorkflowFinalMsg = string.Empty;
    }
}
