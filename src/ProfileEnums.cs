namespace SinDoomLauncher
{
    public class ProfileEnums
    {
        /// <summary>
        /// In the order of the Game Mode combo's items, whose index Profile.GameMode stores.
        /// </summary>
        public enum GameMode {Single, Cooperative, Deathmatch, AltDeath}
    }
}
