namespace IxdeZo.Data
{
    /// <summary>
    /// One draw of the pet activity, counted for the score: Once adds the single-draw score, Tence
    /// the ten-draw score.
    /// </summary>
    public enum PetActivityType
    {
        Once,
        Tence
    }
}
