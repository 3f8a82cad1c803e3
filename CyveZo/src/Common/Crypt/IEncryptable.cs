namespace CyveZo.Common.Crypt
{
	/// <summary>
	/// The output has to come back unchanged through IDecryptable.DecryptBinary.
	/// </summary>
	public interface IEncryptable
	{
        /// <summary>
        /// 元のデータを入力として、暗号化されたデータを得る。
        /// </summary>
        /// <param name="rawBinary">暗号化される前の元のデータ。</param>
        /// <returns>暗号化されたデータ。</returns>
        byte[] EncryptBinary(byte[] rawBinary);
	}
}
