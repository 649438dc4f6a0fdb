// Test helper: puts every static of the engine, the stand-ins, the game and the example back to
// its first value, so each test starts a new process's worth of state, then builds the scene.
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    public static void Reset()
    {
        foreach (Assembly asm in new[] { typeof(Host).Assembly, typeof(GameData).Assembly, typeof(Scene).Assembly })
            foreach (Type t in asm.GetTypes())
            {
                if (t.IsGenericTypeDefinition || t.Name.Contains("<")) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly)
                        f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                // Reflection will not run a type initializer twice; its code is called directly.
                if (t.TypeInitializer != null)
                    unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
            }
    }

    /// <summary>A fresh scene as the example builds it, run for its first frames.</summary>
    public static void Start()
    {
        Reset();
        Scene.Build();
        Host.Run(1);
    }

    public static GameObject Under(string path) { return Camera.main.transform.Find(path).gameObject; }
}
