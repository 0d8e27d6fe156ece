/*
 * Holds metadata for one stored session image: its session, capture epoch, SrNO, name, original
 * size and encrypted size.
 */
namespace EvdaNia
{
    public class ImageDetailsModel
    {
        public long SessionID { get; set; }
        public long Epoch { get; set; }
        public long SrNO { get; set; }
        public string ImageName { get; set; }
        public long OriginalSize { get; set; }
        
        public long EncryptSize { get; set; }
    }
}
