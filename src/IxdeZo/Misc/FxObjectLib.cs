using IxdeZo.Utils;

namespace IxdeZo.Misc
{
    /// <summary>
    /// The pool of effect objects (skill, hit and buff fx), listed in Resources/Config/FxObjectLib.
    /// </summary>
    public class FxObjectLib : GameObjectLib<FxObjectLib>
    {
        protected override string LibPath
        {
            get { return "FxObjectLib"; }
        }
    }
}
