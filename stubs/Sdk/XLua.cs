// Stand-in for xLua's hotfix and code-generation attributes. They only mark code; no Lua runs.
using System;

namespace XLua
{
    public enum HotfixFlag
    {
        Stateless
    }

    public enum GenFlag
    {
        No
    }

    [AttributeUsage(AttributeTargets.All)]
    public class HotfixAttribute : Attribute
    {
        public HotfixAttribute(HotfixFlag flag = default)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class LuaCallCSharpAttribute : Attribute
    {
        public LuaCallCSharpAttribute(GenFlag flag = default)
        {
        }
    }
}
