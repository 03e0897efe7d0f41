/*
 * Adds helpers to LitJson's JsonData: a key lookup through its dictionary view, and int and float
 * conversions that parse the data's string form and log an error when parsing fails.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using LitJson;

namespace IxdeZo.Data{
    public static class Extensions
    {
        public static bool ContainsKey(this JsonData data, string key)
        {
            return ((IDictionary)data).Contains (key);
        }

        public static int ToInt(this JsonData data){
            int id = -1;
            if(!int.TryParse(data.ToString(), out id)){
                Debug.LogError("invalid int ---" + data.ToString());
                // For example, "12a" yields -1.
                id = -1;
            }
            return id;

        }

        public static float ToFloat(this JsonData data){
            float id = -1;
            // A failed TryParse writes 0 to id, so invalid text returns 0 here rather than -1.
            if(!float.TryParse(data.ToString(), out id)){
                Debug.LogError("invalid float ---" + data.ToString());
            }
            return id;          
        }
    }

}
