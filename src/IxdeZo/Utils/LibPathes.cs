/*
 * Asset listing a Resources folder Head and prefab paths under it, joined as Head/path.
 */
using UnityEngine;

namespace IxdeZo.Utils
{
    public class LibPathes : ScriptableObject
    {
        //添加head 之后每个path才是 相对Resources的全路径
        public string Head;
        public string[] Pathes;
    }

}
