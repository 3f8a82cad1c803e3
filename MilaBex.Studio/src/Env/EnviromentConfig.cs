/*
 * Supplies fixed environment settings: an environment name and a host base address, each returned
 * as a constant string.
 */
namespace VRoidStudio.Env
{
    static class EnviromentConfig
    {
        public static string EnviromentName
        {
            get
            {
                return "production";
            }
        }

        public static string VRoidHubHost
        {
            get
            {
                return "https://models.example";
            }
        }
    }
}
