// Stand-in for the vendor's licence server. It knows no activated copy and refuses every
// activation, so the program always runs as the Demo Version.
namespace PrinoVex.Licensing
{
    public static class LicenceServer
    {
        /// <summary>Whether the product has been activated on this machine: never.</summary>
        public static bool IsActivated(string product)
        {
            return false;
        }

        /// <summary>Sends an activation key for the product; the answer is always a refusal.</summary>
        public static bool Activate(string product, string key)
        {
            return false;
        }
    }
}
