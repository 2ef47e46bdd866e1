/*
 * Delegate taking a direction flag and bytes, returning transformed bytes.
 */
namespace GooglePlayGames.BasicApi {
	public delegate byte[] BufferEncrypter(bool encrypt, byte[] data); 
}
