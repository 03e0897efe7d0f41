namespace IxdeZo.Data
{
    /// <summary>
    /// Window key names of MMUIManager (the UIWindowData rows' key).
    /// </summary>
    public static class WindowID
    {
        public static string WorldBossWindow { get { return "WorldBossWindow"; } }
        public static string GuildMainWindow { get { return "GuildMainWindow"; } }
        public static string AdventureWindow { get { return "AdventureWindow"; } }
    }
}
