/*
 * Lets Lua hook a GameObject's lifecycle: Lua assigns functions to the two Action fields, and each
 * set one runs every frame or on destruction.
 */
using System;
using XLua;
using UnityEngine;

namespace IxdeZo.Lua {
    [LuaCallCSharp(GenFlag.No)]
    public class LuaWithMono : MonoBehaviour {
        public Action LuaOnUpdate;
        public Action LuaOnDestroy;

        void Update() {
            if (LuaOnUpdate != null) {
                LuaOnUpdate();
            }
        }

        void OnDestroy() {
            if (LuaOnDestroy != null) {
                LuaOnDestroy();
            }
        }
    }
}
