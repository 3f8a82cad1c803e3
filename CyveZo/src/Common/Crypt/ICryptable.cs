namespace CyveZo.Common.Crypt
{
	/// <summary>
	/// Encrypts and decrypts, each direction the inverse of the other.
	/// </summary>
	public interface ICryptable : IEncryptable, IDecryptable
	{
	}
}
