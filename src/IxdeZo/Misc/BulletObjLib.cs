using IxdeZo.Utils;

namespace IxdeZo.Misc
{
    /// <summary>
    /// The pool of the ranged roles' bullets ("&lt;role model&gt;_Bullet"), listed in
    /// Resources/Config/BulletObjLib.
    /// </summary>
    public class BulletObjLib : GameObjectLib<BulletObjLib>
    {
        protected override string LibPath
        {
            get { return "BulletObjLib"; }
        }
    }
}
