// Stand-in for uLua's LuaScriptMgr: the Lua state, script loading and calling, class registration for the wraps, and the push/get calls between C# and Lua, on KeraLua (Lua 5.4).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using KeraLua;
using LuaInterface;
using UnityEngine;

/// <summary>
/// C# objects reach Lua as full userdata holding an index into a C#-side object table; the userdata's metatable is
/// the class table that a wrap registered for the object's type (or its nearest registered base type), whose
/// __index / __newindex find the wrap's methods, getters and setters along the base chain. Vector2, Vector3,
/// Quaternion and Color go as plain tables ({x, y, z, w} / {r, g, b, a}) under their class table.
/// Every registered C# function is called through a bridge that turns a thrown exception (luaL_error included)
/// into a Lua error raised on the Lua side, so no longjmp ever crosses a managed frame.
/// </summary>
public class LuaScriptMgr
{
    // Lua side of the class model and of the error bridge; its first argument is the error mark.
    private const string Helpers = @"
local ERR = ...
local rawget, rawset, getmetatable, setmetatable, error, pairs, tostring = rawget, rawset, getmetatable, setmetatable, error, pairs, tostring
local info = {}
local function check(a, ...)
    if a == ERR then error((...), 2) end
    return a, ...
end
local function wrap(f)
    return function(...) return check(f(...)) end
end
local function index(t, k)
    local c = info[t] and t or getmetatable(t)
    while c do
        local v = rawget(c, k)
        if v ~= nil then return v end
        local i = info[c]
        local g = i.get[k]
        if g then return g(t, k) end
        c = i.base
    end
    return nil
end
local function newindex(t, k, v)
    local c = info[t] and t or getmetatable(t)
    while c do
        local i = info[c]
        local s = i.set[k]
        if s then return s(t, k, v) end
        c = i.base
    end
    if info[t] then
        rawset(t, k, v)
    else
        error('field or property ' .. tostring(k) .. ' does not exist', 2)
    end
end
local h = {}
function h.newclass(gc)
    local cls = {}
    info[cls] = { get = {}, set = {} }
    cls.__index = index
    cls.__newindex = newindex
    cls.__gc = wrap(gc)
    cls['.net'] = true
    setmetatable(cls, { __index = index, __newindex = newindex })
    return cls
end
function h.register(name, cls, methods, get, set, base)
    local i = info[cls]
    for k, f in pairs(methods) do rawset(cls, k, wrap(f)) end
    for k, f in pairs(get) do i.get[k] = wrap(f) end
    for k, f in pairs(set) do i.set[k] = wrap(f) end
    i.base = base
    local t, last = _G, nil
    for part in name:gmatch('[^%.]+') do
        if last then
            local s = rawget(t, last)
            if s == nil then s = {}; rawset(t, last, s) end
            t = s
        end
        last = part
    end
    rawset(t, last, cls)
end
function h.find(name)
    local v = _G
    for part in name:gmatch('[^%.]+') do
        if type(v) ~= 'table' and type(v) ~= 'userdata' then return nil end
        v = v[part]
    end
    if type(v) == 'function' then return v end
    return nil
end
h.traceback = debug.traceback
return h
";

    private static readonly IntPtr ErrorMark = new IntPtr(1);
    private static readonly List<KeraLua.LuaFunction> bridges = new List<KeraLua.LuaFunction>();
    private static LuaScriptMgr current;

    public LuaState lua;

    private readonly int helpersRef;
    private readonly int gcRef;
    private readonly Dictionary<Type, int> classes = new Dictionary<Type, int>();
    private readonly List<object> objects = new List<object>();
    private readonly Stack<int> freeSlots = new Stack<int>();

    public LuaScriptMgr()
    {
        current = this;
        KeraLua.Lua state = new KeraLua.Lua(true);
        lua = new LuaState(state);

        if (state.LoadString(Helpers, "LuaScriptMgr") != LuaStatus.OK)
        {
            throw new LuaException(state.ToString(-1));
        }
        state.PushLightUserData(ErrorMark);
        if (state.PCall(1, 1, 0) != LuaStatus.OK)
        {
            throw new LuaException(state.ToString(-1));
        }
        helpersRef = state.Ref(LuaRegistry.Index);
        state.PushCFunction(Bridge(Collect));
        gcRef = state.Ref(LuaRegistry.Index);

        // require finds scripts where DoFile does.
        state.GetGlobal("package");
        state.PushString(ScriptRoot() + "?.lua");
        state.SetField(-2, "path");
        state.Pop(1);
    }

    /// <summary>Runs the script fileName (".lua" may be left off) from the game's Lua folder; a failure throws LuaException.</summary>
    public void DoFile(string fileName)
    {
        KeraLua.Lua state = lua.lua;
        string path = ScriptRoot() + fileName;
        if (!path.EndsWith(".lua", StringComparison.Ordinal))
        {
            path += ".lua";
        }
        int top = state.GetTop();
        PushTraceback(state);
        if (state.LoadFile(path) != LuaStatus.OK || state.PCall(0, 0, top + 1) != LuaStatus.OK)
        {
            string message = state.ToString(-1);
            state.SetTop(top);
            throw new LuaException(message);
        }
        state.SetTop(top);
    }

    /// <summary>Calls the global function name (dotted names reach into tables); null when it is missing or fails.</summary>
    public object[] CallLuaFunction(string name, params object[] args)
    {
        KeraLua.Lua state = lua.lua;
        int top = state.GetTop();
        PushHelper(state, "find");
        state.PushString(name);
        bool found = state.PCall(1, 1, 0) == LuaStatus.OK && state.Type(-1) == LuaType.Function;
        if (!found)
        {
            state.SetTop(top);
            UnityEngine.Debug.LogError("Lua function " + name + " not found");
            return null;
        }
        LuaInterface.LuaFunction func = new LuaInterface.LuaFunction(this, state.Ref(LuaRegistry.Index));
        object[] results = func.Call(args);
        state.Unref(LuaRegistry.Index, func.reference);
        return results;
    }

    /// <summary>
    /// Makes the class table for type t (global libName, dotted names nest) with the wrap's methods and fields;
    /// members it lacks are looked up in the class table of baseType.
    /// </summary>
    public static void RegisterLib(IntPtr L, string libName, Type t, LuaMethod[] regs, LuaField[] fields, Type baseType)
    {
        LuaScriptMgr mgr = current;
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        int top = state.GetTop();
        mgr.PushHelper(state, "register");
        state.PushString(libName);
        mgr.PushClass(state, t);
        state.NewTable();
        foreach (LuaMethod m in regs)
        {
            state.PushCFunction(Bridge(m.func));
            state.SetField(-2, m.name);
        }
        state.NewTable();
        state.NewTable();
        foreach (LuaField f in fields)
        {
            if (f.getter != null)
            {
                state.PushCFunction(Bridge(f.getter));
                state.SetField(-3, f.name);
            }
            if (f.setter != null)
            {
                state.PushCFunction(Bridge(f.setter));
                state.SetField(-2, f.name);
            }
        }
        if (baseType != null)
        {
            mgr.PushClass(state, baseType);
        }
        else
        {
            state.PushNil();
        }
        if (state.PCall(6, 0, 0) != LuaStatus.OK)
        {
            string message = state.ToString(-1);
            state.SetTop(top);
            throw new LuaException(message);
        }
    }

    public static void CheckArgsCount(IntPtr L, int count)
    {
        int n = LuaDLL.lua_gettop(L);
        if (n != count)
        {
            throw new LuaException("no overload takes " + n + " arguments (expected " + count + ")");
        }
    }

    /// <summary>True when the arguments from begin on can be read as the given types, in order.</summary>
    public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        for (int i = 0; i < types.Length; i++)
        {
            if (!IsType(state, begin + i, types[i]))
            {
                return false;
            }
        }
        return true;
    }

    private static bool IsType(KeraLua.Lua state, int index, Type t)
    {
        if (t == typeof(object))
        {
            return state.Type(index) != LuaType.None;
        }
        switch (state.Type(index))
        {
            case LuaType.Nil:
                return !t.IsValueType;
            case LuaType.Boolean:
                return t == typeof(bool);
            case LuaType.Number:
                return (t.IsPrimitive && t != typeof(bool)) || t.IsEnum;
            case LuaType.String:
                return t == typeof(string);
            case LuaType.Table:
                return t == typeof(LuaTable) || t.IsArray || (t.IsValueType && !t.IsPrimitive && !t.IsEnum);
            case LuaType.Function:
                return t == typeof(LuaInterface.LuaFunction) || typeof(Delegate).IsAssignableFrom(t);
            case LuaType.UserData:
                object o = GetObject(state, index);
                return o != null && t.IsInstanceOfType(o);
            default:
                return false;
        }
    }

    public static object GetLuaObject(IntPtr L, int index)
    {
        return GetObject(KeraLua.Lua.FromIntPtr(L), index);
    }

    /// <summary>The C# object of argument index converted for type t (numbers to enums and numeric types).</summary>
    public static object GetNetObject(IntPtr L, int index, Type t)
    {
        object o = ToVar(KeraLua.Lua.FromIntPtr(L), index);
        if (o is double d)
        {
            if (t.IsEnum)
            {
                return Enum.ToObject(t, (long)d);
            }
            if (t.IsPrimitive)
            {
                return Convert.ChangeType(d, t);
            }
        }
        return o;
    }

    /// <summary>The C# object of argument index, which must be a t or nil.</summary>
    public static object GetUnityObject(IntPtr L, int index, Type t)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        if (state.IsNoneOrNil(index))
        {
            return null;
        }
        object o = GetObject(state, index);
        if (o == null || !t.IsInstanceOfType(o))
        {
            throw new LuaException("argument " + index + ": " + t.Name + " expected, got " + state.TypeName(index));
        }
        return o;
    }

    /// <summary>The object a method is called on (argument index); it must be a C# object.</summary>
    public static object GetUnityObjectSelf(IntPtr L, int index, string type)
    {
        object o = GetObject(KeraLua.Lua.FromIntPtr(L), index);
        if (o == null)
        {
            throw new LuaException("trying to call a method of " + type + " on a nil value");
        }
        return o;
    }

    public static double GetNumber(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        if (!state.IsNumber(index))
        {
            throw new LuaException("argument " + index + ": number expected, got " + state.TypeName(index));
        }
        return state.ToNumber(index);
    }

    public static bool GetBoolean(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        if (state.Type(index) != LuaType.Boolean)
        {
            throw new LuaException("argument " + index + ": boolean expected, got " + state.TypeName(index));
        }
        return state.ToBoolean(index);
    }

    /// <summary>A string or number argument as a string; nil gives null.</summary>
    public static string GetString(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        if (state.IsNoneOrNil(index))
        {
            return null;
        }
        if (!state.IsStringOrNumber(index))
        {
            throw new LuaException("argument " + index + ": string expected, got " + state.TypeName(index));
        }
        return state.ToString(index, false);
    }

    public static string GetLuaString(IntPtr L, int index)
    {
        return GetString(L, index);
    }

    public static Vector3 GetVector3(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        CheckTable(state, index, "Vector3");
        return new Vector3(Field(state, index, "x", 0), Field(state, index, "y", 0), Field(state, index, "z", 0));
    }

    public static Quaternion GetQuaternion(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        CheckTable(state, index, "Quaternion");
        return new Quaternion(Field(state, index, "x", 0), Field(state, index, "y", 0), Field(state, index, "z", 0), Field(state, index, "w", 1));
    }

    public static Color GetColor(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        CheckTable(state, index, "Color");
        return new Color(Field(state, index, "r", 0), Field(state, index, "g", 0), Field(state, index, "b", 0), Field(state, index, "a", 1));
    }

    /// <summary>A table of numbers (1..n) as an array of T.</summary>
    public static T[] GetArrayNumber<T>(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        CheckTable(state, index, typeof(T).Name + "[]");
        int n = state.RawLen(index);
        T[] array = new T[n];
        for (int i = 0; i < n; i++)
        {
            state.RawGetInteger(index, i + 1);
            array[i] = (T)Convert.ChangeType(state.ToNumber(-1), typeof(T));
            state.Pop(1);
        }
        return array;
    }

    /// <summary>A table of strings (1..n) as a string array.</summary>
    public static string[] GetArrayString(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        CheckTable(state, index, "string[]");
        int n = state.RawLen(index);
        string[] array = new string[n];
        for (int i = 0; i < n; i++)
        {
            state.RawGetInteger(index, i + 1);
            array[i] = state.ToString(-1, false);
            state.Pop(1);
        }
        return array;
    }

    /// <summary>count arguments from index on, as C# values.</summary>
    public static object[] GetParamsObject(IntPtr L, int index, int count)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        object[] args = new object[Math.Max(count, 0)];
        for (int i = 0; i < args.Length; i++)
        {
            args[i] = ToVar(state, index + i);
        }
        return args;
    }

    public static LuaInterface.LuaFunction ToLuaFunction(IntPtr L, int index)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        state.PushCopy(index);
        return new LuaInterface.LuaFunction(current, state.Ref(LuaRegistry.Index));
    }

    /// <summary>
    /// Pushes o as its Lua value: nil, boolean, number (enums as their integer), string, a table for the Unity
    /// value types, the Lua value a LuaFunction / LuaTable holds, else a userdata for the object. A destroyed
    /// Unity object goes as nil.
    /// </summary>
    public static void Push(IntPtr L, object o)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        switch (o)
        {
            case null:
                state.PushNil();
                break;
            case bool b:
                state.PushBoolean(b);
                break;
            case string s:
                state.PushString(s);
                break;
            case Enum e:
                state.PushInteger(Convert.ToInt64(e));
                break;
            case float f:
                state.PushNumber(f);
                break;
            case double d:
                state.PushNumber(d);
                break;
            case Vector3 v:
                current.PushValue(state, typeof(Vector3), "x", v.x, "y", v.y, "z", v.z);
                break;
            case Vector2 v2:
                current.PushValue(state, typeof(Vector2), "x", v2.x, "y", v2.y);
                break;
            case Quaternion q:
                current.PushValue(state, typeof(Quaternion), "x", q.x, "y", q.y, "z", q.z, "w", q.w);
                break;
            case Color c:
                current.PushValue(state, typeof(Color), "r", c.r, "g", c.g, "b", c.b, "a", c.a);
                break;
            case LuaInterface.LuaFunction func:
                state.RawGetInteger(LuaRegistry.Index, func.reference);
                break;
            case LuaTable table:
                state.RawGetInteger(LuaRegistry.Index, table.reference);
                break;
            case UnityEngine.Object uo when uo == null:
                state.PushNil();
                break;
            default:
                if (o.GetType().IsPrimitive)
                {
                    state.PushInteger(Convert.ToInt64(o));
                }
                else
                {
                    current.PushHandle(state, o);
                }
                break;
        }
    }

    public static void PushObject(IntPtr L, object o)
    {
        Push(L, o);
    }

    /// <summary>Pushes the array as a Lua table (1..n); null as nil.</summary>
    public static void PushArray(IntPtr L, Array array)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        if (array == null)
        {
            state.PushNil();
            return;
        }
        state.CreateTable(array.Length, 0);
        for (int i = 0; i < array.Length; i++)
        {
            Push(L, array.GetValue(i));
            state.RawSetInteger(-2, i + 1);
        }
    }

    /// <summary>The Lua value at index as a C# value (numbers as double).</summary>
    internal static object ToVar(KeraLua.Lua state, int index)
    {
        switch (state.Type(index))
        {
            case LuaType.Boolean:
                return state.ToBoolean(index);
            case LuaType.Number:
                return state.ToNumber(index);
            case LuaType.String:
                return state.ToString(index, false);
            case LuaType.Table:
                state.PushCopy(index);
                return new LuaTable(state.Ref(LuaRegistry.Index));
            case LuaType.Function:
                state.PushCopy(index);
                return new LuaInterface.LuaFunction(current, state.Ref(LuaRegistry.Index));
            case LuaType.UserData:
                return GetObject(state, index);
            default:
                return null;
        }
    }

    internal void PushTraceback(KeraLua.Lua state)
    {
        PushHelper(state, "traceback");
    }

    private void PushHelper(KeraLua.Lua state, string name)
    {
        state.RawGetInteger(LuaRegistry.Index, helpersRef);
        state.PushString(name);
        state.RawGet(-2);
        state.Remove(-2);
    }

    /// <summary>Pushes the class table of type t, making it (still empty) when no wrap has registered t yet.</summary>
    private void PushClass(KeraLua.Lua state, Type t)
    {
        if (classes.TryGetValue(t, out int reference))
        {
            state.RawGetInteger(LuaRegistry.Index, reference);
            return;
        }
        PushHelper(state, "newclass");
        state.RawGetInteger(LuaRegistry.Index, gcRef);
        if (state.PCall(1, 1, 0) != LuaStatus.OK)
        {
            throw new LuaException(state.ToString(-1));
        }
        state.PushCopy(-1);
        classes[t] = state.Ref(LuaRegistry.Index);
    }

    /// <summary>Pushes the class table of the nearest registered type of t or its bases (object's, empty, at worst).</summary>
    private void PushClassOf(KeraLua.Lua state, Type t)
    {
        for (Type b = t; b != null; b = b.BaseType)
        {
            if (classes.ContainsKey(b))
            {
                PushClass(state, b);
                return;
            }
        }
        PushClass(state, typeof(object));
    }

    private void PushHandle(KeraLua.Lua state, object o)
    {
        int slot;
        if (freeSlots.Count > 0)
        {
            slot = freeSlots.Pop();
            objects[slot] = o;
        }
        else
        {
            slot = objects.Count;
            objects.Add(o);
        }
        Marshal.WriteInt32(state.NewUserData(sizeof(int)), slot);
        PushClassOf(state, o.GetType());
        state.SetMetaTable(-2);
    }

    private void PushValue(KeraLua.Lua state, Type t, params object[] fields)
    {
        state.CreateTable(0, fields.Length / 2);
        for (int i = 0; i < fields.Length; i += 2)
        {
            state.PushNumber((float)fields[i + 1]);
            state.SetField(-2, (string)fields[i]);
        }
        if (classes.ContainsKey(t))
        {
            PushClass(state, t);
            state.SetMetaTable(-2);
        }
    }

    /// <summary>The C# object of a userdata this manager made, else null.</summary>
    private static object GetObject(KeraLua.Lua state, int index)
    {
        if (state.Type(index) != LuaType.UserData || !state.GetMetaTable(index))
        {
            return null;
        }
        state.PushString(".net");
        state.RawGet(-2);
        bool ours = state.ToBoolean(-1);
        state.Pop(2);
        return ours ? current.objects[Marshal.ReadInt32(state.ToUserData(index))] : null;
    }

    // __gc of every class table: frees the object's slot.
    private static int Collect(IntPtr L)
    {
        KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
        if (state.Type(1) == LuaType.UserData)
        {
            int slot = Marshal.ReadInt32(state.ToUserData(1));
            current.objects[slot] = null;
            current.freeSlots.Push(slot);
        }
        return 0;
    }

    private static void CheckTable(KeraLua.Lua state, int index, string expected)
    {
        if (state.Type(index) != LuaType.Table)
        {
            throw new LuaException("argument " + index + ": " + expected + " expected, got " + state.TypeName(index));
        }
    }

    private static float Field(KeraLua.Lua state, int index, string name, float missing)
    {
        int table = state.AbsIndex(index);
        state.PushString(name);
        state.RawGet(table);
        float value = state.IsNumber(-1) ? (float)state.ToNumber(-1) : missing;
        state.Pop(1);
        return value;
    }

    /// <summary>
    /// The native function Lua calls for fn. An exception (a luaL_error included) comes back to Lua as the error
    /// mark and the message, which the Lua wrapper made in register raises as a Lua error.
    /// </summary>
    private static KeraLua.LuaFunction Bridge(LuaCSFunction fn)
    {
        KeraLua.LuaFunction bridge = L =>
        {
            try
            {
                return fn(L);
            }
            catch (Exception e)
            {
                KeraLua.Lua state = KeraLua.Lua.FromIntPtr(L);
                state.PushLightUserData(ErrorMark);
                state.PushString(e is LuaException ? e.Message : e.ToString());
                return 2;
            }
        };
        // Native Lua holds only a pointer to the delegate, which must stay alive.
        bridges.Add(bridge);
        return bridge;
    }

    /// <summary>The game's Lua folder, from its Util.LuaPath() (the scripts' location belongs to the game).</summary>
    private static string ScriptRoot()
    {
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            MethodInfo luaPath = assembly.GetType("Util")?.GetMethod("LuaPath", BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
            if (luaPath != null)
            {
                return (string)luaPath.Invoke(null, null);
            }
        }
        return string.Empty;
    }
}
