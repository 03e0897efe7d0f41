namespace IxdeZo.Data
{
    /// <summary>
    /// Colour of a pet's skin, the material index of PetMaterialCpt. A dye (item 34) makes a pet
    /// Golden.
    /// </summary>
    public enum PetColorType
    {
        Normal = 0,
        Golden = 1
    }

    /// <summary>How a pet moves; decides its model's placement and facing.</summary>
    public enum PetMoveType
    {
        Land,
        Fly
    }

    /// <summary>Where a pet's fragments come from, listed in PetData.ComeFrom.</summary>
    public enum PetSourceType
    {
        PetDrawing,
        PetStore,
        Secret,
        Gift
    }

    /// <summary>
    /// A pet's state, lowest first: Mix (only fragments, not yet hatched), Available (owned, not
    /// in a slot), Fighting (in a fighting slot). Lists show higher states first.
    /// </summary>
    public enum PetState
    {
        Mix = 0,
        Available = 1,
        Fighting = 2
    }
}
