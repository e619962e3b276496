using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the scene as the example builds it, with a save folder of its own, and drives it
/// with the example's commands.
/// </summary>
public abstract class GameTest
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "hoop-test-" + Guid.NewGuid());

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", saveFolder);
        Scene.Load();
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    protected static string Run(params string[] commands)
    {
        return string.Concat(commands.Select(Program.Run));
    }

    /// <summary>The modal's show animation has played and its hide animation has not.</summary>
    protected static bool IsOpen(string modal)
    {
        BaseModal m = Find<BaseModal>(modal);
        return m.gameObject.activeInHierarchy && m.anim.state != null && m.anim.state != "hideTrigger";
    }

    protected static T Find<T>(string name)
    {
        return Host.Objects.First(o => o.name == name).GetComponent<T>();
    }
}
