namespace CyveZo.Common.Crypt
{
	/// <summary>
	/// Must be the exact inverse of IEncryptable.EncryptBinary.
	/// </summary>
	public interface IDecryptable
	{
        /// <summary>
        /// 暗号化されたバイナリデータを入力として、元のデータを得る。
        /// </summary>
        /// <param name="encryptedBinary">暗号化されたバイナリデータ。</param>
        /// <returns>暗号化される前の元のデータ。</returns>
        byte[] DecryptBinary(byte[] encryptedBinary);
	}
}
