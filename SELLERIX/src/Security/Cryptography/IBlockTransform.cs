/*
 * Encrypts or decrypts one block between two buffers at given offsets. No count is passed, so the
 * block size comes from BlockLength.
 */
namespace SELLERIX.Security.Cryptography
{
	internal interface IBlockTransform
	{
		int BlockLength { get; }
		void EncryptOneBlock(
			byte[] input, int inputOffset, byte[] output, int outputOffset);
	
		void DecryptOneBlock(
			byte[] input, int inputOffset, byte[] output, int outputOffset);
	}
}
