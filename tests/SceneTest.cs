using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The stand-in's state is static: each test starts on an empty scene at time 0.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerLoop.Reset();
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
}
