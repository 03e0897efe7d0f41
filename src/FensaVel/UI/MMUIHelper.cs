/*
 * Stateless UI helpers exposed to Lua through xLua. They cover building a Hashtable from
 * alternating keys and values, colour and string formatting, recursive layer setting, child
 * lookup, reparenting, and turning numbers and seconds into display text. The layer and search
 * helpers recurse depth-first through the transform hierarchy.
 */
using FensaVel;
using UnityEngine;
using Hashtable = System.Collections.Hashtable;
using System.Text;
using System.Collections;
using XLua;

namespace FensaVel.UI
{
    [LuaCallCSharp(XLua.GenFlag.No)]
    public class MMUIHelper
    {
        /// <summary>
        /// Arguments alternate key, value: Hash("a", 1, "b", 2) gives two entries. An odd count
        /// logs and returns null, and a repeated key makes Hashtable.Add throw.
        /// </summary>
        public static Hashtable Hash(params object[] args)
        {
            Hashtable hashTable = new Hashtable(args.Length/2);
            if (args.Length % 2 != 0) 
            {
                Debug.LogError("Error: Hash requires an even number of arguments!");
                return null;
            } 
            else 
            {
                for (int i = 0; i < args.Length - 1; i += 2) 
                {
                    hashTable.Add(args[i], args[i + 1]);
                }
                return hashTable;
            }
        }

        /// <summary>
        /// Channels in 0..1 are scaled to 0..255 and truncated, giving lowercase hex with no #
        /// sign: (1, 0.5, 0) becomes 255, 127, 0 and so "ff7f00".
        /// </summary>
        public static string RGB2Hex(Color color)
        {
            return string.Format("{0:x2}{1:x2}{2:x2}",
                (int)(color.r * 255),
                (int)(color.g * 255),
                (int)(color.b * 255));
        }

        public static string RGB2Hex(int r, int g, int b)
        {
            return string.Format("{0:x2}{1:x2}{2:x2}",
                r,
                g,
                b);
        }

        public static string BuildString(params object[] strList)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < strList.Length; i++)
            {
                sb.Append(strList[i].ToString());
            }

            return sb.ToString();
        }

        public static void SetLayer(GameObject obj, string layerName)
        {
            int layId = LayerMask.NameToLayer(layerName);

            SetLayer(obj, layId);
        }


        /// <summary>
        /// Sets the layer on the object and on every descendant, depth-first.
        /// </summary>
        public static void SetLayer(GameObject obj, int layId)
        {
            obj.layer = layId;

            for (int i = 0; i < obj.transform.childCount; i++)
            {
                SetLayer(obj.transform.GetChild(i).gameObject, layId);
            }
        }

        /// <summary>
        /// Transform.Find is tried first, so a direct child name or a slash path matches at this
        /// level. Otherwise each child subtree is searched in order, the first hit wins, and the
        /// result is null if nothing matches.
        /// </summary>
        public static Transform FindDeepChild(GameObject _target, string _childName)
        {
            Transform result = null;
            result = _target.transform.Find(_childName);
            if ( result == null )
            {
                foreach (Transform item in _target.transform)
                {
                    result = MMUIHelper.FindDeepChild(item.gameObject, _childName);
                    if ( result != null )
                    {
                        return result;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Performs the same search as FindDeepChild.
        /// </summary>
        public static Transform GetChild(GameObject _target, string _childName)
        {
            Transform result = null;
            result = _target.transform.Find(_childName);
            if (result == null)
            {
                foreach (Transform item in _target.transform)
                {
                    result = MMUIHelper.FindDeepChild(item.gameObject, _childName);
                    if (result != null)
                    {
                        return result;
                    }
                }
            }
            return result;
        }

        public static T FindDeepChild<T>(GameObject _target, string _childName) where T : UnityEngine.Component
        {
            Transform result = FindDeepChild(_target, _childName) ;
            return result != null ? result.gameObject.GetComponent<T>() : null;
        }

        /// <summary>
        /// Setting parent keeps the world transform, so the local scale, position and rotation are
        /// reset afterwards to seat the child at the target's origin. The whole child tree then
        /// takes the target's layer.
        /// </summary>
        public static void AddChildToTarget(Transform target, Transform child)
        {
            child.parent = target;
            child.localScale = Vector3.one;
            child.localPosition = Vector3.zero;
            child.localEulerAngles = Vector3.zero;

            SetLayer(child.gameObject, target.gameObject.layer);
        }

        /// <summary>
        /// Destroy takes effect at the end of the frame, so childCount stays fixed while the loop
        /// walks the indices.
        /// </summary>
        public static void DestroyAllChildren(Transform root)
        {
            for (int i = 0; i < root.childCount; i++ )
            {
                GameObject.Destroy(root.GetChild(i).gameObject);
            }
        }

        /// <summary>
        /// Values up to ten million are printed whole; up to ten billion they are shown in
        /// millions, otherwise in billions, with two decimals. For example, 50,000,000 gives
        /// "50.00M" and 20,000,000,000 gives "20.00B".
        /// </summary>
        public static string GetSNDisplay(float value)
        {
            if ( value <= 10000000)
                return value.ToString("0");
            if (value <= 10000000000)
                return (value/1000000.0f).ToString("0.00") + "M";
            return (value / 1000000000.0f).ToString("0.00") + "B";
        }

        /// <summary>
        /// Minutes and leftover seconds without zero padding: 125 gives "2:5".
        /// </summary>
        public static string GetRecoverString(int recoverSec)
        {
            int min = recoverSec/60;
            int sec = recoverSec - min*60;
            return min.ToString() + ":" + sec.ToString();
        }
    }
}
