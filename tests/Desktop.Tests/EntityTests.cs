using EvdaNia;
using Xunit;

namespace Desktop.Tests
{
    public class EntityTests
    {
        [Fact]
        public void MimeTypesMapToExtensions()
        {
            MimeTypeAndFileTypeMapping mapping = new MimeTypeAndFileTypeMapping();

            Assert.Equal(".pdf", mapping.DirMimeTypeAndFileMapping["application/pdf"]);
            Assert.Equal(".jpg", mapping.DirMimeTypeAndFileMapping["image/jpeg"]);
            Assert.False(mapping.DirMimeTypeAndFileMapping.ContainsKey("Image/JPEG"));
        }

        [Fact]
        public void LogObjectReferenceTextDependsOnObjectType()
        {
            ARCOSLogDetails details = new ARCOSLogDetails { Property_1 = "one", Property_2 = "two", Property_3 = "three" };

            Assert.Equal("two", details.GetObjectReferance(ARCOSObjectTypes.DEFCONF_VPN_Configuration));
            Assert.Equal("three", details.GetObjectReferance(ARCOSObjectTypes.DEFCONF_HardwareToken_Radius));
            Assert.Equal("SMTP Configuration", details.GetObjectReferance(ARCOSObjectTypes.DEFCONF_SMTP_Configuration));
            Assert.Equal("one", details.GetObjectReferance(ARCOSObjectTypes.Users));
        }
    }
}
