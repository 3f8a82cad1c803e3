namespace CyveZo.Restorable
{
    /// <summary>
    /// Keeps restorable data under keys that it hands out.
    /// </summary>
    public interface IRestorationStorage
    {
        string GetNewKey();

        void Put(string key, byte[] data);

        byte[] Get(string key);

        void Delete(string key);
    }
}
