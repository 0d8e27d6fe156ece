namespace APP_Common
{
    /// <summary>
    /// How images or resources are processed. 0 means no processing and is also the default for an
    /// uninitialised field of this type.
    /// </summary>
    public enum CompressionTypes
    {
        /// <summary>
        /// Indicates that image does not need to compressed or resized
        /// </summary>
        NoCompression = 0,

        /// <summary>
        /// Indicates that image should be resized only
        /// </summary>
        ImageCompression = 1,

        /// <summary>
        /// Used when resources to be zipped
        /// </summary>
        AllDataCompression = 2,

        /// <summary>
        /// Used Image should be compressed as well as resized
        /// </summary>
        LossyImageCompression = 3,

        /// <summary>
        /// Used Image should be converted into Grayscale
        /// </summary>
        GrayScaleCompression = 4
    }
}
