namespace IxdeZo.AI
{
    /// <summary>
    /// An enemy's fight AI: it chases the nearest hero of the player's side to its reach and
    /// attacks whenever its attack is ready; with no hero left it stands still. (The stage is
    /// driven by the main hero's AICpt, never by an enemy.)
    /// </summary>
    public class MonsterAICpt : AICpt
    {
        protected override void NoEnemy()
        {
            StopRunning();
        }
    }
}
