namespace IxdeZo.Data
{
    /// <summary>
    /// The game's scenes.
    /// </summary>
    public enum GameSceneEnum
    {
        MainMenu,
    }
}
