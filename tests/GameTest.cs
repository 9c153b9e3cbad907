using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine and builds the scene's part: objects, components, fields.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset("MainMenu");
    }

    protected static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>Adds a component with its fields filled before Awake, as a scene loads it.</summary>
    protected static T Add<T>(string name, Action<T> fill = null, bool active = true, GameObject parent = null) where T : Component, new()
    {
        GameObject go = Obj(name, parent, false);
        T component = go.AddComponent<T>();
        if (fill != null) fill(component);
        go.SetActive(active);
        return component;
    }

    protected static GameObject[] Objs(int count, string name = "obj")
    {
        GameObject[] objs = new GameObject[count];
        for (int i = 0; i < count; i++) objs[i] = Obj(name + i);
        return objs;
    }

    protected static LevelComplte_BikeMaster CompletePage()
    {
        Add<BackNavController>("BackNav");
        return Add<LevelComplte_BikeMaster>("LevelComplete", p =>
        {
            p.Lv_stars = Objs(3, "star");
            p.NextBtn = Obj("Next");
            p.RetryBtn = Obj("Retry");
            p.HomeBtn = Obj("Home");
        }, false);
    }
}
