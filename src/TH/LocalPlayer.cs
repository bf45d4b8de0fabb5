namespace TH
{
    /// <summary>
    /// The player logged in on this client, filled from the server's records.
    /// </summary>
    public class LocalPlayer
    {
        private static LocalPlayer sInstance = new LocalPlayer();

        protected Depot mDepot = new Depot();

        public static LocalPlayer Instance
        {
            get { return sInstance; }
        }

        public Depot GetDepot()
        {
            return mDepot;
        }
    }
}
