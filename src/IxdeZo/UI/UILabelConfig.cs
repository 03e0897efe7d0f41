/*
 * Holds two shared label strings for the ready and in-progress challenge states.
 */
namespace IxdeZo.UI
{
    public static class UILabelConfig
    {
        public static string READY_TO_CHALLENGE = "挑战BOSS";
        public static string CHALLENGING = "挑战中";
    }
}
